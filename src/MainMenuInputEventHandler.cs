/*
 * Turns menu button presses into scale feedback and actions. While pressed, a named button grows
 * to 1.1. On release it returns to 1 and the matching MenuSceneController action runs.
 */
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
	/// Only the four named buttons react. The hit coordinates go unused and other objects are
	/// ignored.
	/// </summary>
	public void SetData(GameObject goHit, float x, float y, float z, bool bButtonPressed)
	{
		if (bButtonPressed)
		{
			if (goHit.name == "Play")
			{
				goHit.transform.localScale = new Vector3(1.1f, 1.1f,1f);
			}
			else if (goHit.name == "Equip")
			{
				goHit.transform.localScale = new Vector3(1.1f, 1.1f,1f);
			}
			else if (goHit.name == "MoreGames")
			{
				goHit.transform.localScale = new Vector3(1.1f, 1.1f,1f);
			}
			else if (goHit.name == "FreeGames")
			{
				goHit.transform.localScale = new Vector3(1.1f, 1.1f,1f);
			}
		}
		else
		{
			if (goHit.name == "Play")
			{
				goHit.transform.localScale = new Vector3(1f, 1f,1f);
				m_scScene.PlayScene();
			}
			else if (goHit.name == "Equip")
			{
				goHit.transform.localScale = new Vector3(1f, 1f,1f);
				m_scScene.EquipPanel();
			}
			else if (goHit.name == "MoreGames")
			{
				goHit.transform.localScale = new Vector3(1f, 1f,1f);
				m_scScene.MoreGames();
			}
			else if (goHit.name == "FreeGames")
			{
				goHit.transform.localScale = new Vector3(1f, 1f,1f);
				m_scScene.FreeGames();
			}
		}
	}
}
