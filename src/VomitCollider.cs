using UnityEngine;

public class VomitCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// When the player enters this trigger, the parent zombie is told to vomit.
	/// </summary>
	void OnTriggerEnter(Collider collision){
		if(collision.name == "Player"){
			transform.parent.GetComponent<Zombie>().Vomit();
		}
	}
}
