/*
 * Sends a bullet 3.2 units sideways at constant speed, and destroys it when it arrives or leaves
 * the collider named Main Camera.
 */
using UnityEngine;

public class PlayerBullet : MonoBehaviour {
	public bool m_bMoveR;
	public bool m_bMoveL;
	private Vector3 m_vFinalPosition;

	public float m_fBulletSpeed = 2.0f;

	private bool m_bMove = true;

	// Use this for initialization
	void Start () 
	{
		if ( m_bMoveR )
		{
			m_vFinalPosition = new Vector3( transform.position.x + 3.2f, transform.position.y, transform.position.z );
		}
		// When both flags are set, this left target overwrites the right one.
		if ( m_bMoveL )
		{
			m_vFinalPosition = new Vector3( transform.position.x - 3.2f, transform.position.y, transform.position.z );
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if ( m_bMove )
		{
			float fDistance = Vector3.Distance( transform.position, m_vFinalPosition );
			// t is the step divided by the remaining distance, so each frame moves deltaTime*speed
			// units. At speed 2, the 3.2 units take 1.6 s. Once t reaches 1, Lerp lands exactly on
			// the target, which lets the check below fire.
			gameObject.transform.position = Vector3.Lerp( transform.position, m_vFinalPosition, Time.deltaTime/fDistance * m_fBulletSpeed );
		}

		if ( transform.position == m_vFinalPosition )
		{
			Destroy(gameObject);
		}
	}

	void OnTriggerExit( Collider collision )
	{
		if ( collision.name == "Main Camera" )
		{
			Destroy(gameObject);
		}
	}
}
