/*
 * Runs the lock-picking puzzle. Start slows game time almost to a stop, sets up the tumblers from
 * the saved score in Reset, and places the pick. BeginMoving and EndMoving drive the current
 * tumbler, and NextTumbler advances the pick up to tumbler 5. Passing tumbler 5 spends one saved
 * lock pick and tells the Player, then Exit restores normal time and destroys the puzzle's parent.
 * m_iCurrentTumbler selects the tumbler every method acts on, and m_bBlock holds off input until
 * the first release or DontBlock.
 */
using UnityEngine;

public class LockSceneController : MonoBehaviour 
{
	public GameObject m_goPick;
	public GameObject m_goTumbler1;
	public GameObject m_goTumbler2;
	public GameObject m_goTumbler3;
	public GameObject m_goTumbler4;
	public GameObject m_goTumbler5;
	public bool m_bMove;
	public GameObject m_goAClick;
	public GameObject m_goAItemPickUp;
	public tk2dTextMesh m_tkmLockPick; 
	public tk2dTextMesh m_tkmLocksLeft;
	public bool m_bBlock = true;
	
	/// <summary>
	/// Tumbler the pick is on, 1 to 5. Any other value makes PickPosition and the move methods do
	/// nothing.
	/// </summary>
	private int m_iCurrentTumbler = 1;
	/// <summary>
	/// Lets the first EndMoving that arrives while blocked lift the block instead of moving
	/// anything.
	/// </summary>
	private bool m_bFirstTab = true;
	/// <summary>
	/// Tumbler the current attempt began at, restored by ResetCurrent.
	/// </summary>
	private int m_iCurrentTumblerStart = 1;
	
	void Start () 
	{
		Instantiate(m_goAItemPickUp);
		LockPickLabel();
		LocksLeftLabel();
		// At scale 0.0001 the rest of the game barely advances while the puzzle is open. Exit sets
		// it back to 1.
		Time.timeScale = 0.0001f;
		Reset();
		// Invoke counts scaled time, so 0.000001 s here is about 0.01 s of real time at this
		// scale, and the pick is placed again after that.
		Invoke("PickPosition", 0.000001f);
		m_bBlock = true;
	}
	
	void Update () 
	{
	
	}
	
	public void PickPosition()
	{
		// Each tumbler has a fixed pick x. The pick's y sits 0.166 below the tumbler's current
		// local y, and its z is kept.
		if (m_iCurrentTumbler == 1)
		{
			m_goPick.transform.localPosition = new Vector3(0.453f, m_goTumbler1.transform.localPosition.y-0.166f, m_goPick.transform.localPosition.z);
		}
		else if (m_iCurrentTumbler == 2)
		{
			m_goPick.transform.localPosition = new Vector3(0.283f, m_goTumbler2.transform.localPosition.y-0.166f, m_goPick.transform.localPosition.z);
		}
		else if (m_iCurrentTumbler == 3)
		{
			m_goPick.transform.localPosition = new Vector3(0.118f, m_goTumbler3.transform.localPosition.y-0.166f, m_goPick.transform.localPosition.z);
		}
		else if (m_iCurrentTumbler == 4)
		{
			m_goPick.transform.localPosition = new Vector3(-0.051f, m_goTumbler4.transform.localPosition.y-0.166f, m_goPick.transform.localPosition.z);
		}
		else if (m_iCurrentTumbler == 5)
		{
			m_goPick.transform.localPosition = new Vector3(-0.22f, m_goTumbler5.transform.localPosition.y-0.166f, m_goPick.transform.localPosition.z);
		}
	}
	
	public void NextTumbler()
	{
		if (m_iCurrentTumbler == 1)
		{
			m_iCurrentTumbler = 2;
		}
		else if (m_iCurrentTumbler == 2)
		{
			m_iCurrentTumbler = 3;
		}
		else if (m_iCurrentTumbler == 3)
		{
			m_iCurrentTumbler = 4;
		}
		else if (m_iCurrentTumbler == 4)
		{
			m_iCurrentTumbler = 5;
		}
		else if (m_iCurrentTumbler == 5)
		{
			// Past the fifth tumbler the lock is open. One lock pick is taken from the saved count
			// and saved at once, the Player is told, and the puzzle closes.
			int iLockPicks = PlayerPrefs.GetInt("LockPicks");
			iLockPicks = iLockPicks - 1;
			PlayerPrefs.SetInt("LockPicks", iLockPicks);
			PlayerPrefs.Save();
			GameObject.Find("Player").GetComponent<Player>().PickOpenedDoor();
			Exit(this.gameObject);
		}	
		// This still runs after the fifth tumbler, where m_iCurrentTumbler stays 5.
		PickPosition();
	}
	
	public void BeginMoving()
	{
		// Ignored while blocked. Otherwise the pick is flagged as moving and only the current
		// tumbler is started.
		if (!m_bBlock)
		{
			m_goPick.GetComponent<Pick>().m_bMove = true;
			if (m_iCurrentTumbler == 1)
			{
				m_goTumbler1.GetComponent<Tumbler>().MoveBegin();
			}
			else if (m_iCurrentTumbler == 2)
			{
				m_goTumbler2.GetComponent<Tumbler>().MoveBegin();
			}
			else if (m_iCurrentTumbler == 3)
			{
				m_goTumbler3.GetComponent<Tumbler>().MoveBegin();
			}
			else if (m_iCurrentTumbler == 4)
			{
				m_goTumbler4.GetComponent<Tumbler>().MoveBegin();
			}
			else if (m_iCurrentTumbler == 5)
			{
				m_goTumbler5.GetComponent<Tumbler>().MoveBegin();
			}	
		}
	}
	
	public void EndMoving()
	{
		if (!m_bBlock)
		{
			m_goPick.GetComponent<Pick>().m_bMove = false;
			if (m_iCurrentTumbler == 1)
			{
				m_goTumbler1.GetComponent<Tumbler>().MoveEnds();
			}
			else if (m_iCurrentTumbler == 2)
			{
				m_goTumbler2.GetComponent<Tumbler>().MoveEnds();
			}
			else if (m_iCurrentTumbler == 3)
			{
				m_goTumbler3.GetComponent<Tumbler>().MoveEnds();
			}
			else if (m_iCurrentTumbler == 4)
			{
				m_goTumbler4.GetComponent<Tumbler>().MoveEnds();
			}
			else if (m_iCurrentTumbler == 5)
			{
				m_goTumbler5.GetComponent<Tumbler>().MoveEnds();
			}	
		}
		else if (m_bFirstTab)
		{
			// The first release received while blocked only clears the block and moves nothing.
			// Later blocked releases are ignored, because m_bFirstTab is now false.
			m_bFirstTab = false;
			m_bBlock = false;
		}
	}
	
	public void Reset()
	{
		int iScore = PlayerPrefs.GetInt("Score");
		
		// Higher saved scores pre-open more tumblers. Below 400 picking starts at 1 or 2, below
		// 1200 at 2 or 3, below 2400 at 3 or 4, and from 2400 always at 4. Tumblers before the
		// start use StartOpen, and the rest use ResetPos.
		if (iScore < 400)
		{
			float fRandom = Random.Range(0.8f, 2f);
			// Draws from 0.8 up to 1.5 round to 1, and higher ones round to 2, so about 58% of
			// starts are at tumbler 1. For example, 1.7 rounds to 2, which opens tumbler 1 first.
			int iRandom = Mathf.RoundToInt(fRandom);
			m_iCurrentTumbler = iRandom;
			m_iCurrentTumblerStart = iRandom;
			
			if (iRandom == 1)
			{
				m_goTumbler1.GetComponent<Tumbler>().ResetPos();
			}
			else
			{
				m_goTumbler1.GetComponent<Tumbler>().StartOpen();
			}
			m_goTumbler2.GetComponent<Tumbler>().ResetPos();
			m_goTumbler3.GetComponent<Tumbler>().ResetPos();
			m_goTumbler4.GetComponent<Tumbler>().ResetPos();
			m_goTumbler5.GetComponent<Tumbler>().ResetPos();
		}
		else if (iScore < 1200)
		{
			float fRandom = Random.Range(2f, 3f);
			// A draw in 2–3 rounds to 2 or 3. For example, 2.7 gives 3, so tumblers 1 and 2 start
			// open.
			int iRandom = Mathf.RoundToInt(fRandom);
			m_iCurrentTumbler = iRandom;
			m_iCurrentTumblerStart = iRandom;
			
			m_goTumbler1.GetComponent<Tumbler>().StartOpen();
			
			if (iRandom == 2)
			{
				m_goTumbler2.GetComponent<Tumbler>().ResetPos();
			}
			else
			{
				m_goTumbler2.GetComponent<Tumbler>().StartOpen();
			}
			m_goTumbler3.GetComponent<Tumbler>().ResetPos();
			m_goTumbler4.GetComponent<Tumbler>().ResetPos();
			m_goTumbler5.GetComponent<Tumbler>().ResetPos();
		}
		else if (iScore < 2400)
		{
			float fRandom = Random.Range(3f, 4f);
			int iRandom = Mathf.RoundToInt(fRandom);
			m_iCurrentTumbler = iRandom;
			m_iCurrentTumblerStart = iRandom;
			
			m_goTumbler1.GetComponent<Tumbler>().StartOpen();
			m_goTumbler2.GetComponent<Tumbler>().StartOpen();
			
			if (iRandom == 3)
			{
				m_goTumbler3.GetComponent<Tumbler>().ResetPos();
			}
			else
			{
				m_goTumbler3.GetComponent<Tumbler>().StartOpen();
			}
			m_goTumbler4.GetComponent<Tumbler>().ResetPos();
			m_goTumbler5.GetComponent<Tumbler>().ResetPos();
		}
		else
		{
			// This tier has no draw: tumblers 1–3 are open and picking starts at 4.
			m_iCurrentTumbler = 4;
			m_iCurrentTumblerStart = 4;
			m_goTumbler1.GetComponent<Tumbler>().StartOpen();
			m_goTumbler2.GetComponent<Tumbler>().StartOpen();
			m_goTumbler3.GetComponent<Tumbler>().StartOpen();
			m_goTumbler4.GetComponent<Tumbler>().ResetPos();
			m_goTumbler5.GetComponent<Tumbler>().ResetPos();
		}
		// Reset places the pick and refreshes both labels itself, so calling it restarts the
		// puzzle completely.
		PickPosition();
		LockPickLabel();
		LocksLeftLabel();
	}
	
	public void ResetCurrent ()
	{
		// Returns to the tumbler this attempt started at, without a new draw. Per score tier the
		// fixed leading tumblers are opened again (none below 400, tumbler 1 below 1200, tumblers
		// 1–2 below 2400, tumblers 1–3 above), and the others get ResetCurrentPos.
		int iScore = PlayerPrefs.GetInt("Score");
		if (iScore < 400)
		{
			m_iCurrentTumbler = m_iCurrentTumblerStart;
			m_goTumbler1.GetComponent<Tumbler>().ResetCurrentPos();
			m_goTumbler2.GetComponent<Tumbler>().ResetCurrentPos();
			m_goTumbler3.GetComponent<Tumbler>().ResetCurrentPos();
			m_goTumbler4.GetComponent<Tumbler>().ResetCurrentPos();
			m_goTumbler5.GetComponent<Tumbler>().ResetCurrentPos();
		}
		else if (iScore < 1200)
		{
			m_iCurrentTumbler = m_iCurrentTumblerStart;
			m_goTumbler1.GetComponent<Tumbler>().StartOpen();
			m_goTumbler2.GetComponent<Tumbler>().ResetCurrentPos();
			m_goTumbler3.GetComponent<Tumbler>().ResetCurrentPos();
			m_goTumbler4.GetComponent<Tumbler>().ResetCurrentPos();
			m_goTumbler5.GetComponent<Tumbler>().ResetCurrentPos();
		}
		else if (iScore < 2400)
		{
			m_iCurrentTumbler = m_iCurrentTumblerStart;
			m_goTumbler1.GetComponent<Tumbler>().StartOpen();
			m_goTumbler2.GetComponent<Tumbler>().StartOpen();
			m_goTumbler3.GetComponent<Tumbler>().ResetCurrentPos();
			m_goTumbler4.GetComponent<Tumbler>().ResetCurrentPos();
			m_goTumbler5.GetComponent<Tumbler>().ResetCurrentPos();
		}
		else
		{
			m_iCurrentTumbler = m_iCurrentTumblerStart;
			m_goTumbler1.GetComponent<Tumbler>().StartOpen();
			m_goTumbler2.GetComponent<Tumbler>().StartOpen();
			m_goTumbler3.GetComponent<Tumbler>().StartOpen();
			m_goTumbler4.GetComponent<Tumbler>().ResetCurrentPos();
			m_goTumbler5.GetComponent<Tumbler>().ResetCurrentPos();
		}
		PickPosition();
	}
	
	/// <summary>
	/// Plays the click, refreshes the main scene's lock-pick label, restores time scale to 1, and
	/// destroys the parent of obj. NextTumbler passes this object.
	/// </summary>
	public void Exit(GameObject obj)
	{
		Instantiate(m_goAClick);
		// The main label is updated here because the saved pick count may have just dropped.
		GameObject.Find("SceneController").GetComponent<SceneController>().LockPickLabel();
		Time.timeScale = 1f;
		Destroy(obj.transform.parent.gameObject);		
	}
	
	public void LockPickLabel()
	{
		m_tkmLockPick.text = PlayerPrefs.GetInt("LockPicks").ToString();
		// Commit pushes the new text into the tk2d mesh.
		m_tkmLockPick.Commit();
	}
	
	public void LocksLeftLabel()
	{
		// The count comes from the Player object, found by name.
		int iLocksLeft = GameObject.Find("Player").GetComponent<Player>().getDoorsToPick();
		m_tkmLocksLeft.text = iLocksLeft.ToString();
		m_tkmLocksLeft.Commit();
	}
	
	public void DontBlock()
	{
		
		// Has the same effect as the first release: UnLock clears both m_bFirstTab and m_bBlock
		// after a tiny scaled delay.
		Invoke("UnLock", 0.00001f);
	}
	
	void UnLock()
	{
		m_bFirstTab = false;
		m_bBlock = false;
	}
}
