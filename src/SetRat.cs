using UnityEngine;

/// <summary>
/// Spawns a rat below this object on a roll of 0 to 25, which is 26 of 100 rolls.
/// </summary>
public class SetRat : MonoBehaviour {
	
	public GameObject m_goRat;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void SetRatInBG(){
		float rat = Random.Range(0, 100);
		
		if(rat <= 25){
			float ratHeigt = Random.Range(-0.65f, -0.47f);	
			
			// z 15.09 is the depth used for every rat.
			Vector3 vec = new Vector3(transform.position.x, transform.position.y + ratHeigt, 15.09f);
			Instantiate(m_goRat, vec, Quaternion.identity);
		}
	}
}
