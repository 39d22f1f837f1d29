using UnityEngine;
using System.Collections;

public class Pick : MonoBehaviour {

	public bool m_bMove = false;
	public GameObject m_goABroken;

	private Vector3 m_vFinalPosition;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(m_bMove){
			// The panel runs at a timeScale of 0.0001, so the pick rises about 0.1 a second of real
			// time, and only while below -0.21, so it stops near the lock.
			if(this.transform.localPosition.y < -0.21f){

				m_vFinalPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y +0.085f ,this.transform.localPosition.z);

				float dist = Vector3.Distance(this.transform.localPosition, m_vFinalPosition);
				this.gameObject.transform.localPosition = Vector3.Lerp(this.transform.localPosition, m_vFinalPosition, (Time.deltaTime *10000f/ dist) *0.1f);
			}
		}
	}

	private void Reset(){
		// X and Y are local but Z is taken from the world position.
		this.transform.localPosition = new Vector3(this.transform.localPosition.x,-0.29f,this.transform.position.z);
	}

	public void Broken(){
		StartCoroutine("BrokenIE");
	}

	private IEnumerator BrokenIE(){
		
		tk2dSprite sprite = this.gameObject.GetComponent<tk2dSprite>();
		sprite.SetSprite("Lock_PickBroken");

		GameObject goKeysDrop = GameObject.Find("Audio_KeysDrop(Clone)");
		if(goKeysDrop != null){
			Destroy(goKeysDrop);
		}
		Instantiate(m_goABroken);
		
		// Input to the lock scene is blocked while the break is handled and released at the end.
		GameObject.Find("LockPickController").GetComponent<LockSceneController>().m_bBlock = true;

		// -1 LOCK PICK
		int lockPicks = PlayerPrefs.GetInt("LockPicks");
		// The count is clamped at 0, so breaking a pick never stores a negative number.
		lockPicks--;
		if(lockPicks < 0){
			lockPicks = 0;
		}
		PlayerPrefs.SetInt("LockPicks",lockPicks);
		PlayerPrefs.Save ();
		
		GameObject.Find ("LockPickController").GetComponent<LockSceneController>().LockPickLabel();
		
		yield return new WaitForSeconds(0.0001f);
		sprite.SetSprite("Lock_Pick");
		
		int doorsToPick = GameObject.Find("Player").GetComponent<Player>().getDoorsToPick();
		
		// The lock scene resets while the remaining picks still cover the doors left to pick.
		// Otherwise it exits, and on the last door the player's lock check runs first.
		if( lockPicks >= doorsToPick){
			
			// TOOK SOME LOCKS
			GameObject.Find("LockPickController").GetComponent<LockSceneController>().Reset();
			
		}else if(doorsToPick == 1){
			// NO LOCKS LEFT AND AND DOOR LOCKED
			GameObject.Find ("Player").GetComponent<Player>().CheckLastLock();
			GameObject.Find("LockPickController").GetComponent<LockSceneController>().Exit(this.gameObject);
			
		}else{
			// NO LOCKS LEFT AND DOOR LOCKED
			GameObject.Find("LockPickController").GetComponent<LockSceneController>().Exit(this.gameObject);
		}
		

		GameObject.Find("LockPickController").GetComponent<LockSceneController>().m_bBlock = false;
	}
}
