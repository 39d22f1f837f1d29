/*
 * Keeps the camera on the player's x, stopping at level borders that the camera's own trigger
 * collider touches.
 */
using UnityEngine;

public class MainCameraScript : MonoBehaviour
{
	public GameObject m_goPlayer;
	
	private bool m_bMoveLeft = true;
	private bool m_bMoveRight = true;
	
	void Start()
	{
		// An orthographic size is half the view height. For example, size 1 and aspect 1.5 give
		// height 2, width 3 and a collider 3.05 wide, so a border registers as the screen edge
		// reaches it.
		float fCamHeight =  2f * Camera.main.orthographicSize;
		float fCamWidth = fCamHeight * Camera.main.aspect;
		BoxCollider boxCollider = collider as BoxCollider;
		boxCollider.size  = new Vector3(fCamWidth + 0.05f, this.collider.transform.localScale.y ,	this.collider.transform.localScale.z);
	}
	
	void Update () 
	{
		// Each direction follows only while its flag is set. A border trigger clears the flag
		// until exit or ResetCamera, and y and z are forced to 0.
		if (m_bMoveRight)
		{
			if (m_goPlayer.transform.position.x > transform.position.x)
			{
				transform.position = new Vector3(m_goPlayer.transform.position.x, 0, 0);
			}
		}
		if (m_bMoveLeft)
		{
			if (m_goPlayer.transform.position.x < transform.position.x)
			{
				transform.position = new Vector3(m_goPlayer.transform.position.x, 0, 0);
			}
		}
	}
	
	public void ResetCamera()
	{
		m_bMoveLeft = true;
		m_bMoveRight = true;
	}
	
	void OnTriggerEnter(Collider collision) 
	{
		if (collision.name == "BorderLeft")
		{
			m_bMoveLeft = false;
		}
		else if (collision.name == "BorderRight")
		{
			m_bMoveRight = false;
		}
	}

    void OnTriggerExit(Collider collision) 
	{
		if (collision.name == "BorderLeft")
		{
			m_bMoveLeft = true;
		}
		else if (collision.name == "BorderRight")
		{
			m_bMoveRight = true;
		}
	}
}
