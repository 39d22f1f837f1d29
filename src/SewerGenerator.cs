/*
 * Dresses a sewer room. The entry image is set first, then a 3% roll decides whether an NPC will
 * appear, and each pipe slot gets one of two pipe images at random. When the roll passes, the NPC
 * goes in front of one pipe: each pipe gets a 20% check, and the last pipe is used if every
 * earlier check failed.
 */
using UnityEngine;

public class SewerGenerator : MonoBehaviour {
	
	public GameObject m_goEnter;
	public GameObject[] m_Pipes;
	public GameObject m_goNPC;
	
	/// <summary>
	/// Set once in Start before SetPipes reads it, while m_bNPCSpawned keeps the spawn to a single
	/// NPC.
	/// </summary>
	private bool m_bSpawnNPC;
	private bool m_bNPCSpawned;

	// Use this for initialization
	void Start () {
		// set entry door image
		m_goEnter.GetComponent<BgImage>().ImageChange("Sewer_Entry");
		
		// how many times?
		// chance who can spawn NPC
		if(Random.Range(0, 100) < 3){
			m_bSpawnNPC = true;
		}
		
		// set pipes
		SetPipes();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void SetPipes(){
		int numItems = m_Pipes.Length;
		
		// Counts from 1 so it equals numItems on the last pipe, where the fallback spawn places
		// the NPC.
		int i = 1;
		
		foreach(GameObject g in m_Pipes){
			// Integer Random.Range excludes the top value, so this is 0 or 1 and each pipe image
			// has an even chance.
			float pipeType = Random.Range(0, 2);
			
			if(pipeType < 1.0f){
				g.GetComponent<BgImage>().ImageChange("Sewer_PipeA");
				
				// generate npc
				if(m_bSpawnNPC){
					if(Random.Range(0, 100) < 20 && !m_bNPCSpawned){
						Vector3 vec0 = new Vector3(g.transform.position.x, 0.11f, 15.05f);
						Instantiate(m_goNPC, vec0, Quaternion.identity);
				
						m_bNPCSpawned = true;
					} else {
						if(i == numItems && !m_bNPCSpawned){
							Vector3 vec0 = new Vector3(g.transform.position.x, 0.11f, 15.05f);
							Instantiate(m_goNPC, vec0, Quaternion.identity);
				
							m_bNPCSpawned = true;
						}
					}
				}
							
			} else {
				g.GetComponent<BgImage>().ImageChange("Sewer_PipeB");
				
				// generate npc
				if(m_bSpawnNPC){
					if(Random.Range(0, 100) < 20 && !m_bNPCSpawned){
						// NPCs in front of PipeB sit at depth 16.0 rather than the 15.05 used for
						// PipeA.
						Vector3 vec0 = new Vector3(g.transform.position.x, 0.11f, 16.0f);
						Instantiate(m_goNPC, vec0, Quaternion.identity);
						
						m_bNPCSpawned = true;
					} else {
						if(i == numItems && !m_bNPCSpawned){
							Vector3 vec0 = new Vector3(g.transform.position.x, 0.11f, 16.0f);
							Instantiate(m_goNPC, vec0, Quaternion.identity);
				
							m_bNPCSpawned = true;
						}
					}
				}
			}
			
			i++;
		}
	}
	
	public GameObject GetEnter(){
		return m_goEnter;
	}
}
