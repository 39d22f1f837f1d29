/*
 * Sets up a storage room from one of two image sets. The Hotel environment uses the StorageB
 * images and any other environment uses StorageA. Start sets the door image, schedules CloseDoor
 * for 1.2 seconds later, rolls a 3% NPC chance and then lays out the racks. environment and
 * m_bSpawnNPC must both be set before SetRacks reads them.
 */
using UnityEngine;

public class StorageGenerator : MonoBehaviour {
	
	public GameObject m_goDoor;
	public GameObject m_goLeft;
	public GameObject m_goRight;
	public GameObject m_goADoorClosed;
	public GameObject m_goNPC;
	
	private bool m_bSpawnNPC;
	
	private string environment;

	// Use this for initialization
	void Start () {
		
		// An unset key returns an empty string, which falls through to the StorageA images.
		environment = PlayerPrefs.GetString("Environment");
		
		// set door image
		if(environment == "Hotel"){
			m_goDoor.GetComponent<BgImage>().ImageChange("StorageB_DoorExit");
		} else{
			m_goDoor.GetComponent<BgImage>().ImageChange("StorageA_DoorExit");
		}
		
		// door will change image to closed
		Invoke("CloseDoor", 1.2f);
		
		// how many times?
		// chance who can spawn NPC
		if(Random.Range(0, 100) < 3){
			m_bSpawnNPC = true;
		}

		// set racks
		SetRacks();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void SetRacks(){
		// This is 0 or 1 with equal chance, since integer Random.Range excludes 2. A 0 puts the
		// large rack on the left in either set.
		float rack = Random.Range(0, 2);
		
		if(rack < 1.0f){
			// set racks
			if(environment == "Hotel"){
				m_goLeft.GetComponent<BgImage>().ImageChange("StorageB_RackLarge");
				m_goRight.GetComponent<BgImage>().ImageChange("StorageB_RackSmall");
			} else {
				m_goLeft.GetComponent<BgImage>().ImageChange("StorageA_RackLarge");
				m_goRight.GetComponent<BgImage>().ImageChange("StorageA_RackSmall");
			}
			
		} else {
			// set racks
			if(environment == "Hotel"){
				m_goLeft.GetComponent<BgImage>().ImageChange("StorageB_RackSmall");
				m_goRight.GetComponent<BgImage>().ImageChange("StorageB_RackLarge");
			} else {
				m_goLeft.GetComponent<BgImage>().ImageChange("StorageA_RackSmall");
				m_goRight.GetComponent<BgImage>().ImageChange("StorageA_RackLarge");
			}
		}
		
		// generate npc
		if(m_bSpawnNPC){
			// The NPC stands at the x of whichever side got the large rack.
			if(rack < 1.0f){
				Vector3 vec0 = new Vector3(m_goLeft.transform.position.x, 0.09f, 15.05f);
				Instantiate(m_goNPC, vec0, Quaternion.identity);
			} else {
				Vector3 vec0 = new Vector3(m_goRight.transform.position.x, 0.09f, 15.05f);
				Instantiate(m_goNPC, vec0, Quaternion.identity);
			}
		}
	}
	
	/// <summary>
	/// Runs once, 1.2 seconds after Start. It spawns the closed-door block before swapping in the
	/// closed-door image.
	/// </summary>
	void CloseDoor(){
		// door is close, spawn block
		Instantiate(m_goADoorClosed);
		
		// close door
		if(environment == "Hotel"){
			m_goDoor.GetComponent<BgImage>().ImageChange("StorageB_DoorExitClosed");
		} else {
			m_goDoor.GetComponent<BgImage>().ImageChange("StorageA_DoorExitClosed");
		}
	}
	
	public GameObject GetDoor(){
		return m_goDoor;
	}
}
