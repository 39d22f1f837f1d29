/*
 * Turns each hit reported by the input manager into game actions, dispatching on the name of the
 * object hit. A press on the joystick waits for the finger to move, then steers the player's four
 * move flags from the hit point's offset to the knob's rest position and drags the knob along.
 * Most buttons grow to 1.1 scale while held and act on release; a release on the joystick, or a
 * press on its safe zone mid-drag, resets it.
 */
using UnityEngine;

public class InputEventHandler : MonoBehaviour {

	public Player m_csplayer;
	/// <summary>
	/// Joystick knob; its BoxCollider is switched between 0.26 by 0.26 at rest and 1 by 2 while
	/// dragging.
	/// </summary>
	public GameObject m_goJoystick;

	/// <summary>
	/// Rest position read once in Start: the centre of the 0.05 dead zone and the 0.18 drag limit,
	/// and the reset target.
	/// </summary>
	private Vector3 m_vJoyPos;
	/// <summary>
	/// First press point on the knob; the all-zero vector means none is recorded yet.
	/// </summary>
	private Vector3 m_vStartPos;
	private bool m_bJoyCollider = false;
	/// <summary>
	/// While true, presses on the knob only watch for movement and do not steer.
	/// </summary>
	private bool m_bFirstTouch = true;

	void Start () 
	{
		m_vJoyPos = m_goJoystick.transform.position;
		m_vStartPos = new Vector3(0.0f, 0.0f, 0.0f);
	}
	
	void Update () 
	{
	}

	/// <summary>
	/// bButtonPressed false means a release, and x, y, z may then be zero. Each name's press and
	/// release branches below form a pair.
	/// </summary>
	public void SetData(GameObject goHit, float x, float y, float z, bool bButtonPressed)
	{
		if(bButtonPressed)
		{
			if(goHit.name == "Joy")
			{
				if(m_bFirstTouch)
				{
					if(m_vStartPos.x == 0.0f && m_vStartPos.y == 0.0f && m_vStartPos.z == 0.0f)
					{
						m_vStartPos = new Vector3(x, y, z);
					}

					// Only x and y are compared. Example: a first press at (0.40, -0.60) is
					// recorded; a next call at (0.42, -0.60) differs in x, so the recorded point
					// is cleared and steering starts on the call after.
					if(m_vStartPos.x != x || m_vStartPos.y != y)
					{
						m_bFirstTouch = false;
						m_vStartPos = new Vector3(0.0f, 0.0f, 0.0f);
					}
				}
				else
				{
					m_csplayer.Walk();
					// Dead zone of 0.05 each side of the rest x. Example with rest x 0: x 0.06
					// sets right, x -0.06 sets left, x 0.03 clears both.
					if(x > m_vJoyPos.x + .05f)
					{
						// The flags change, and Walk is called again, only when the direction
						// flips.
						if(!m_csplayer.m_bMoveR)
						{
							m_csplayer.m_bMoveL = false;
							m_csplayer.m_bMoveR = true;
							m_csplayer.Walk();
						}
					}
					else if(x < m_vJoyPos.x - .05f)
					{
						if(!m_csplayer.m_bMoveL)
						{
							m_csplayer.m_bMoveR = false;
							m_csplayer.m_bMoveL = true;
							m_csplayer.Walk();
						}
					}
					else
					{
						m_csplayer.m_bMoveR = false;
						m_csplayer.m_bMoveL = false;
						m_csplayer.Walk();
					}

					// The vertical axis works the same way, up above the dead zone and down below
					// it.
					if(y > m_vJoyPos.y + .05f)
					{
						if(!m_csplayer.m_bMoveU)
						{
							m_csplayer.m_bMoveD = false;
							m_csplayer.m_bMoveU = true;
							m_csplayer.Walk();
						}
					}
					else if(y < m_vJoyPos.y - .05f)
					{
						if(!m_csplayer.m_bMoveD)
						{
							m_csplayer.m_bMoveU = false;
							m_csplayer.m_bMoveD = true;
							m_csplayer.Walk();
						}
					}
					else
					{
						m_csplayer.m_bMoveU = false;
						m_csplayer.m_bMoveD = false;
						m_csplayer.Walk();
					}

	
			
					// The knob follows each axis only while that coordinate is within 0.18 of
					// rest; beyond it, it keeps its last in-range value. Example with rest x 0: x
					// 0.10 moves it, x 0.25 leaves it.
					if(x < m_vJoyPos.x + .18f && x > m_vJoyPos.x - .18f)
					{
						m_goJoystick.transform.position = new Vector3(x, m_goJoystick.transform.position.y, m_goJoystick.transform.position.z);
					}

					if(y < m_vJoyPos.y + .18f && y > m_vJoyPos.y - .18f)
					{
						m_goJoystick.transform.position = new Vector3(m_goJoystick.transform.position.x, y, m_goJoystick.transform.position.z);
					}
					
					// Once per drag the collider grows to 1 by 2, so raycasts from the moving
					// finger keep landing on Joy after it leaves the small knob.
					if(!m_bJoyCollider)
					{
						m_bJoyCollider = true;
						BoxCollider boxCollid = m_goJoystick.gameObject.GetComponent("BoxCollider") as BoxCollider;
						boxCollid.size = new Vector3(1f, 2f, 0.0f);
					}
				}
			}
			else if(goHit.name == "JoySafeZone")
			{
				// Acts only mid-drag: clears all four flags, puts the knob back, shrinks the
				// collider and re-arms the first-touch wait.
				if(m_bJoyCollider)
				{
					m_goJoystick.transform.position = m_vJoyPos;
					m_csplayer.m_bMoveR = false;
					m_csplayer.m_bMoveL = false;
					m_csplayer.m_bMoveU = false;
					m_csplayer.m_bMoveD = false;
					m_csplayer.Walk();
					m_bJoyCollider = false;
					BoxCollider boxCollid = m_goJoystick.gameObject.GetComponent("BoxCollider") as BoxCollider;
					boxCollid.size = new Vector3(0.26f, 0.26f, 0.0f);
					m_bFirstTouch = true;
				}
			}
			else if(goHit.name == "Shoot") 
			{
				// The pressed sprite depends on GetKnife; Shoot(false) is sent on each pressed
				// call only while getRifleOrKnife is true, whereas the release always sends
				// Shoot(true).
				if(m_csplayer.GetKnife())
					goHit.GetComponent<tk2dSprite>().SetSprite("ControllerButtonAttack_Down");
				else 
					goHit.GetComponent<tk2dSprite>().SetSprite("ControllerButtonFire_Down");
				if(m_csplayer.getRifleOrKnife())
					m_csplayer.Shoot(false);
			}
			else if(goHit.name == "Reload") 
			{
				goHit.GetComponent<tk2dSprite>().SetSprite("ControllerButtonReload_Down");
				goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
			}
			else if(goHit.name == "Pistol") 
			{
				// This and the following buttons only scale up here; their actions run on release.
				goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
			}
			else if(goHit.name == "Rifle") 
			{
				goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
			}
			else if(goHit.name == "Shotgun") 
			{
				goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
			}
			else if(goHit.name == "Knife") 
			{
				goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
			}
			else if(goHit.name == "Rest") 
			{
				goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
			}
			else if(goHit.name == "Pack") 
			{
				goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
			}
			else if(goHit.name == "MedKit")
			{
                goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
            }
			else if(goHit.name == "Bomb")
			{
                goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
            }
			else if(goHit.name == "Repair")
			{
				goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
			}
			else if(goHit.name == "UseKey")
			{
				goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
			}
			else if(goHit.name == "UseLockPick")
			{
                goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
            }
			else if(goHit.name == "ExitKeyPanel")
			{
                goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
            }
			else if(goHit.name == "SafeSpriteLockPick")
			{
				// Acts on press: BeginMoving is called on every pressed call, and EndMoving on the
				// matching release.
				GameObject.Find("LockPickController").GetComponent<LockSceneController>().BeginMoving();
			}
			else if(goHit.name == "ExitLockPanel")
			{
                goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
            }
			else if(goHit.name == "CloseDialog")
			{
				goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
			}
			else if(goHit.name == "YesContinue")
			{
				goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
			}
			else if(goHit.name == "NoContinue")
			{
				goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
			}
			else if(goHit.name == "Skip")
			{
				goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
			}
		}
		else
		{
			// Release over Joy: the full reset, including the recorded start point.
			if(goHit.name == "Joy")
			{
				m_goJoystick.transform.position = m_vJoyPos;
				m_csplayer.m_bMoveR = false;
				m_csplayer.m_bMoveL = false;
				m_csplayer.m_bMoveU = false;
				m_csplayer.m_bMoveD = false;
				m_csplayer.Walk();
				m_bJoyCollider = false;
				BoxCollider boxCollid = m_goJoystick.gameObject.GetComponent("BoxCollider") as BoxCollider;
				boxCollid.size = new Vector3(0.26f, 0.26f, 0.0f);
				m_bFirstTouch = true;
				m_vStartPos = new Vector3(0.0f, 0.0f, 0.0f);
			}
			else if(goHit.name == "Shoot") 
			{
				if(m_csplayer.GetKnife())
					goHit.GetComponent<tk2dSprite>().SetSprite("ControllerButtonAttack_Up");
				else 
					goHit.GetComponent<tk2dSprite>().SetSprite("ControllerButtonFire_Up");
				
				// Sent on every release over Shoot, whatever getRifleOrKnife returns.
				m_csplayer.Shoot(true);
			}
			else if(goHit.name == "Pistol") 
			{
				goHit.transform.localScale = new Vector3(1f, 1f, 1f);
				// The Pistol button selects the weapon named Base.
				m_csplayer.WeaponChanger("Base");
			}
			else if(goHit.name == "Rifle") 
			{
				goHit.transform.localScale = new Vector3(1f, 1f, 1f);
				m_csplayer.WeaponChanger("Rifle");
			}
			else if(goHit.name == "Shotgun") 
			{
				goHit.transform.localScale = new Vector3(1f, 1f, 1f);
				m_csplayer.WeaponChanger("Shotgun");
			}
			else if(goHit.name == "Knife") 
			{
				goHit.transform.localScale = new Vector3(1f, 1f, 1f);
				m_csplayer.WeaponChanger("Knife");
			}
			else if(goHit.name == "Reload") 
			{
				goHit.transform.localScale = new Vector3(1f, 1f, 1f);
				goHit.GetComponent<tk2dSprite>().SetSprite("ControllerButtonReload_Up");
				m_csplayer.CallReload();
			}
			else if(goHit.name == "Rest") 
			{
				goHit.transform.localScale = new Vector3(1f, 1f, 1f);
				m_csplayer.StartCamp();
			}
			else if(goHit.name == "Pack") 
			{
				goHit.transform.localScale = new Vector3(1f, 1f, 1f);
				// Controllers are looked up by object name on each release, so they must exist
				// under exactly these names, or GameObject.Find returns null and the call throws.
				GameObject.Find("SceneController").GetComponent<SceneController>().Pack();
			}
            else if (goHit.name == "MedKit")
            {
				goHit.transform.localScale = new Vector3(1f, 1f, 1f);
                m_csplayer.UseMediKit();
            }
            else if (goHit.name == "Bomb")
            {
                goHit.transform.localScale = new Vector3(1f, 1f, 1f);
                m_csplayer.PlantBomb();
            }
            else if (goHit.name == "Repair")
            {
                goHit.transform.localScale = new Vector3(1f, 1f, 1f);
                m_csplayer.RepairCurrent();
            }
			else if(goHit.name == "UseKey")
			{
				goHit.transform.localScale = new Vector3(1f, 1f, 1f);
				GameObject.Find("KeyPanelSceneController").GetComponent<KeyPanelSceneController>().UseKey(goHit);
			}
			else if(goHit.name == "UseLockPick")
			{
				goHit.transform.localScale = new Vector3(1f, 1f, 1f);
				GameObject.Find("KeyPanelSceneController").GetComponent<KeyPanelSceneController>().UseLockPick(goHit);
			}
			else if(goHit.name == "ExitKeyPanel")
			{
				goHit.transform.localScale = new Vector3(1f, 1f, 1f);
				GameObject.Find("KeyPanelSceneController").GetComponent<KeyPanelSceneController>().ExitPanel(goHit);
			}
			else if(goHit.name == "SafeSpriteLockPick")
			{
				GameObject.Find("LockPickController").GetComponent<LockSceneController>().EndMoving();
			}
			else if(goHit.name == "ExitLockPanel")
			{
				goHit.transform.localScale = new Vector3(1f, 1f, 1f);
				GameObject.Find("LockPickController").GetComponent<LockSceneController>().Exit(goHit);
			}
			else if(goHit.name == "CloseDialog")
			{
				goHit.transform.localScale = new Vector3(1f, 1f, 1f);
				GameObject.Find("NPCDialog(Clone)").GetComponent<NPCDialog>().Ok();
			}
			else if(goHit.name == "YesContinue")
			{
				goHit.transform.localScale = new Vector3(1f, 1f, 1f);
				GameObject.Find("ContinueSceneController").GetComponent<ContinueSceneController>().YesContinue();
			}
			else if(goHit.name == "NoContinue")
			{
				goHit.transform.localScale = new Vector3(1f, 1f, 1f);
				GameObject.Find("ContinueSceneController").GetComponent<ContinueSceneController>().NoContinue();
			}
			else if(goHit.name == "Skip")
			{
				goHit.transform.localScale = new Vector3(1f, 1f, 1f);
				GameObject.Find("ScrollingText").GetComponent<ScrollingText>().DestroyText();
			}
		}
	}
}
