/*
 * Waits 2 s when wait is set, else 0.4 s, then fades this object's sprite from black to clear in
 * steps of 0.04, each step a fresh coroutine, and destroys the object once clear.
 */
using UnityEngine;
using System.Collections;

public class FaderOut : MonoBehaviour {

	tk2dSprite sprite;
	float   m_fFadeOutTime = 0f;
	public bool wait = false;
	
	// Use this for initialization
	void Start () {
		sprite = gameObject.GetComponent<tk2dSprite>();

		if(wait)
			Invoke("CallFadeOut", 2.0f);
		else
			Invoke("CallFadeOut", 0.4f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void CallFadeOut()
	{
		StartCoroutine("FadeOut");
	}
	
	IEnumerator FadeOut()
	{
		yield return new WaitForSeconds(.00005f);
		sprite.color  = Color.Lerp(Color.black, Color.clear, m_fFadeOutTime);
		
		m_fFadeOutTime += 0.04f;
		if(sprite.color != Color.clear)
			StartCoroutine("FadeOut");
		else 
			Destroy(gameObject);
	}
}
