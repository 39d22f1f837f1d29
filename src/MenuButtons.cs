using UnityEngine;
using System.Collections;

/// <summary>
/// Starts fully see-through. After 1 s the alpha rises by 0.1 every 0.1 s, which takes about one
/// second.
/// </summary>
public class MenuButtons : MonoBehaviour 
{
	private tk2dSprite sprite;
	private float m_fFade = 0.1f;
	
	void Start () 
	{
		sprite = gameObject.GetComponent<tk2dSprite>();
		sprite.color = new Color(1f,1f,1f,0f);
		Invoke("StartFade", 1f);	
	}
	
	void Update () 
	{

	}
	
	void StartFade ()
	{
		StartCoroutine("FadeIn");
	}
	
	IEnumerator FadeIn() 
	{      
		sprite.color = new Color(1f,1f,1f,m_fFade);
		m_fFade = m_fFade + 0.1f;
		yield return new WaitForSeconds(0.1f);
	
		if (sprite.color.a < 1f)
		{
			// Each step starts a new coroutine instead of looping. It stops once the alpha set
			// has reached 1.
			StartCoroutine("FadeIn");
		}
	}
}
