using UnityEngine;
using System.Collections;

public class Shell : MonoBehaviour {
	
	private tk2dSprite sprite;

	private float m_fFade = 1.0f;
	
	private float m_fRotateVal;
	
	// Use this for initialization
	void Start () {
		sprite = gameObject.GetComponent<tk2dSprite>();
		
		StartCoroutine("FadeOut");
		
		// The int overload gives 2 to 5 degrees per frame, so the spin rate depends on frame rate.
		m_fRotateVal = Random.Range(2, 6);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0, 0, m_fRotateVal);
	}
	
	IEnumerator FadeOut(){
		// fade from opaque to transparent
		sprite.color = new Color(1,1,1, m_fFade);
		
		m_fFade -= 0.05f;
		
		yield return new WaitForSeconds(0.03f);
		
		// Alpha drops 0.05 every 0.03 s, so the shell lasts about half a second.
		if(m_fFade > 0.1f){
			StartCoroutine("FadeOut"); // start fading over time!
		}
		else {
			Destroy(gameObject);
		}
	}
}
