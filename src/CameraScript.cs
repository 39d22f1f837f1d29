/*
 * Sets the orthographic size once at start for known screen sizes; any other size keeps the
 * scene's value.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    void Start() 
    {
        // Tests for 16:9 by cross-multiplying: 1920x1080 gives 17280 on both sides. 854x480 gives
        // 7686 against 7680, so it falls to its own branch.
        if (Screen.width * 9 == Screen.height * 16)
        {
            transform.camera.orthographicSize = 0.938f;
        }
        else if (Screen.width == 1280 && Screen.height == 800)
        {
            transform.camera.orthographicSize = 1.03f;
        }
        else if (Screen.width == 1024 && Screen.height == 600)
        {
            transform.camera.orthographicSize = 0.95f;
        }
        else if (Screen.width == 854 && Screen.height == 480)
        {
            transform.camera.orthographicSize = 0.936f;
        }
    }

	void Update ()
    {
		
	}
}
