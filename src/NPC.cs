/*
 * Controls one randomly chosen survivor NPC. Start picks one of four characters, and the m_bMike,
 * m_bJack, m_bDiane and m_bSoldier flags then select which animation names are played. The first
 * trigger contact with the player adds one to the Survivors count in PlayerPrefs and spawns the
 * dialog. After that an NPC placed through Walk leaves via GoAway, while any other NPC may head
 * for the room's door via WalkToDoor. Update moves the NPC while m_bMove is set, and on arrival it
 * fades out and destroys itself. For an NPC placed by Walk, ZombieCheck toggles m_bMove every half
 * second.
 */
using UnityEngine;
using System.Collections;

public class NPC : MonoBehaviour {

	public GameObject m_goNPCDialog;
	public bool m_bMove = false;

	private float m_fNPCSpeed = 0.7f;
	private GameObject m_goPlayer;
	private bool m_bFacingLeft;
	private Vector3 m_vFinalPosition;
	private bool m_bInteractWithPlayer = true;
	private bool m_bCollidingWithPlayer = false;
	private bool m_bDismissWithCamera = true;
	private tk2dSpriteAnimator anim;
	private bool m_bMike;
	private bool m_bJack;
	private bool m_bDiane;
	private bool m_bSoldier;
	private tk2dSprite sprite;
	private float m_fFade = 1f;
	private bool m_bOnce = true;
	private bool m_bOutSide = false;


	// Use this for initialization
	void Start () {

		m_goPlayer = GameObject.Find("Player");

		// Rotating 180 degrees around Y mirrors the sprite. m_bFacingLeft records which way it
		// faces, so the later checks turn it only when the player changes sides.
		if(this.transform.position.x > m_goPlayer.transform.position.x){
			this.gameObject.transform.Rotate(new Vector3(0, 180f, 0));
			m_bFacingLeft = true;
		}

		// CHOOSE SPRITE
		anim = this.gameObject.GetComponent<tk2dSpriteAnimator>();
		sprite = this.gameObject.GetComponent<tk2dSprite>();
		// With integer arguments Random.Range returns 0 to 99, so each character covers 25 values
		// and has equal odds.
		float temp = Random.Range (0,100);

		if(temp < 25f){

			m_bJack = true;

			anim.Play("JackBase");
		}
		else if(temp < 50f){

			m_bDiane = true;

			anim.Play("DianeBase");
		}
		else if(temp < 75f){

			m_bSoldier = true;

			anim.Play("SoldierBase");
		}
		else{

			m_bMike = true;

			anim.Play("MikeBase");
		}

		// VERIFY THERE IS ONLY ONE ON EACH ROOM
		if(GameObject.FindGameObjectsWithTag("NPC").Length > 1){
			// The count includes this object, so the NPC destroys itself whenever another
			// NPC-tagged object is also found.
			Destroy(this.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {

		// LEAVE
		if(m_bMove){

			// While the NPC can still interact, moving means following the player. Once contact
			// has happened, it walks to the fixed m_vFinalPosition set by GoAway or WalkToDoor
			// instead.
			if(m_bInteractWithPlayer){

				if(this.transform.position.x < m_goPlayer.transform.position.x && m_bFacingLeft){
					this.gameObject.transform.Rotate(new Vector3(0, 180f, 0));
					m_bFacingLeft = false;
				}
				else if(this.transform.position.x > m_goPlayer.transform.position.x && !m_bFacingLeft){
					this.gameObject.transform.Rotate(new Vector3(0, 180f, 0));
					m_bFacingLeft = true;
				}
				
				// FOLLOW PLAYER
				m_vFinalPosition = new Vector3(m_goPlayer.transform.position.x,m_goPlayer.transform.position.y,this.transform.position.z);
				
				float dist = Vector3.Distance(this.transform.position, m_vFinalPosition);
				
				// Dividing by dist keeps the approach at roughly m_fNPCSpeed units per second. When
				// dist is 0 the factor becomes infinite or NaN, so the position snaps to the
				// target or stays put.
				this.gameObject.transform.position = Vector3.Lerp(this.transform.position, m_vFinalPosition, (Time.deltaTime / dist) *m_fNPCSpeed);
			}
			else{
				
				// GOES STRAIGHT TO INDICATED POSITION IN THE ROOM
				float dist = Vector3.Distance(this.transform.position, m_vFinalPosition);
				
				this.gameObject.transform.position = Vector3.Lerp(this.transform.position, m_vFinalPosition, (Time.deltaTime / dist) *m_fNPCSpeed);
			}

			// Vector3 equality, which allows a tiny tolerance, ends the walk. The fade runs only
			// once because m_bOnce blocks repeats.
			if(this.transform.position == m_vFinalPosition && m_bOnce){
				m_bOnce = false;

				if(m_bMike){
					anim.Play("MikeBase");
				}
				else if(m_bJack){
					anim.Play("JackBase");
				}
				else if(m_bDiane){
					anim.Play("DianeBase");
				}
				else if(m_bSoldier){
					anim.Play("SoldierBase");
				}

				// FadeOut ends by destroying the object, so reaching the target is the end of this
				// NPC.
				StartCoroutine("FadeOut");
			}
		}
		else{
			
			// LOOK TOWARDS THE PLAYER
			if(this.transform.position.x < m_goPlayer.transform.position.x && m_bFacingLeft){
				this.gameObject.transform.Rotate(new Vector3(0, 180f, 0));
				m_bFacingLeft = false;
			}
			else if(this.transform.position.x > m_goPlayer.transform.position.x && !m_bFacingLeft){
				this.gameObject.transform.Rotate(new Vector3(0, 180f, 0));
				m_bFacingLeft = true;
			}
		}
	}

	private void OnTriggerEnter(Collider collision){

		if(collision.name == "Player"){

			if(m_bInteractWithPlayer){

				// NPC DONT INTERACT ANYMORE
				m_bInteractWithPlayer = false;
				
				// +1 SURVIVOR
				int temp = PlayerPrefs.GetInt("Survivors",0);
				temp++;
				PlayerPrefs.SetInt("Survivors",temp);
				
				// POP UP DIALOG
				Vector3 pos = new Vector3(0f,0f,0f);
				// The dialog copy is placed 0.35 units from the prefab's own position, to the left
				// when the NPC stands left of the player and to the right when it stands right.
				if(this.transform.position.x < m_goPlayer.transform.position.x){
					pos = new Vector3(m_goNPCDialog.transform.position.x - 0.35f , m_goNPCDialog.transform.position.y, m_goNPCDialog.transform.position.z);
				}
				else if(this.transform.position.x > m_goPlayer.transform.position.x){
					pos = new Vector3(m_goNPCDialog.transform.position.x + 0.35f , m_goNPCDialog.transform.position.y, m_goNPCDialog.transform.position.z);
				}
				Instantiate(m_goNPCDialog, pos, Quaternion.identity);

				// m_bOutSide is set only by Walk. NPCs placed that way leave right after the
				// dialog, while the rest stay in the room.
				if(m_bOutSide){
					// NPC GO AWAY BECAUSE POSITION INSIDE A ROOM IS INCORRECT
					Invoke ("GoAway", 0.1f);
				}
				else{

					// Clearing this flag keeps the NPC alive when it leaves the camera's trigger.
					// Half of these NPCs then walk to the door.
					m_bDismissWithCamera = false;
					// OR SPAWN AS GUEST. IF SO, WALK TO DOOR
					if(Random.Range (0,100) < 50){
						Invoke ("WalkToDoor", 0.1f);
					}
				}
			}

			// This is set on every contact with the player, not only the first, so PlayerCamping
			// can tell whether the player is still overlapping.
			m_bCollidingWithPlayer = true;
		}
	}

	private void OnTriggerStay(Collider collision){
		
		if(collision.name == "Player"){

			// BEHIND PLAYER
			if(this.transform.position.y < m_goPlayer.transform.position.y && this.transform.position.z > m_goPlayer.transform.position.z){
				// The depth is set just below or above 15, based on whether the NPC stands lower
				// or higher than the player. A change is made only when the current z order
				// disagrees with that.
				this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 14.9f);
			}
			// FRONT PLAYER
			else if(this.transform.position.y >= m_goPlayer.transform.position.y && this.transform.position.z <= m_goPlayer.transform.position.z){
				this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 15.1f);
			}
		}
	}

	private void OnTriggerExit(Collider collision){

		if(collision.name == "Main Camera"){
			// Only NPCs that have already met the player and were not told to stay are removed
			// when the camera's trigger leaves them.
			if(!m_bInteractWithPlayer && m_bDismissWithCamera){
				Destroy(this.gameObject);
			}
		}
		else if(collision.name == "Player"){
			m_bCollidingWithPlayer = false;
		}
	}

	private void GoAway(){
		// Stopping the half-second zombie loop started by Walk means zombies can no longer halt or
		// restart this walk away.
		StopCoroutine("ZombieCheck");
		m_bMove = true;

		if(!m_bInteractWithPlayer && m_bMove){
			
			// GO AWAY FROM THE PLAYER
			if(this.transform.position.x < m_goPlayer.transform.position.x){
				// The target lies 10 units beyond the NPC, on the side away from the player.
				m_vFinalPosition = new Vector3(this.transform.position.x - 10f,this.transform.position.y,this.transform.position.z);
			}
			else if(this.transform.position.x >= m_goPlayer.transform.position.x){
				m_vFinalPosition = new Vector3(this.transform.position.x + 10f,this.transform.position.y,this.transform.position.z);
			}
			
			// ALWAYS FLIP THE NPC AGAIN
			this.gameObject.transform.Rotate(new Vector3(0, 180f, 0));

			if(m_bMike){
				anim.Play("MikeWalk");
			}
			else if(m_bJack){
				anim.Play("JackWalk");
			}
			else if(m_bDiane){
				anim.Play("DianeWalk");
			}
			else if(m_bSoldier){
				anim.Play("SoldierWalk");
			}
		}
	}

	private void WalkToDoor(){
		// Generators are looked up by name in a fixed order, and the first one found supplies the
		// door; the sewer supplies its entrance through GetEnter. When none of the first five
		// exists, a CaveGenerator is assumed.
		GameObject goGenerator = GameObject.Find("StorageGenerator");
		GameObject goDoor = null;
		if(goGenerator == null){
			goGenerator = GameObject.Find("LobbyGenerator");
			if(goGenerator == null){
				goGenerator = GameObject.Find("SewerGenerator");
				if(goGenerator == null){
					goGenerator = GameObject.Find("RoomGenerator");
					if(goGenerator == null){
						goGenerator = GameObject.Find("MarketGenerator");
						if(goGenerator == null){
							goGenerator = GameObject.Find("CaveGenerator");
							goDoor = goGenerator.GetComponent<CaveGenerator>().GetDoor();
						}
						else{
							goDoor = goGenerator.GetComponent<MarketGenerator>().GetDoor();
						}
					}
					else{
						goDoor = goGenerator.GetComponent<RoomGenerator>().GetDoor();
					}
				}
				else{
					goDoor = goGenerator.GetComponent<SewerGenerator>().GetEnter();
				}
			}
			else{
				goDoor = goGenerator.GetComponent<LobbyGenerator>().GetDoor();
			}
		}
		else{
			goDoor = goGenerator.GetComponent<StorageGenerator>().GetDoor();
		}

		//MOVER AL INDIVIDUO
		m_vFinalPosition = new Vector3(goDoor.transform.position.x,this.transform.position.y,this.transform.position.z);

		// Setting m_bMove sends Update down the fixed-target branch, since m_bInteractWithPlayer
		// is already false here.
		m_bMove = true;

		if(m_bMike){
			anim.Play("MikeWalk");
		}
		else if(m_bJack){
			anim.Play("JackWalk");
		}
		else if(m_bDiane){
			anim.Play("DianeWalk");
		}
		else if(m_bSoldier){
			anim.Play("SoldierWalk");
		}
	}

	public void Walk(){

		m_bOutSide = true;

		float temp = Random.Range(0,100);
		float randY = Random.Range(-0.26f,-0.03f);
		// The NPC appears 3.35 units to the left or right of the player with even odds, at a
		// random height between -0.26 and -0.03. It then follows the player, because
		// m_bInteractWithPlayer is still true.
		if(temp < 50f){

			this.transform.position = new Vector3(m_goPlayer.transform.position.x - 3.35f,randY,this.transform.position.z);
		}
		else{

			this.transform.position = new Vector3(m_goPlayer.transform.position.x + 3.35f,randY,this.transform.position.z);
		}

		if(m_bMike){
			anim.Play("MikeWalk");
		}
		else if(m_bJack){
			anim.Play("JackWalk");
		}
		else if(m_bDiane){
			anim.Play("DianeWalk");
		}
		else if(m_bSoldier){
			anim.Play("SoldierWalk");
		}

		m_bMove = true;

		// CHECK IF NPC HAS TO STOP WALKING OR CHANGE SPEED BECAUSE OF ZOMBIES
		StartCoroutine("ZombieCheck");
	}

	public void PlayerCamping(){

		// The NPC is sent to the door only while the player overlaps it and it is standing still.
		if(m_bCollidingWithPlayer && !m_bMove){
			WalkToDoor();
		}
	}

	private IEnumerator FadeOut(){
		
		sprite.color = new Color(1.0f,1.0f,1.0f,m_fFade);
		m_fFade -= 0.05f;
		
		yield return new WaitForSeconds(0.03f);
		
		// Alpha falls from 1 by 0.05 every 0.03 seconds, so the object is destroyed after roughly
		// eighteen steps, about 0.55 seconds.
		if(m_fFade > 0.1f){
			StartCoroutine("FadeOut");
		}
		else{
			Destroy(this.gameObject);
		}
	}

	private IEnumerator ZombieCheck(){

		yield return new WaitForSeconds(0.5f);

		bool stop = false;

		float pos = Camera.main.transform.position.x;
		
		// orthographicSize is half the view height, so after halving, width is the visible
		// half-width. For example, a size of 1.92 with a 16:9 aspect gives about 3.41 units on
		// each side of the camera's x.
		float height = 2f * Camera.main.orthographicSize;
		float width = height * Camera.main.aspect;
		width = width / 2f;

		GameObject[] temp = GameObject.FindGameObjectsWithTag ("Zombie");
		foreach(GameObject go in temp){
			if(go.transform.position.x > pos - width){
				if(go.transform.position.x < pos + width){
					stop = true;
				}
			}
		}

		// The NPC stops when a zombie is on screen and resumes when none is. Resuming sets m_bMove
		// again, which restarts the following behaviour in Update.
		if(stop && m_bMove){
			StopWalking ();
		}
		else if (!stop && !m_bMove){
			ResumeWalking();
		}

		// The routine restarts itself, so the check repeats every half second until GoAway stops
		// it or the object is destroyed.
		StartCoroutine ("ZombieCheck");
	}

	private void StopWalking(){

		m_bMove = false;

		if(m_bMike){
			anim.Play("MikeBase");
		}
		else if(m_bJack){
			anim.Play("JackBase");
		}
		else if(m_bDiane){
			anim.Play("DianeBase");
		}
		else if(m_bSoldier){
			anim.Play("SoldierBase");
		}
	}

	private void ResumeWalking(){

		m_bMove = true;

		if(m_bMike){
			anim.Play("MikeWalk");
		}
		else if(m_bJack){
			anim.Play("JackWalk");
		}
		else if(m_bDiane){
			anim.Play("DianeWalk");
		}
		else if(m_bSoldier){
			anim.Play("SoldierWalk");
		}
	}
}
