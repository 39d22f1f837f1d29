/*
 * Builds one randomly varied lobby room when its object starts. Start picks one of two lobby looks
 * at even odds, shows the entrance door open, schedules CloseDoor 1.2 seconds later, rolls for a
 * zombie or an NPC, then calls SetRacks. SetRacks places the elevator and inner door on either
 * side and spawns whatever was rolled. The look flag set in Start decides every image name used
 * afterwards.
 */
using UnityEngine;

public class LobbyGenerator : MonoBehaviour 
{
	public GameObject m_goDoor;
	public GameObject m_goLeft; 
	public GameObject m_goRight;
	public GameObject m_goADoorClosed;
	public GameObject m_goZombie;
	public GameObject m_goNPC;
	private bool m_bLobbyB;
	private bool m_bSpawnNPC;
	private bool m_bSpawnZombie;

	/// <summary>
	/// The int overload of Random.Range(0,2) returns 0 or 1, and 0 selects Lobby B.
	/// </summary>
	void Start () 
	{
		// Lobby A or Lobby B
		if (Random.Range(0,2) < 1)
			m_bLobbyB = true;
		else	
			m_bLobbyB = false;
		if (m_bLobbyB)
			m_goDoor.GetComponent<BgImage>().ImageChange("LobbyB_DoorOpen");
		else	
			m_goDoor.GetComponent<BgImage>().ImageChange("LobbyA_DoorOpen");
		// Invoke counts scaled game time, so the open-door image stays up for 1.2 seconds before
		// CloseDoor swaps it.
		Invoke("CloseDoor", 1.2f);
		// Zombies or NPC or blank
		if (Random.Range(0,100) < 25)
			m_bSpawnZombie = true;
		else if (Random.Range(0,100) < 3)
			m_bSpawnNPC = true;
			
		// At most one of zombie or NPC is set. The NPC roll is a second draw made only when the
		// 25% zombie roll fails, so its overall chance is 0.75 × 3% = 2.25%.
		SetRacks();
	}
	
	void Update () 
	{
	
	}
	
	void SetRacks()
	{
		// The int overload gives 0 or 1, stored as a float. It is reused below so an NPC stands on
		// the same side as the elevator.
		float fRandom = Random.Range(0,2); // 0 or 1
		
		if (fRandom < 1)
		{
			if (m_bLobbyB)
			{
				m_goLeft.GetComponent<BgImage>().ImageChange("LobbyB_Elevator");
				m_goRight.GetComponent<BgImage>().ImageChange("LobbyB_InnerDoorOpen");
			}
			else
			{
				m_goLeft.GetComponent<BgImage>().ImageChange("LobbyA_Elevator");
				m_goRight.GetComponent<BgImage>().ImageChange("LobbyA_InnerDoorOpen");
			}
		}
		else
		{	
			if (m_bLobbyB)
			{
				m_goLeft.GetComponent<BgImage>().ImageChange("LobbyB_InnerDoorOpen");
				m_goRight.GetComponent<BgImage>().ImageChange("LobbyB_Elevator");
			}
			else
			{
				m_goLeft.GetComponent<BgImage>().ImageChange("LobbyA_InnerDoorOpen");
				m_goRight.GetComponent<BgImage>().ImageChange("LobbyA_Elevator");			}
		}
		
		if (m_bSpawnZombie)
		{
			// The zombie's side is its own roll, independent of the elevator layout. The zombie is
			// created at the prefab's default position and handed its target through m_v3RoomPos,
			// with m_bWaitToMove set.
			float fRandom2 = Random.Range(0,2); // 0 or 1
		
			if (fRandom2 < 1)
			{
				Vector3 v3Position = new Vector3(m_goLeft.transform.position.x, -0.09f, 15.05f);
				GameObject goZombie = Instantiate(m_goZombie) as GameObject;
				goZombie.GetComponent<Zombie>().m_v3RoomPos = v3Position;
				goZombie.GetComponent<Zombie>().m_bWaitToMove = true;
			}
			else
			{	
				Vector3 v3Position = new Vector3(m_goRight.transform.position.x, -0.09f, 15.05f);
				GameObject goZombie = Instantiate(m_goZombie) as GameObject;
				goZombie.GetComponent<Zombie>().m_v3RoomPos = v3Position;
				goZombie.GetComponent<Zombie>().m_bWaitToMove = true;
			}
		}
		
		if (m_bSpawnNPC)
		{
			// fRandom < 1 is the layout with the elevator on the left, so the NPC always appears
			// at the elevator's x.
			if (fRandom < 1)
			{
				Vector3 v3Position = new Vector3(m_goLeft.transform.position.x, 0.09f, 15.05f);
				Instantiate(m_goNPC, v3Position, Quaternion.identity);
			}
			else
			{	
				Vector3 v3Position = new Vector3(m_goRight.transform.position.x, 0.09f, 15.05f);
				Instantiate(m_goNPC, v3Position, Quaternion.identity);
			}
		}
	}
	
	/// <summary>
	/// Creates the closed-door prefab and switches the door to the closed image of the same look.
	/// </summary>
	void CloseDoor()
	{
		Instantiate(m_goADoorClosed);
		if (m_bLobbyB)
			m_goDoor.GetComponent<BgImage>().ImageChange("LobbyB_Door");
		else	
			m_goDoor.GetComponent<BgImage>().ImageChange("LobbyA_Door");
	}
	
	public GameObject GetDoor()
	{
		return m_goDoor;
	}
}
