using UnityEngine;

/// <summary>
/// Turns touch or mouse input into press and release calls on BuyEventHandler.
/// </summary>
public class BuyEventManager : MonoBehaviour
{
    //Reference to the BuyEventHandler we will use to centralise out input to one place
    public BuyEventHandler IEH;
    
    //Bool to keep track if the mouse button is down to allow drag events on the controllable object
    private bool m_bMouseButtonPressed;

    GameObject m_goHit;
    Camera sceneCamera;
    
    // Use this for initialization
    void Start()
    {
        // In GameScene the object named "Camera" is used. Elsewhere it is the main camera.
        if(Application.loadedLevelName == "GameScene")
            sceneCamera = GameObject.Find("Camera").camera;
        else
            sceneCamera = Camera.main;
    }
 
    // Update is called once per frame
    void Update()
    {
        //Check for an input down
        if (SystemInfo.deviceType == DeviceType.Handheld)
        {
            int numTouches = Input.touchCount;
            
            for (int t = 0; t < numTouches; ++t)
            {
                Touch touch = Input.GetTouch(t);
                // A held touch over a collider sends a press every frame. The repeats only reapply
                // the enlarged scale.
                if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                {
                    RaycastHit hitInfo = new RaycastHit();
                    Ray ray = sceneCamera.ScreenPointToRay(touch.position);
                    if (Physics.Raycast(ray, out hitInfo))
                    {
                        m_bMouseButtonPressed = true;
                        
                        float x = hitInfo.point.x;
                        float y = hitInfo.point.y;
                        float z = hitInfo.point.z;
                        
                        // With several touches this holds whichever object was hit last.
                        m_goHit = hitInfo.collider.gameObject;
                        
                        IEH.SetData(m_goHit, x, y, z, m_bMouseButtonPressed);
                    }
                }
                
                //A touch that ends or is canceled releases the object under it, or else the one it last pressed
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    RaycastHit hitInfo = new RaycastHit();
                    Ray ray = sceneCamera.ScreenPointToRay(touch.position);
                    if (Physics.Raycast(ray, out hitInfo))
                    {
                        m_bMouseButtonPressed = false;
                        
                        float x = hitInfo.point.x;
                        float y = hitInfo.point.y;
                        float z = hitInfo.point.z;
                        
                        m_goHit = hitInfo.collider.gameObject;
                        
                        IEH.SetData(m_goHit, x, y, z, m_bMouseButtonPressed);
                    }
                    else if (m_goHit != null)
                    {
                        m_bMouseButtonPressed = false;
                        IEH.SetData(m_goHit, 0, 0, 0, m_bMouseButtonPressed);
                    }
                    // Cleared so the next release cannot reach an object from an earlier touch.
                    m_goHit = null;
                }
            }
        }
        else if (Input.GetMouseButton(0))
        {
            //Set the bool var when the mouse button is down
            m_bMouseButtonPressed = true;
            
            //If the mouse/touch button has been pressed cache some data we need for input
            if (m_bMouseButtonPressed)
            {
                RaycastHit hitInfo = new RaycastHit();
                Ray ray = sceneCamera.ScreenPointToRay(Input.mousePosition);
                // While the button is held, m_goHit follows whatever is under the cursor. On
                // release, the last object hovered receives the release, not necessarily the first
                // one pressed.
                if (Physics.Raycast(ray, out hitInfo))
                {
                    float x = hitInfo.point.x;
                    float y = hitInfo.point.y;
                    float z = hitInfo.point.z;
                    
                    m_goHit = hitInfo.collider.gameObject;
                    
                    IEH.SetData(m_goHit, x, y, z, m_bMouseButtonPressed);
                }
            }
        }
        else
        {
            //Reset the bool and send a false reading to the input event handler as touch is released,
            //for the object this press hit, if any
            if (m_bMouseButtonPressed)
            {
                m_bMouseButtonPressed = false;
                // If the press never hit anything, no release is sent.
                if (m_goHit != null)
                    IEH.SetData(m_goHit, 0, 0, 0, m_bMouseButtonPressed);
                m_goHit = null;
            }
        }
    }
}
