using UnityEngine;

/// <summary>
/// Loads the MainMenu scene 3 seconds after this object starts.
/// </summary>
public class FunKeyTimer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke("ToMainMenu", 3.0f);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void ToMainMenu()
	{
		Application.LoadLevel("MainMenu");
	}
}
