/*
 * Shows a notification banner that slides into view and back out. Start parks the banner at y
 * 4.84. LaunchMessage picks a sprite from a key string and sets the target to y 3.84. Two seconds
 * later EndMessage sends it back up and destroys it one second after that. Update eases toward
 * m_vFinalPosition only once a launch has happened.
 */
using UnityEngine;

public class Message : MonoBehaviour {

	private Vector3 m_vFinalPosition;
	private bool m_bLaunch = false;
	
	private void Start () {
		
		this.transform.position = new Vector3(0f,4.84f,10f);

	}
	
	// Update is called once per frame
	private void Update () {

		if(m_bLaunch){

			float dist = Vector3.Distance(this.transform.position, m_vFinalPosition);
			// The Lerp factor is deltaTime times 5 divided by the distance, so each frame moves
			// about 5 units per second of frame time. The 1-unit slide therefore takes about 0.2
			// seconds.
			this.gameObject.transform.position = Vector3.Lerp(this.transform.position, m_vFinalPosition, (Time.deltaTime / dist) *5f);

		}

	}

	public void LaunchMessage(string msg){

		tk2dSprite sprite = this.gameObject.GetComponent<tk2dSprite>();

		// A key that matches none of these leaves the sprite unchanged, but the banner still
		// slides in and out.
		if(msg == "BoltCutter"){
			sprite.SetSprite("Msg_BoltCutters");
		}
		else if(msg == "Bomb"){
			sprite.SetSprite("Msg_BuildBomb");
		}
		else if(msg == "Manhole"){
			sprite.SetSprite("Msg_Manhole");
		}
		else if(msg == "Medikit"){
			sprite.SetSprite("Msg_BuildMedkit");
		}
		else if(msg == "Camp"){
			sprite.SetSprite("Msg_Camp");
		}
		else if(msg == "Reload"){
			sprite.SetSprite("Msg_OutOfAmmo");
		}
		else if(msg == "Health"){
			sprite.SetSprite("Msg_HealYourself");
		}
		else if(msg == "LockedDoor"){
			sprite.SetSprite("Msg_LockedDoors");
		}
		else if(msg == "Repair"){
			sprite.SetSprite("Msg_RepairWeapon");
		}
		else if(msg == "Rank"){
			sprite.SetSprite("Msg_RankIncrease");
		}
		else if(msg == "Journal"){
			sprite.SetSprite("Msg_JournalUpdated");
		}
		else if(msg == "News"){
			sprite.SetSprite("Msg_Info");
		}

		m_vFinalPosition = new Vector3(0f,3.84f,10f);
		Invoke("EndMessage",2f);
		m_bLaunch = true;

	}

	private void EndMessage(){
		
		m_vFinalPosition = new Vector3(0f,4.84f,10f);
		// The one-second delay gives the upward slide, about 0.2 seconds at this speed, time to
		// finish before the object is removed.
		Destroy(this.gameObject,1f);
	}
}
