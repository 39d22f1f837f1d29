/*
 * Moves a vomit projectile 5.2 units left or right at a steady speed and destroys it on arrival or
 * when it leaves the camera. Player bullets and a knife attack destroy it. Otherwise it damages
 * the player only inside a narrow height band.
 */
using UnityEngine;

public class Vomit : MonoBehaviour {

	public bool m_bMoveR;
	public bool m_bMoveL;

	public GameObject m_goAHit;

	private Vector3 m_vFinalPosition;

	public float m_fBulletSpeed = 1.5f;

	private bool m_bMove = true;

	// Use this for initialization
	void Start () {
		if(m_bMoveR){
			m_vFinalPosition = new Vector3(transform.position.x + 5.2f, transform.position.y, transform.position.z);
		}

		// If both flags are set, this later assignment wins and the projectile goes left.
		if(m_bMoveL){
			m_vFinalPosition = new Vector3(transform.position.x - 5.2f, transform.position.y, transform.position.z);
		}
	}

	// Update is called once per frame
	void Update () {
		if(m_bMove){
			float dist = Vector3.Distance(transform.position, m_vFinalPosition);

			// Dividing by the remaining distance makes each step deltaTime × m_fBulletSpeed long,
			// so at 1.5 the 5.2-unit trip takes about 3.5 seconds.
			gameObject.transform.position = Vector3.Lerp(transform.position, m_vFinalPosition, (Time.deltaTime/dist) * m_fBulletSpeed);
		}
		
		if(transform.position == m_vFinalPosition){
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter(Collider collision){
		if(collision.name == "Player"){
			float playerY = collision.transform.position.y;

			if(collision.gameObject.GetComponent<Player>().m_bKnifeAttackNow){
				Instantiate(m_goAHit);

				Destroy(gameObject);			
			} else {
				// Damage applies only between 0.03 and 0.3 above the player's y. Higher up, the
				// projectile's depth is set to 15.1; lower down, nothing happens.
				if(transform.position.y < playerY + 0.3f && transform.position.y > playerY + 0.03f){
					collision.GetComponent<Player>().Hit(1);

					Destroy(gameObject);
				} else if(transform.position.y > playerY + 0.3f){
					transform.position = new Vector3(transform.position.x, transform.position.y, 15.1f);
				}
			}
		} else if(collision.name == "PlayerBullet(Clone)" || collision.name == "RifleBullet(Clone)" || collision.name == "ShotgunBullet(Clone)"){
			Instantiate(m_goAHit);
				
			Destroy(collision.gameObject);
				
			Destroy(gameObject);
		}
	}
	
	void OnTriggerExit(Collider collision){
		if(collision.name == "Main Camera"){
			Destroy(gameObject);
		}
	}
}
