/*
 * Rats that stand idle until the player's trigger collider touches them and then run sideways away
 * from the player. Start picks an idle pose, OnTriggerEnter calls StartRunning, which sets a
 * target and raises m_bRun, and Update moves the rat there each frame. On arrival, a quarter of
 * rats stop and stand facing back, and the rest destroy themselves.
 */
using UnityEngine;

public class Rats : MonoBehaviour {
	public GameObject m_goARat;
	bool m_bRun = false;
	private float m_fRatSpeed = 1.5f;
	tk2dSpriteAnimator anim;
	Vector3 m_vFinalPosition;
	bool m_bRunningLeft = false;
	bool m_bRunningRight = false;

	// Use this for initialization
	void Start () {
		anim = this.gameObject.GetComponent<tk2dSpriteAnimator>();
		// The integer overload returns 0 to 99. At 67 or above neither branch plays, so the
		// animator keeps whatever clip it starts with.
		float randomL = Random.Range(0,100);
		if(randomL <= 33){
			anim.Play("RatStandRight");
		}else if(randomL <= 66){
			anim.Play("RatStandCenter");
		}
	}
	
	// Update is called once per frame
	void Update () {
	if(m_bRun){
		float dist = Vector3.Distance(transform.position, m_vFinalPosition);
		// The lerp fraction is deltaTime divided by the distance, times the speed, so each frame
		// moves about speed times deltaTime units. For example, at 60 fps a rat 2.3 units away
		// moves 0.025. Once the fraction reaches 1, Lerp clamps and lands exactly on the target.
		gameObject.transform.position = Vector3.Lerp(transform.position,m_vFinalPosition,((Time.deltaTime  /dist) * m_fRatSpeed));

			// A rat without a stop flag is removed on arrival.
			if(transform.position == m_vFinalPosition){
				if(m_bRunningRight){
					m_bRun = false;
					m_bRunningRight = false;
					anim.Play("RatStandLeft");
				}else if(m_bRunningLeft){
					m_bRun = false;
					m_bRunningLeft = false;
					anim.Play("RatStandRight");
				}else{
		
					Destroy(gameObject,0);
				}
	}
	}
	}
	void OnTriggerEnter(Collider collision) {
		if(collision.name == "Player"){
		StartRunning(collision.transform.position);	
		}
	}
	void StartRunning(Vector3 playerPos){
		float randomR = Random.Range(-.2f,.2f);
		// Each call spawns another rat from the prefab.
		Instantiate (m_goARat);
		// A player to the left sends the rat 2.3 units right, otherwise it goes 2.5 units left.
		if(playerPos.x < transform.position.x){
			// The y target is jittered by up to 0.2 and clamped to between -0.67 and -0.26. For
			// example, y -0.6 with jitter -0.1 gives -0.7, which clamps to -0.67.
			if(transform.position.y + randomR < -.67f){
				m_vFinalPosition = new Vector3(transform.position.x + 2.3f,-.67f,15.01f);
			}else if(transform.position.y + randomR > -.26f){
				m_vFinalPosition = new Vector3(transform.position.x + 2.3f,-.26f,15.01f);
			}else{
				m_vFinalPosition = new Vector3(transform.position.x + 2.3f,transform.position.y + randomR,15.01f);
			}

		m_bRun = true;
		anim.Play("RatRunRight");
			float randomRL = Random.Range(0,100);
			// This holds for 25 of the 100 possible values, so one rat in four stays at its
			// target.
			if(randomRL < 25){
				m_bRunningRight = true;
			}
		}else{
			if(transform.position.y + randomR < -.67f){
				m_vFinalPosition = new Vector3(transform.position.x - 2.5f,-.67f,15.01f);
			}else if(transform.position.y + randomR > -.26f){
				m_vFinalPosition = new Vector3(transform.position.x - 2.5f,-.26f,15.01f);
			}else{
				m_vFinalPosition = new Vector3(transform.position.x - 2.5f,transform.position.y + randomR,15.01f);
			}
				m_bRun = true;
			anim.Play("RatRunLeft");
			float randomRL = Random.Range(0,100);
			if(randomRL < 25){
				m_bRunningLeft = true;
			}
		}
		

	}
}
