/*
 * Sets up a hotel room when it loads. The door shows open and then closes after 1.2 seconds, the
 * two wall images are placed at random, and sometimes a zombie or an NPC is spawned. The zombie
 * roll comes first, and the NPC is only rolled when no zombie is chosen, so a room never gets
 * both.
 */
using UnityEngine;

public class RoomGenerator : MonoBehaviour {
	public GameObject m_goDoor;
	public GameObject m_goLeft;
	public GameObject m_goRight;
	public GameObject m_goADoorClosed;
	public GameObject m_goZombie;
	public GameObject m_goNPC;
	private bool m_bSpawnNPC = false;
	private bool m_bSpawnZombie = false;
	// Use this for initialization
	void Start () {
		m_goDoor.GetComponent<BgImage>().ImageChange("HotelRoomA_DoorOpen");
		Invoke("CloseDoor",1.2f);
		// There is a 25% chance of a zombie, otherwise 3% of an NPC, which is about 2.25% overall.
		if(Random.Range(0,100) < 25){

			m_bSpawnZombie = true;
		}else{
			if(Random.Range(0,100) < 3){
				m_bSpawnNPC = true;
			}
		}
		SetRacks();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void SetRacks(){
		// The integer overload yields 0 or 1, so each layout has a 50% chance. The same value
		// later picks the NPC's side.
		float chance = Random.Range(0,2);
		if(chance < 1){
			m_goLeft.GetComponent<BgImage>().ImageChange("HotelRoomA_WallLeft");
			m_goRight.GetComponent<BgImage>().ImageChange("HotelRoomA_WallRight");
		}else{
			m_goLeft.GetComponent<BgImage>().ImageChange("HotelRoomA_WallRight");
			m_goRight.GetComponent<BgImage>().ImageChange("HotelRoomA_WallLeft");
		}
		if(m_bSpawnZombie){
			// The zombie's side is rolled on its own, separate from the wall layout.
			float spawn = Random.Range(0,2);
			if(spawn < 1){
				Vector3 v3Position = new Vector3(m_goLeft.transform.position.x,-.09f,15.05f);
				GameObject goZom = (GameObject)Instantiate (m_goZombie);
				// The zombie is created at the prefab's own position and receives its room
				// position and wait flag through fields.
				goZom.GetComponent<Zombie>().m_v3RoomPos = v3Position;
				goZom.GetComponent<Zombie>().m_bWaitToMove = true;
			}else{
				Vector3 v3Position = new Vector3(m_goRight.transform.position.x,-.09f,15.05f);
				GameObject goZom = (GameObject)Instantiate (m_goZombie);
				goZom.GetComponent<Zombie>().m_v3RoomPos = v3Position;
				goZom.GetComponent<Zombie>().m_bWaitToMove = true;
			}
		}
		if(m_bSpawnNPC){
			if(chance < 1){
					
				Vector3 v3Position = new Vector3(m_goLeft.transform.position.x,.09f,15.05f);
				Instantiate(m_goNPC,v3Position, Quaternion.identity);
			}else{
				Vector3 v3Position = new Vector3(m_goRight.transform.position.x,.09f,15.05f);
				Instantiate(m_goNPC,v3Position, Quaternion.identity);
			}	
				
				
		}
		
	}

	void CloseDoor(){
		// This runs through Invoke from Start. It spawns the closed-door object and switches the
		// door image.
		Instantiate (m_goADoorClosed);
		m_goDoor.GetComponent<BgImage>().ImageChange("HotelRoomA_Door");
	}
	public GameObject GetDoor(){
		return m_goDoor;
	}
}
