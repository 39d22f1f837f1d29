/*
 * Fades the title sprite in from fully transparent and then pulses it between full and 30% opacity
 * for as long as the object lives. FadeIn and FadeOut restart each other by name every 0.03
 * seconds and share the alpha value in m_fFade.
 */
using UnityEngine;
using System.Collections;

public class MenuTitle : MonoBehaviour {

	private tk2dSprite sprite;
	private float m_fFade = 0.05f;

	private void Start () {

		sprite = this.gameObject.GetComponent<tk2dSprite>();
		sprite.color = new Color(1.0f,1.0f,1.0f,0.0f);

		StartCoroutine("FadeIn");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private IEnumerator FadeIn(){

		sprite.color = new Color(1.0f,1.0f,1.0f,m_fFade);
		m_fFade += 0.05f;
		
		yield return new WaitForSeconds(0.03f);

		// Alpha starts at 0.05 and rises by 0.05 each step, so the fade-in takes about twenty
		// steps, roughly 0.6 seconds, before FadeOut takes over.
		if(m_fFade < 1.0f){
			StartCoroutine("FadeIn");
		}
		else{
			StartCoroutine("FadeOut");
		}
	}

	private IEnumerator FadeOut(){
		
		sprite.color = new Color(1.0f,1.0f,1.0f,m_fFade);
		m_fFade -= 0.05f;
		
		yield return new WaitForSeconds(0.03f);
		
		if(m_fFade > 0.3f){
			StartCoroutine("FadeOut");
		}
		else{
			// Alpha is pinned to exactly 0.3 so that float drift from the repeated subtractions
			// never changes the floor of the pulse.
			sprite.color = new Color(1.0f,1.0f,1.0f,0.3f);
			m_fFade = 0.3f;
			StartCoroutine("FadeIn");
		}
	}
}
