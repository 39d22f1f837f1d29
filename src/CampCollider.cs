using UnityEngine;

public class CampCollider : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// Only instantiated Zombie clones react here. The parent must carry a Player component.
    /// </summary>
    void OnTriggerEnter(Collider collision)
    {
        if(collision.name == "Zombie(Clone)")
        {
            transform.parent.GetComponent<Player>().InterruptCamp();
        }
    }
}
