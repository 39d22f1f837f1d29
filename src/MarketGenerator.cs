/*
 * Builds one randomly varied market room when its object starts, like the lobby builder but
 * without zombies. Start picks look A or B at even odds, shows the door open and closes it after
 * 1.2 seconds through CloseDoor. It then rolls a 3% NPC chance, and SetRacks assigns the side
 * images and places any NPC.
 */
using UnityEngine;

public class MarketGenerator : MonoBehaviour 
{
	public GameObject m_goDoor;
	public GameObject m_goLeft; 
	public GameObject m_goRight;
	public GameObject m_goADoorClosed;
	public GameObject m_goNPC;
	private bool m_bMarketB;
	private bool m_bSpawnNPC;
	private string environment;

	void Start () 
	{
		// Market A or Market B
		if (Random.Range(0,2) < 1)
			m_bMarketB = true;
		else	
			m_bMarketB = false;
		if (m_bMarketB)
			m_goDoor.GetComponent<BgImage>().ImageChange("CityMarketB_DoorOpen");
		else	
			m_goDoor.GetComponent<BgImage>().ImageChange("CityMarketA_DoorOpen");
		Invoke("CloseDoor", 1.2f);
		// NPC or blank
		if (Random.Range(0,100) < 3)
			m_bSpawnNPC = true;
		
		SetRacks();
	}
	
	void Update () 
	{
	
	}
	
	void SetRacks()
	{
		float fRandom = Random.Range(0,2); // 0 or 1
		
		// When the draw is 0, the left slot gets the _Right image and the right slot gets _Left. A
		// draw of 1 gives the matching names.
		if (fRandom < 1)
		{
			if (m_bMarketB)
			{
				m_goLeft.GetComponent<BgImage>().ImageChange("CityMarketB_Right");
				m_goRight.GetComponent<BgImage>().ImageChange("CityMarketB_Left");
			}
			else
			{
				m_goLeft.GetComponent<BgImage>().ImageChange("CityMarketA_Right");
				m_goRight.GetComponent<BgImage>().ImageChange("CityMarketA_Left");
			}
		}
		else
		{	
			if (m_bMarketB)
			{
				m_goLeft.GetComponent<BgImage>().ImageChange("CityMarketB_Left");
				m_goRight.GetComponent<BgImage>().ImageChange("CityMarketB_Right");
			}
			else
			{
				m_goLeft.GetComponent<BgImage>().ImageChange("CityMarketA_Left");
				m_goRight.GetComponent<BgImage>().ImageChange("CityMarketA_Right");
			}
		}

		if (m_bSpawnNPC)
		{
			// The NPC stands at the left slot's x exactly when that slot shows the _Right image,
			// and otherwise at the right slot.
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
	
	void CloseDoor()
	{
		Instantiate(m_goADoorClosed);
		if (m_bMarketB)
			m_goDoor.GetComponent<BgImage>().ImageChange("CityMarketB_Door");
		else	
			m_goDoor.GetComponent<BgImage>().ImageChange("CityMarketA_Door");
	}
	
	public GameObject GetDoor()
	{
		return m_goDoor;
	}
}
