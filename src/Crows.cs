/*
 * Gives a crow sprite a random facing at start. When the player or an NPC enters its trigger, it
 * spawns m_goACrow, flies one unit up and one unit sideways in its facing direction, then destroys
 * itself.
 */
using UnityEngine;

public class Crows : MonoBehaviour {

	public GameObject m_goACrow;

	private bool m_bFly = false;
	private tk2dSpriteAnimator anim;
	private Vector3 m_vFinalPosition;
	/// <summary>
	/// Facing defaults to left; Start switches it to right on about half of the float rolls below
	/// 50.
	/// </summary>
	private bool m_bLeft = true;
	private float m_fCrowSpeed = 3.0f;

	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<tk2dSpriteAnimator>();
		float randomSide = Random.Range(0,100);
		if(randomSide<50f)
		{
			m_bLeft = false;
			anim.Play("CrowStandRight");
		}

	}
	
	// Update is called once per frame
	void Update () {
		if(m_bFly)
		{
			float dist = Vector3.Distance(transform.position, m_vFinalPosition);
			
			// The fraction is speed times frame time over remaining distance, giving about 3 units
			// per second. For example, at distance 1.5 with a 0.02 s frame, t is 0.04 and the step
			// is 0.06.
			gameObject.transform.position = Vector3.Lerp(transform.position, m_vFinalPosition, (Time.deltaTime/dist)*(m_fCrowSpeed));
			
			// Exact equality is reached because Lerp clamps t at 1 once the remaining distance
			// fits within one frame's step.
			if(transform.position == m_vFinalPosition)
			{
				Destroy(gameObject);
			}
		}

	}
	
	void OnTriggerEnter(Collider collision) 
	{
		// Only objects named exactly "Player" or "NPC(Clone)" trigger the flight, and only once.
		if(!m_bFly && (collision.name == "Player" || collision.name == "NPC(Clone)"))
		{
			StartFlying();
		}   
	}
	
	void StartFlying()
	{
		Instantiate(m_goACrow);
		if(m_bLeft)
		{
			// Target depth is always 15.5, whatever the crow's current z.
			m_vFinalPosition = new Vector3(transform.position.x-1f,transform.position.y+1f,15.5f);
			m_bFly = true;
			anim.Play("CrowFlyLeft");
		}
		else
		{
			m_vFinalPosition = new Vector3(transform.position.x+1f,transform.position.y+1f,15.5f);
			m_bFly = true;
			anim.Play("CrowFlyRight");
		}
	}

}
