using UnityEngine;

/// <summary>
/// Places a crow over a background tile on a roll of 0 to 50, with an offset chosen by the tile's
/// image name.
/// </summary>
public class SetCrow : MonoBehaviour {
	
	public GameObject m_goCrow;

	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void SetCrowInBG(string bg){
		// The int overload returns 0 to 99, so "<= 50" passes 51 of 100 rolls.
		float crow = Random.Range(0, 100);
		
		if(crow <= 50){
			if(bg == "AlleyA_WallChipped" || bg == "AlleyA_WallClean" || bg == "AlleyA_WallCracked"){
				// Crow appears on main box
				
				float crowXPos = Random.Range(-0.6f, 0.6f);
				
				// Offsets are local to this tile's position; z 18.5 is the depth every crow in
				// this method uses.
				Vector3 vec = new Vector3(transform.position.x + crowXPos, transform.position.y + 0.685f, 18.5f);
				Instantiate(m_goCrow, vec, Quaternion.identity);			
			} else if(bg == "AlleyA_WallDumpster"){
				// Crow appears on dumpster or main box
				
				float crowXPos = Random.Range(-0.31f, 0.31f);
				
				Vector3 vec = new Vector3(transform.position.x + crowXPos, transform.position.y + 0.33f, 18.5f);
				Instantiate(m_goCrow, vec, Quaternion.identity);
				
				// only once in two his will be spawn additional one crow
				float crowTwo = Random.Range(0, 100);
				
				// A second crow on the main box, so a dumpster tile can hold two crows.
				if(crowTwo <= 50){
					crowXPos = Random.Range(-0.6f, 0.6f);
					
					vec = new Vector3(transform.position.x + crowXPos, transform.position.y + 0.685f, 18.5f);
					Instantiate(m_goCrow, vec, Quaternion.identity);
				}	
			} else if(bg == "AlleyA_Bld_EdgeL"){
				// Crow appears on pole
				
				float crowXPos = Random.Range(-0.33f, -0.13f);
				
				Vector3 vec = new Vector3(transform.position.x + crowXPos, transform.position.y + 0.13f, 18.5f);
				Instantiate(m_goCrow, vec, Quaternion.identity);
			} else if(bg == "AlleyA_Bld_EdgeR"){
				// Crow appears on fence or go on pole if exist
				
				float crowXPos = Random.Range(0.3f, 0.68f);
				
				Vector3 vec = new Vector3(transform.position.x + crowXPos, transform.position.y + 0.12f, 18.5f);
				Instantiate(m_goCrow, vec, Quaternion.identity);
			} else if(bg == "RoofA_WallPipes"){
				// A fixed spot with no random offset.
				Vector3 vec = new Vector3(transform.position.x + 0.26f, transform.position.y + 0.43f, 18.5f);
				Instantiate(m_goCrow, vec, Quaternion.identity);
			} else if(bg == "RoofA_WallDrain"){
				// Crow appears on fence or go on pole if exist

				float crowXPos = Random.Range(-0.36f, -0.23f);
				
				Vector3 vec = new Vector3(transform.position.x + crowXPos, transform.position.y + 0.16f, 18.5f);
				Instantiate(m_goCrow, vec, Quaternion.identity);
			} else if(bg == "CityA_BuildingLeft"){
				// Crow appears on polle
				
				float crowXPos = Random.Range(-0.76f, -0.11f);
				
				Vector3 vec = new Vector3(transform.position.x + crowXPos, transform.position.y + 0.68f, 18.5f);
				Instantiate(m_goCrow, vec, Quaternion.identity);
			} else if(bg == "CityA_BuildingRight"){
				// Crow appears on polle
			
				float crowXPos = Random.Range(0.2f, 0.8f);
				
				Vector3 vec = new Vector3(transform.position.x + crowXPos, transform.position.y + 0.68f, 18.5f);
				Instantiate(m_goCrow, vec, Quaternion.identity);
			} else if(bg == "CityA_GateB_Center" || bg == "CityA_GateA_Center"){
				// Crow appears on gate
			
				float crowXPos = Random.Range(-0.6f, 0.6f);
				
				Vector3 vec = new Vector3(transform.position.x + crowXPos, transform.position.y + 0.55f, 18.5f);
				Instantiate(m_goCrow, vec, Quaternion.identity);
			} else if(bg == "CityA_GateA_Left"){
				// Crow appears on gate
			
				float crowXPos = Random.Range(-0.6f, 0.6f);
				
				Vector3 vec = new Vector3(transform.position.x + crowXPos, transform.position.y + 0.55f, 18.5f);
				Instantiate(m_goCrow, vec, Quaternion.identity);
			} else if(bg == "CityA_GateB_Right"){
				// Crow appears on gate
			
				float crowXPos = Random.Range(-0.6f, 0.6f);
				
				Vector3 vec = new Vector3(transform.position.x + crowXPos, transform.position.y + 0.55f, 18.5f);
				Instantiate(m_goCrow, vec, Quaternion.identity);
			}
		}
	}
}
