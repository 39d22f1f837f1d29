/*
 * Detonates an armed bomb that touches this trigger: plays the explosion sound at z 0, spawns the
 * explosion 0.5 above the bomb at z 14.9, then removes the bomb.
 */
using UnityEngine;

public class ZombieFeet : MonoBehaviour
{
	public GameObject m_goExplosion, m_goAExplosion;
	
	private void Start ()
	{
		
	}
	
	private void Update ()
	{
		
	}
	
	private void OnTriggerEnter(Collider collision)
    {
		if(collision.name == "ArmedBomb(Clone)")
		{
			Instantiate(m_goAExplosion, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity);
			var pos = new Vector3(collision.gameObject.transform.position.x, collision.gameObject.transform.position.y + 0.5f, 14.9f);
			Instantiate(m_goExplosion, pos, Quaternion.identity);
			Destroy(collision.gameObject);
		}
	}
}
