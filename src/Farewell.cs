/*
 * Three seconds after start, lowers the white sprite's alpha from 1 by 0.05 every 0.03 s and
 * destroys the object once the value reaches 0.1 or less.
 */
using UnityEngine;
using System.Collections;

public class Farewell : MonoBehaviour {

	tk2dSprite sprite;
	float m_fFade = 1f;

	void Start () {
		sprite = gameObject.GetComponent<tk2dSprite>();

		Invoke("Fade", 3f);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void Fade()
	{
		StartCoroutine("FadeOut");
	}

	IEnumerator FadeOut()
	{
		sprite.color = new Color(1, 1, 1, m_fFade);
		m_fFade -= 0.05f;

		yield return new WaitForSeconds(.03f);

		if(m_fFade > 0.1f)
			StartCoroutine("FadeOut");
		else
			Destroy(gameObject);
	}
}
