/*
 * Starting this controller instantiates m_goAClick and slows game time to 0.0001; each exit or use
 * restores time to 1 and destroys the parent of the pressed button.
 */
using UnityEngine;

public class KeyPanelSceneController : MonoBehaviour {

	public GameObject m_goAClick;

	// Use this for initialization
	void Start () 
	{
		Instantiate(m_goAClick);
		Time.timeScale = 0.0001f;
	}
	
	void Update () 
	{
	}

	public void ExitPanel(GameObject obj)
	{
		Click();
		Time.timeScale = 1f;
		Destroy(obj.transform.parent.gameObject);
	}

	public void UseKey(GameObject obj)
	{
		Instantiate(m_goAClick);
		Time.timeScale = 1f;
		GameObject.Find("Player").GetComponent<Player>().OpenClosedDoor();
		Destroy(obj.transform.parent.gameObject);
	}

	public void UseLockPick(GameObject obj)
	{
		Instantiate(m_goAClick);
		Time.timeScale = 1f;
		GameObject.Find("Player").GetComponent<Player>().OpenWithLockPick(false);
		Destroy(obj.transform.parent.gameObject);
	}

	/// <summary>
	/// Instantiates m_goAClick only when the SFX preference is "On"; UseKey and UseLockPick
	/// instantiate it unconditionally.
	/// </summary>
	void Click()
	{
		if(PlayerPrefs.GetString("SFX") == "On")
			Instantiate(m_goAClick);
	}
}
