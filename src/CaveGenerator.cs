/*
 * Sets up a cave scene at start: the door gets a fixed image, the two side objects get a randomly
 * ordered pair of images, and occasionally one NPC is spawned beside the side that the same roll
 * selects.
 */
using UnityEngine;

public class CaveGenerator : MonoBehaviour {


	public GameObject m_goDoor;
	public GameObject m_goLeft;
	public GameObject m_goRight;
	public GameObject m_goNPC;
	bool m_bSpawnNPC = false;

	private string environment;

	// Use this for initialization
	void Start () {

		m_goDoor.GetComponent<BgImage>().ImageChange ( "PathACave_Enter" );

		// Integer Range(0,100) returns 0 to 99, so only 0, 1 and 2 pass.
		if(Random.Range(0,100)<3)
		{	// 3% chance a level will include an NPC
			m_bSpawnNPC = true;
		}

		// Must follow the NPC roll, because SetRacks reads m_bSpawnNPC.
		SetRacks ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void SetRacks()
	{
		// Integer Range(0,2) yields 0 or 1, so random<1 is a one-in-two case; the same value later
		// picks the NPC's side.
		float random = Random.Range(0,2);
		if(random<1)
		{
			m_goLeft.GetComponent<BgImage>().ImageChange("PathACave_Right");
			m_goRight.GetComponent<BgImage>().ImageChange("PathACave_Left");

		}
		else
		{
			m_goLeft.GetComponent<BgImage>().ImageChange("PathACave_Left");
			m_goRight.GetComponent<BgImage>().ImageChange("PathACave_Right");
		}

		if(m_bSpawnNPC)
		{
			if(random<1)
			{
				// When the images are swapped, the NPC takes the left object's x; y and z are
				// fixed values.
				Vector3 positionUp = new Vector3(m_goLeft.transform.position.x,0.09f,15.05f);
				Instantiate(m_goNPC,positionUp,Quaternion.identity);
			}
			else
			{
				Vector3 positionUp = new Vector3(m_goRight.transform.position.x,0.09f,15.05f);
				Instantiate(m_goNPC,positionUp,Quaternion.identity);
			}
		}

	}
	
	public GameObject GetDoor()
	{
		return m_goDoor;
	}

}
