using UnityEngine;
using System.Collections;

/// <summary>
/// Fades its tk2d sprite from clear to black on start, and can later fade it back out and destroy
/// itself.
/// </summary>
public class Fader : MonoBehaviour {

	tk2dSprite sprite;
	float   m_fFadeInBackgroundTime = 0f;
	float   m_fFadeOutTime = 0f;

	void Start () {
		sprite = gameObject.GetComponent<tk2dSprite>();
		sprite.color = Color.clear;
		CallFadeIn();
	}

	public void CallFadeIn()
	{
		StartCoroutine("FadeIn");
	}

	public void CallFadeOut()
	{
		StartCoroutine("FadeOut");
	}
	
	IEnumerator FadeIn()
	{

		yield return new WaitForSeconds(.0000005f);
		sprite.color  = Color.Lerp(Color.clear, Color.black, m_fFadeInBackgroundTime);
		
		// Each step adds 0.03 and waits at least one frame. The factor is clamped at 1, so the
		// steps go on until the color lands on black, about 35 of them.
		m_fFadeInBackgroundTime += 0.03f;
		if(sprite.color != Color.black)
			StartCoroutine("FadeIn");

	}
	
	IEnumerator FadeOut()
	{
		yield return new WaitForSeconds(.00005f);
		sprite.color  = Color.Lerp(Color.black, Color.clear, m_fFadeOutTime);
		
		m_fFadeOutTime += 0.04f;
		// Relies on the lerp landing exactly on clear; the factor is clamped at 1, so once the sum
		// passes 1 the color equals clear and the object is destroyed.
		if(sprite.color != Color.clear)
			StartCoroutine("FadeOut");
		else 
			Destroy(gameObject);
	}
}
