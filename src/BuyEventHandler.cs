/*
 * Turns press and release reports for named buttons into feedback and store actions. A press
 * enlarges the hit button to 1.1 scale. A release restores 1.0, calls DestroyClick, and then calls
 * the matching BuyController method. The confirm and exit actions receive the button itself so
 * they can close its parent.
 */
using UnityEngine;

public class BuyEventHandler : MonoBehaviour
{
    /// <summary>
    /// Controller that receives every action; it has to be assigned before the first release
    /// arrives.
    /// </summary>
    public BuyController m_scScene;

    // Use this for initialization
    void Start()
    {
	
    }
	
    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Objects with any other name are ignored in both phases, so presses elsewhere change nothing.
    /// </summary>
    public void SetData(GameObject goHit, float x, float y, float z, bool bButtonPressed)
    {
        if (bButtonPressed)
        {
            if(goHit.name == "Bundle1")
            {
                goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1.0f); 
            }
            else if(goHit.name == "Bundle2")
            {
                goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1.0f); 
            }
            else if(goHit.name == "Bundle3")
            {
                goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1.0f); 
            }
            else if(goHit.name == "Bundle4")
            {
                goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1.0f); 
            }
            else if (goHit.name == "YesBundle")
            {
                goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1.0f);
            }
            else if (goHit.name == "NoBundle")
            {
                goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1.0f);
            }
            else if (goHit.name == "Exit")
            {
                goHit.transform.localScale = new Vector3(1.1f, 1.1f, 1.0f);
            }
        }
        else
        {
            // DestroyClick runs first, so it removes the click object left from an earlier action,
            // not the one the action is about to spawn.
            if (goHit.name == "Bundle1")
            {
                goHit.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                
                m_scScene.DestroyClick();
                // These amounts must match the ones YesBundle maps to products; for example,
                // Bundle4's 10000 buys the ten-dollar bundle.
                m_scScene.Bundle(400);
            }
            else if (goHit.name == "Bundle2")
            {
                goHit.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                
                m_scScene.DestroyClick();
                m_scScene.Bundle(1000);
            }
            else if (goHit.name == "Bundle3")
            {
                goHit.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                
                m_scScene.DestroyClick();
                m_scScene.Bundle(2000);
            }
            else if (goHit.name == "Bundle4")
            {
                goHit.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                
                m_scScene.DestroyClick();
                m_scScene.Bundle(10000);
            }
            else if (goHit.name == "YesBundle")
            {
                goHit.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                
                m_scScene.DestroyClick();
                m_scScene.YesBundle(goHit);
            }
            else if (goHit.name == "NoBundle")
            {
                goHit.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                
                m_scScene.DestroyClick();
                m_scScene.NoBundle(goHit);
            }
            else if (goHit.name == "Exit")
            {
                goHit.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                
                m_scScene.DestroyClick();
                m_scScene.Exit(goHit);
            }
        }
    }    
}
