using UnityEngine;

public class BuyEventHandler : MonoBehaviour
{
    public BuyController m_scScene;

    // Use this for initialization
    void Start()
    {
	
    }
	
    // Update is called once per frame
    void Update()
    {
    }

    public void SetData(GameObject w, float x, float y, float z, bool bButtonPressed)
    {
        if (bButtonPressed)
        {
            if(w.name == "Bundle1")
            {
                w.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1.0f); 
            }
            else if(w.name == "Bundle2")
            {
                w.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1.0f); 
            }
            else if(w.name == "Bundle3")
            {
                w.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1.0f); 
            }
            else if(w.name == "Bundle4")
            {
                w.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1.0f); 
            }
            else if (w.name == "YesBundle")
            {
                w.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1.0f);
            }
            else if (w.name == "NoBundle")
            {
                w.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1.0f);
            }
            else if (w.name == "Exit")
            {
                w.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1.0f);
            }
        }
        else
        {
            if (w.name == "Bundle1")
            {
                w.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                
                m_scScene.DestroyClick();
                m_scScene.Bundle(400);
            }
            else if (w.name == "Bundle2")
            {
                w.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                
                m_scScene.DestroyClick();
                m_scScene.Bundle(1000);
            }
            else if (w.name == "Bundle3")
            {
                w.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                
                m_scScene.DestroyClick();
                m_scScene.Bundle(2000);
            }
            else if (w.name == "Bundle4")
            {
                w.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                
                m_scScene.DestroyClick();
                m_scScene.Bundle(10000);
            }
            else if (w.name == "YesBundle")
            {
                w.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                
                m_scScene.DestroyClick();
                m_scScene.YesBundle(w);
            }
            else if (w.name == "NoBundle")
            {
                w.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                
                m_scScene.DestroyClick();
                m_scScene.NoBundle(w);
            }
            else if (w.name == "Exit")
            {
                w.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                
                m_scScene.DestroyClick();
                m_scScene.Exit(w);
            }
        }
    }    
}
