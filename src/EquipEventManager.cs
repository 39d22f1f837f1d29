/*
 * Reads touches on handheld devices and the left mouse button elsewhere, then raycasts from the
 * chosen camera into colliders. It sends the hit object to EquipEventHandler.SetData as a press on
 * each frame it is held, and at most once as a release. m_goHit holds the last pressed object so
 * that a release hitting nothing can still reach it.
 */
using UnityEngine;

public class EquipEventManager : MonoBehaviour {
	public EquipEventHandler IEH;
	private bool m_bMouseButtonPressed;
	private GameObject m_goHit;
	Camera sceneCamera;
	
	void Start () {
		// In the scene named GameScene, rays come from the object named Camera and not from
		// Camera.main; if that object is missing, this line throws.
		if(Application.loadedLevelName == "GameScene"){
			sceneCamera = GameObject.Find("Camera").camera;
		}
		else{
			sceneCamera = Camera.main;
		}
	}
	
	void Update () {
		if(SystemInfo.deviceType == DeviceType.Handheld){
			int touchCount = Input.touchCount;
			for (int i = 0; i < touchCount; i++) {
				Touch touch = Input.GetTouch(i);
				if(touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended) {
					RaycastHit hit;
					hit = new RaycastHit();
					Ray ray = sceneCamera.ScreenPointToRay(touch.position);
					if (Physics.Raycast(ray, out hit)) {
						m_bMouseButtonPressed = true;
						float xPos = hit.point.x;
						float yPos = hit.point.y;
						float zPos = hit.point.z;
						
						m_goHit = hit.collider.gameObject;
						IEH.SetData(m_goHit, xPos, yPos, zPos, m_bMouseButtonPressed);
					}
				}
				
				//if touch ends or is canceled: the collider under it, or else the object last
				//pressed, is released
				if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
					RaycastHit hit;
					hit = new RaycastHit();
					Ray ray = sceneCamera.ScreenPointToRay(touch.position);
					if (Physics.Raycast(ray, out hit)) {
						m_bMouseButtonPressed = false;
						float xPos = hit.point.x;
						float yPos = hit.point.y;
						float zPos = hit.point.z;

						m_goHit = hit.collider.gameObject;
						IEH.SetData(m_goHit, xPos, yPos, zPos, m_bMouseButtonPressed);
					}
					else if(m_goHit != null){
						m_bMouseButtonPressed = false;
						IEH.SetData(m_goHit, 0f,0f,0f, m_bMouseButtonPressed);
					}
					m_goHit = null;
				}
			}
		}
		else{
			// While the button is held, the press goes every frame to whatever is under the
			// cursor, and release does no raycast. Press A, drag onto B, then release over empty
			// space: B's action runs, and A stays at 1.1.
			if(Input.GetMouseButton(0)) {
				m_bMouseButtonPressed = true;
				if(m_bMouseButtonPressed) {
					RaycastHit hit;
					hit = new RaycastHit();
					Ray ray = sceneCamera.ScreenPointToRay(Input.mousePosition);
					if (Physics.Raycast(ray, out hit)) {
						float xPos = hit.point.x;
						float yPos = hit.point.y;
						float zPos = hit.point.z;

						m_goHit = hit.collider.gameObject;
						IEH.SetData(m_goHit, xPos, yPos, zPos, m_bMouseButtonPressed);
					}
				}
			}
			else if(m_bMouseButtonPressed){
				m_bMouseButtonPressed = false;
				if(m_goHit != null){
					IEH.SetData(m_goHit, 0f,0f,0f, m_bMouseButtonPressed);
				}
				// Clearing m_goHit here means a later release with nothing hit sends nothing.
				m_goHit = null;
			}
		}
	}
}
