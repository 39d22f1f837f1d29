using UnityEngine;

public class MainMenuInputManager : MonoBehaviour
{
	public MainMenuInputEventHandler IEH;
	
	private bool m_bMouseButtonPressed = false;
	private GameObject m_goHit;
	
	void Start()
	{
		
	}

	/// <summary>
	/// Handheld devices read every touch and other devices read the left mouse button. While a
	/// press is held, SetData is called with true every frame the ray hits something.
	/// </summary>
	void Update()
	{
		if (SystemInfo.deviceType == DeviceType.Handheld) 
		{
			int count = Input.touchCount;
			for(int i = 0; i< count; i++) 
			{
				Touch touch = Input.GetTouch(i);
				if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
				{
					RaycastHit hit;
					hit = new RaycastHit();
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					if ( Physics.Raycast(ray, out hit) )
					{
						m_bMouseButtonPressed = true;
						float fX =  hit.point.x;
						float fY =  hit.point.y;
						float fZ =  hit.point.z;
						m_goHit = hit.collider.gameObject;
						IEH.SetData(m_goHit, fX, fY, fZ, m_bMouseButtonPressed);
					}
				}
				// A touch that ends, or is canceled, releases the collider under it, or else the
				// last object it pressed.
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					RaycastHit hit;
					hit = new RaycastHit();
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					if ( Physics.Raycast(ray, out hit) )
					{
						m_bMouseButtonPressed = false;
						float fX =  hit.point.x;
						float fY =  hit.point.y;
						float fZ =  hit.point.z;
						m_goHit = hit.collider.gameObject;
						IEH.SetData(m_goHit, fX, fY, fZ, m_bMouseButtonPressed);
					}
					else if (m_goHit != null)
					{
						m_bMouseButtonPressed = false;
						IEH.SetData(m_goHit, 0f, 0f, 0f, m_bMouseButtonPressed);
					}
					m_goHit = null;
				}
			}
		}
		else
		{
			if (Input.GetMouseButton(0)) 
			{
				// Left mouse button pressed
				m_bMouseButtonPressed = true;
				
				if (m_bMouseButtonPressed)
				{
					RaycastHit hit;
					hit = new RaycastHit();
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					if ( Physics.Raycast(ray, out hit) )
					{		
						float fX =  hit.point.x;
						float fY =  hit.point.y;
						float fZ =  hit.point.z;
						m_goHit = hit.collider.gameObject;
						IEH.SetData(m_goHit, fX, fY, fZ, m_bMouseButtonPressed);
					}
				}
			} 
			else if(m_bMouseButtonPressed)
			{
				// There is no left button pressed
				m_bMouseButtonPressed = false;
				// On mouse release, the last object hit during this press is sent with zero
				// coordinates. The action runs for the last button the pointer was over while held,
				// even if it has since moved away; a press that hit nothing sends nothing.
				if (m_goHit != null)
					IEH.SetData(m_goHit,0f,0f,0f, m_bMouseButtonPressed);
				m_goHit = null;
			}
		}
	}
}
