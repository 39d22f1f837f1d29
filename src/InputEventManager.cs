/*
 * Polls input each frame and routes it. On handheld devices each touch is raycast through the UI
 * camera and sent to the handler as a press, or as a release once it ends; elsewhere the held left
 * mouse button is raycast through the main and the UI camera, and on the frame it comes up the
 * last UI hit gets a release. Axes and keys then drive the player directly, with latch fields
 * making each held action axis fire once per press.
 */
using UnityEngine;

public class InputEventManager : MonoBehaviour 
{
	public InputEventHandler IEH;
	public Camera UI_Camera;
	/// <summary>
	/// Whether a touch or the mouse was down on the last pass; on desktop its drop to false marks
	/// the release frame.
	/// </summary>
	private bool m_bMouseButtonPressed = false;
	/// <summary>
	/// Last main-camera hit; it receives presses only, never a release.
	/// </summary>
	private GameObject m_goHit;
	/// <summary>
	/// Last UI-camera hit, the target of the release fallback; nulled afterwards so only one
	/// release is sent.
	/// </summary>
	private GameObject m_goHitUI;
	/// <summary>
	/// One latch per action axis: set when the axis first reads non-zero, cleared when it reads
	/// zero, so the action fires once per press.
	/// </summary>
	private bool m_bReload = false;
	private bool m_bPause = false;
	private bool m_bNextWpn = false;
	private bool m_bBomb = false;
	private bool m_bMedkit = false;
	private bool m_bRepair = false;
	private bool m_bCamp = false;

	//Playstation input handling
	private float bomb = 0.0f;
	private float medkit = 0.0f;
	private float repair = 0.0f;
	private float camp = 0.0f;
	private float reload = 0.0f;
	private float pause = 0.0f;
	private float horiz = 0.0f;
	private float vert = 0.0f;
	private float nextWpn = 0.0f;
	/// <summary>
	/// Set while the axis is non-zero, so the stop (both flags cleared, then Walk) is sent once
	/// when it returns to zero.
	/// </summary>
	private bool stopHoriz = false;
	private bool stopVert = false;
	
	void Start () 
	{

	}
	
	void Update () 
	{
		if(SystemInfo.deviceType == DeviceType.Handheld)
		{
			int count = Input.touchCount;
            for (int i = 0; i < count; i++)
            {
                Touch touch = Input.GetTouch(i);
                // Began, Moved and Stationary all count as presses, so the handler is called every
                // frame a finger is down.
                if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                {
                    m_bMouseButtonPressed = true;
                    RaycastHit hit = new RaycastHit();
                    Ray ray = UI_Camera.ScreenPointToRay(touch.position);
                    if( Physics.Raycast(ray, out hit) )
                    {
                        float x = hit.point.x;
                        float y = hit.point.y;
                        float z = hit.point.z;
                        m_goHitUI = hit.collider.gameObject;
                        IEH.SetData(m_goHitUI, x, y, z, m_bMouseButtonPressed);
                    }

                }
				// A lifted or canceled touch releases the collider under it, or else the object it
				// last pressed, so the joystick always springs back.
				if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					RaycastHit hit = new RaycastHit();
					Ray ray = UI_Camera.ScreenPointToRay(touch.position);
					if( Physics.Raycast(ray, out hit) )
					{
						m_bMouseButtonPressed = false;
						float x = hit.point.x;
						float y = hit.point.y;
						float z = hit.point.z;
						m_goHitUI = hit.collider.gameObject;
						IEH.SetData(m_goHitUI, x, y, z, m_bMouseButtonPressed);
					}
					else if(m_goHitUI != null)
					{
						m_bMouseButtonPressed = false;
						IEH.SetData(m_goHitUI, 0f, 0f, 0f, m_bMouseButtonPressed);
					}
					// m_goHitUI is shared by all touches, so with several fingers the fallback
					// releases whichever object the latest raycast hit.
					m_goHitUI = null;
				}
            }
		}
		else
        if(Input.GetMouseButton(0))
        { 
			m_bMouseButtonPressed = true;
			if(m_bMouseButtonPressed == true)
			{
				RaycastHit hit = new RaycastHit();
				// Both rays are cast and forwarded on every held frame, so a collider hit by both
				// gets two presses.
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				if( Physics.Raycast(ray, out hit) )
				{
					float x = hit.point.x;
					float y = hit.point.y;
					float z = hit.point.z;
					m_goHit = hit.collider.gameObject;
					IEH.SetData(m_goHit, x, y, z, m_bMouseButtonPressed);
				}
				
				RaycastHit hit2 = new RaycastHit();
				Ray ray2 = UI_Camera.ScreenPointToRay(Input.mousePosition);
				if( Physics.Raycast(ray2, out hit2) )
				{
					float x = hit2.point.x;
					float y = hit2.point.y;
					float z = hit2.point.z;
					m_goHitUI = hit2.collider.gameObject;
					IEH.SetData(m_goHitUI, x, y, z, m_bMouseButtonPressed);
				}
			}
		}
		else if(m_bMouseButtonPressed)
		{
			m_bMouseButtonPressed = false;
			if(m_goHitUI != null)
				IEH.SetData(m_goHitUI, 0f, 0f, 0f, m_bMouseButtonPressed);
			m_goHitUI = null;
		}

		//Playstation input
		horiz = Input.GetAxis("Horizontal");
		if(horiz > 0)
		{
			stopHoriz = true;
			GameObject.Find("Player").GetComponent<Player>().m_bMoveL = false;
			GameObject.Find("Player").GetComponent<Player>().m_bMoveR = true;
			GameObject.Find("Player").GetComponent<Player>().Walk();
		}
		else if(horiz < 0)
		{
			stopHoriz = true;
			GameObject.Find("Player").GetComponent<Player>().m_bMoveR = false;
			GameObject.Find("Player").GetComponent<Player>().m_bMoveL = true;
			GameObject.Find("Player").GetComponent<Player>().Walk();
		}
		else if(stopHoriz)
		{
			stopHoriz = false;
			GameObject.Find("Player").GetComponent<Player>().m_bMoveL = false;
			GameObject.Find("Player").GetComponent<Player>().m_bMoveR = false;
			GameObject.Find("Player").GetComponent<Player>().Walk();
		}

		vert = Input.GetAxis("Vertical");
		if(vert > 0)
		{
			stopVert = true;
			GameObject.Find("Player").GetComponent<Player>().m_bMoveD = false;
			GameObject.Find("Player").GetComponent<Player>().m_bMoveU = true;
			GameObject.Find("Player").GetComponent<Player>().Walk();
		}
		else if(vert < 0)
		{
			stopVert = true;
			GameObject.Find("Player").GetComponent<Player>().m_bMoveU = false;
			GameObject.Find("Player").GetComponent<Player>().m_bMoveD = true;
			GameObject.Find("Player").GetComponent<Player>().Walk();
		}
		else if(stopVert)
		{
			stopVert = false;
			GameObject.Find("Player").GetComponent<Player>().m_bMoveU = false;
			GameObject.Find("Player").GetComponent<Player>().m_bMoveD = false;
			GameObject.Find("Player").GetComponent<Player>().Walk();
		}

		// Keys set or clear only their own flag, unlike the axes; when both keys of a pair change
		// in one frame, only the first branch runs.
		if(Input.GetKeyDown("left") || Input.GetKeyDown("a"))
		{
			GameObject.Find("Player").GetComponent<Player>().m_bMoveL = true;
			GameObject.Find("Player").GetComponent<Player>().Walk();
		}
		else if(Input.GetKeyDown("right") || Input.GetKeyDown("d"))
		{
			GameObject.Find("Player").GetComponent<Player>().m_bMoveR = true;
			GameObject.Find("Player").GetComponent<Player>().Walk();
		}
		
		if(Input.GetKeyUp("left") || Input.GetKeyUp("a"))
		{
			GameObject.Find("Player").GetComponent<Player>().m_bMoveL = false;
			GameObject.Find("Player").GetComponent<Player>().Walk();
		}
		else if(Input.GetKeyUp("right") || Input.GetKeyUp("d"))
		{
			GameObject.Find("Player").GetComponent<Player>().m_bMoveR = false;
			GameObject.Find("Player").GetComponent<Player>().Walk();
		}
		
		if(Input.GetKeyUp("up") || Input.GetKeyUp("w"))
		{
			GameObject.Find("Player").GetComponent<Player>().m_bMoveU = false;
			GameObject.Find("Player").GetComponent<Player>().Walk();
		}
		else if(Input.GetKeyUp("down") || Input.GetKeyUp("s"))
		{
			GameObject.Find("Player").GetComponent<Player>().m_bMoveD = false;
			GameObject.Find("Player").GetComponent<Player>().Walk();
		}
		
		if(Input.GetKeyDown("up") || Input.GetKeyDown("w"))
		{
			GameObject.Find("Player").GetComponent<Player>().m_bMoveU = true;
			GameObject.Find("Player").GetComponent<Player>().Walk();
		}
		else if(Input.GetKeyDown("down") || Input.GetKeyDown("s"))
		{
			GameObject.Find("Player").GetComponent<Player>().m_bMoveD = true;
			GameObject.Find("Player").GetComponent<Player>().Walk();
		}
		
		// Not latched: Shoot(true) is sent every frame the Shoot axis stays positive, but only on
		// the frame space goes down.
		if(Input.GetKeyDown("space") || Input.GetAxis("Shoot") > 0) 
		{
			GameObject.Find("Player").GetComponent<Player>().Shoot(true);
		}

		// Latch example: Reload reads 1 for three frames, then 0; CallReload runs on the first
		// frame only, and the zero frame re-arms it. Each axis name must exist in the Input
		// Manager, or GetAxis throws.
		reload = Input.GetAxis("Reload");
		if(reload != 0 && !m_bReload)
		{
			m_bReload = true;
			GameObject.Find("Player").GetComponent<Player>().CallReload();
		}
		else if(reload == 0)
			m_bReload = false;

		pause = Input.GetAxis("Pause");
		if(pause != 0 && !m_bPause)
		{
			m_bPause = true;
			// Runs the same SceneController.Pack as the Pack button in the handler.
			GameObject.Find("SceneController").GetComponent<SceneController>().Pack();
		}
		else if(pause == 0)
			m_bPause = false;

		nextWpn = Input.GetAxis("NextWpn");
		if( nextWpn != 0 && !m_bNextWpn)
		{
			m_bNextWpn = true;
			GameObject.Find("Player").GetComponent<Player>().NextWpn();
		}
		else if(nextWpn == 0)
			m_bNextWpn = false;

		bomb = Input.GetAxis("Bomb");
		if(bomb != 0 && !m_bBomb)
		{
			m_bBomb = true;
            GameObject.Find("Player").GetComponent<Player>().PlantBomb();
		}
		else if(bomb == 0)
			m_bBomb = false;		

		camp = Input.GetAxis("Camp");
		if(camp != 0 && !m_bCamp)
		{
			// With no camps left the latch stays clear, so the count is checked again on each
			// frame the axis is held.
			if(PlayerPrefs.GetInt("Camps") > 0)
			{
				m_bCamp = true;
				GameObject.Find("Player").GetComponent<Player>().StartCamp();
			}
		}
		else if(camp == 0)
			m_bCamp = false;

		medkit = Input.GetAxis("Medkit");
		if(medkit != 0 && !m_bMedkit)
		{
			m_bMedkit = true;
			GameObject.Find("Player").GetComponent<Player>().UseMediKit();
		}
		else if(medkit == 0)
			m_bMedkit = false;
		
		repair = Input.GetAxis("Repair");
		if(repair != 0 && !m_bRepair)
		{
			m_bRepair = true;
			GameObject.Find("Player").GetComponent<Player>().RepairCurrent();
		}
		else if(repair == 0)
			m_bRepair = false;
		
	}
}
