using UnityEngine;

public class StartGenerator : MonoBehaviour {
	
	public GameObject m_goDoor;
	public GameObject m_goLeft;
	public GameObject m_goRight;

	// Use this for initialization
	void Start () {
		// set door image
		m_goDoor.GetComponent<BgImage>().ImageChange("HotelRoomA_Door");
		
		// set racks
		SetRacks();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// A coin flip on whether the two wall images are swapped; the int overload gives 0 or 1.
	/// </summary>
	void SetRacks(){
		float rack = Random.Range(0, 2);
		
		if(rack < 1.0f){
			// set racks
			m_goLeft.GetComponent<BgImage>().ImageChange("HotelRoomA_WallLeft");
			m_goRight.GetComponent<BgImage>().ImageChange("HotelRoomA_WallRight");
		} else {
			// set racks
			m_goLeft.GetComponent<BgImage>().ImageChange("HotelRoomA_WallRight");
			m_goRight.GetComponent<BgImage>().ImageChange("HotelRoomA_WallLeft");
		}
	}
}
