using UnityEngine;
using System.Collections;

/// <summary>
/// Scrolls this text up by 6.3 units, then fades it with its skip button and background and removes
/// the whole parent object.
/// </summary>
public class ScrollingText : MonoBehaviour {

	public GameObject m_goAClick;

	private tk2dSprite sprite;
	private tk2dSprite spriteBG;
	private tk2dSprite spriteBtn;
	
	private float m_fFade = 1.0f;

	private bool m_bStartScroll;

	private Vector3 m_vFinalPosition;

	
	// Use this for initialization
	void Start () {
		sprite = gameObject.GetComponent<tk2dSprite>();
		
		m_vFinalPosition = new Vector3(transform.position.x, transform.position.y + 6.3f, transform.position.z);
		
		Invoke("StartScroll", 1.0f);
	}
	
	// Update is called once per frame
	void Update () {
		if(m_bStartScroll){
			float dist = Vector3.Distance(transform.position, m_vFinalPosition);
			
			// The lerp fraction is scaled by the remaining distance, so the step is close to a
			// fixed 0.14 units per second and not an ease-out.
			gameObject.transform.position = Vector3.Lerp(transform.position, m_vFinalPosition, ((Time.deltaTime/dist))*0.14f);
			
			// Vector3 equality, within a tiny tolerance; the scroll ends and the fade begins once
			// the lerp lands on the target.
			if(transform.position == m_vFinalPosition){
				m_bStartScroll = false;
					
				DestroyText();
			}
		}
	}
	
	void StartScroll(){
		m_bStartScroll = true;
	}
	
	public void DestroyText(){
		Instantiate(m_goAClick);
		
		spriteBtn = GameObject.Find("Skip").GetComponent<tk2dSprite>();
		spriteBG = GameObject.Find("TextBG").GetComponent<tk2dSprite>();
		
		StartCoroutine("FadeOut");
	}
	
	IEnumerator FadeOut(){
		// fade from opaque to transparent
		sprite.color = new Color(1,1,1, m_fFade);
		spriteBtn.color = new Color(1,1,1, m_fFade);
		
		// The background stays opaque until alpha falls to 0.4, so it fades later than the text.
		if(m_fFade <= 0.4){
			spriteBG.color = new Color(1,1,1, m_fFade);
		}
		
		m_fFade -= 0.05f;
		
		yield return new WaitForSeconds(0.04f);
		
		// Each pass drops alpha by 0.05 every 0.04 s, so about 18 passes (roughly 0.7 s) before
		// the parent is destroyed.
		if(m_fFade > 0.1f){
			StartCoroutine("FadeOut"); // start fading over time!
		}
		else {
			Destroy(transform.parent.gameObject);
		}
	}
}
