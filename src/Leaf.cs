/*
 * Drops a leaf sprite, playing one of five random animations, from height 1.1 near the player's x
 * to -0.9, then restarts it after 0, 1 or 2 seconds, until m_bReStart is false.
 */
using UnityEngine;

public class Leaf : MonoBehaviour {

	public bool m_bReStart = true;

	Vector3 m_vFinalPosition;
	bool m_bMove;
	tk2dSpriteAnimator anim;
	bool m_bResetCalled = false;
	float speed;

	// Use this for initialization

	void Start () 
	{
		speed = Random.Range(0.3f, 0.5f);
		anim = gameObject.GetComponent<tk2dSpriteAnimator>();
		m_vFinalPosition = new Vector3(transform.position.x, -0.9f, transform.position.z);
		Invoke("ReStartLeaf", (float)Random.Range(0, 3));
	}
	
	void Update () 
	{
		if(m_bMove)
		{
            float dist = Vector3.Distance(transform.position, m_vFinalPosition);
            // t is dt/dist times speed, so each frame moves speed times dt units, a steady 0.3 to
            // 0.5 units per second; once t reaches 1, Lerp clamps and the leaf lands exactly.
            gameObject.transform.position = Vector3.Lerp(transform.position, m_vFinalPosition, (Time.deltaTime / dist) * speed);
			if(transform.position == m_vFinalPosition && !m_bResetCalled )
			{
				m_bResetCalled = true;
				Invoke("ReStartLeaf", (float)Random.Range(0, 3));
			}	
		}
	}

	void ReStartLeaf()
	{
		if(m_bReStart)
		{
			if(!m_bMove)
				m_bMove = true;

			float rand = Random.Range(0, 5);

			if(rand < 1)
				anim.Play("LeafDeadFall");
			else if(rand < 2)
				anim.Play("LeafDeadOak");
			else if(rand < 3)
				anim.Play("LeafYellowOak");
			else if(rand < 4)
				anim.Play("LeafYellowSpin");
			else
				anim.Play("LeafYellowTri");


			float initPos =  GameObject.Find("Player").transform.position.x;
			float finalPos = initPos;
			initPos += Random.Range(-1.7f, 1.7f); 
			// Integer Range excludes its max, so the landing offset is -1 or 0.
			finalPos += Random.Range(-1, 1);
			transform.position = new Vector3(initPos, 1.1f, transform.position.z);
			m_vFinalPosition = new Vector3( finalPos, -0.9f, transform.position.z);
			m_bResetCalled = false;
		}
	}
}
