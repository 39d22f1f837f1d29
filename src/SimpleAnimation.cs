using UnityEngine;
using System.Collections;

/// <summary>
/// Plays a one-shot animation and then removes it; the zombie death copy fades out, and other
/// copies are destroyed at once.
/// </summary>
public class SimpleAnimation : MonoBehaviour {
	
	private tk2dSpriteAnimator anim;
	
	private GameObject m_goPlayer;
	
	private tk2dSprite sprite;
	
	private float m_fFade = 1f;
	
	private bool m_bFading;

	// Use this for initialization
	void Start () {
		sprite = gameObject.GetComponent<tk2dSprite>();
		anim = gameObject.GetComponent<tk2dSpriteAnimator>();
		
		// The name check depends on Unity's "(Clone)" suffix on instantiated copies.
		if(gameObject.name == "ZombieDeath(Clone)"){
			float rand = Random.Range(0, 100);
			
			if(rand > 50f){
				// play alternative animation
				anim.Play("ZombieDeathB");
			}
			
			m_goPlayer = GameObject.Find("PlayerFeet");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!anim.Playing){
			
			if(gameObject.name == "ZombieDeath(Clone)"){
				// This runs every frame while stopped, so the flag queues FadeO only once.
				if(!m_bFading){
					m_bFading = true;
					Invoke("FadeO", 0.2f);
				}
			} else {
				Destroy(gameObject);
			}
		}
	}
	
	void OnTriggerStay(Collider collision){
		if(collision.name == "PlayerFeet" && gameObject.name == "ZombieDeath(Clone)"){
			// Moves the body in front of or behind the player by comparing their y values.
			if(transform.position.y < m_goPlayer.transform.position.y){
				transform.position = new Vector3(transform.position.x, transform.position.y, 14.9f);
			} else if(transform.position.y >= m_goPlayer.transform.position.y){
				transform.position = new Vector3(transform.position.x, transform.position.y, 15.1f);
			}
		}
		
	}
	
	void FadeO(){
		StartCoroutine("FadeOut");
	}
	
	IEnumerator FadeOut(){
		// fade from opaque to transparent
		sprite.color = new Color(1,1,1, m_fFade);
		
		m_fFade -= 0.05f;
		
		yield return new WaitForSeconds(0.15f);
		
		// About 20 steps of 0.15 s, roughly 3 s of fading.
		if(m_fFade > 0f){
			StartCoroutine("FadeOut"); // start fading over time!
		}
		else {
			Destroy(gameObject);
		}
	}
}
