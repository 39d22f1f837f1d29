using UnityEngine;

public class MainMenuInputEventHandler : MonoBehaviour 
{
	public MenuSceneController m_scScene;
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
	
	/// <summary>
	/// A press scales the button up to 1.1. Only a release puts the scale back and runs the action.
	/// Buttons are matched by GameObject name, and any other name is ignored.
	/// </summary>
	public void SetData(GameObject w, float x, float y, float z, bool bButtonPressed)
	{
		if (bButtonPressed)
		{
			if (w.name == "Play")
			{
				w.gameObject.transform.localScale = new Vector3(1.1f, 1.1f,1f);
			}
			else if (w.name == "Equip")
			{
				w.gameObject.transform.localScale = new Vector3(1.1f, 1.1f,1f);
			}
			else if (w.name == "MoreGames")
			{
				w.gameObject.transform.localScale = new Vector3(1.1f, 1.1f,1f);
			}
			else if (w.name == "FreeGames")
			{
				w.gameObject.transform.localScale = new Vector3(1.1f, 1.1f,1f);
			}
		}
		else
		{
			if (w.name == "Play")
			{
				w.gameObject.transform.localScale = new Vector3(1f, 1f,1f);
				m_scScene.PlayScene();
			}
			else if (w.name == "Equip")
			{
				w.gameObject.transform.localScale = new Vector3(1f, 1f,1f);
				m_scScene.EquipPanel();
			}
			else if (w.name == "MoreGames")
			{
				w.gameObject.transform.localScale = new Vector3(1f, 1f,1f);
				m_scScene.MoreGames();
			}
			else if (w.name == "FreeGames")
			{
				w.gameObject.transform.localScale = new Vector3(1f, 1f,1f);
				m_scScene.FreeGames();
			}
		}
	}
}
