/*
 * Drives one tumbler of the lock-pick scene. The tumbler starts at a random height and rises from
 * MoveBegin until MoveEnds. On release, CheckOpen compares its height with a fixed window. Inside
 * the window, LockSceneController moves to the next tumbler; too high breaks the Pick; too low
 * makes the controller reset the current tumbler.
 */
using UnityEngine;

public class Tumbler : MonoBehaviour {
	
	public bool m_bMove;
	
	public GameObject m_goAClick;
	public GameObject m_goAReset;

	private float m_fTumblerY;
	
	private Vector3 m_vFinalPosition;
	
	private bool m_bOpen;

	// Use this for initialization
	void Start () {
		// StartOpen sets m_bOpen, so if it ran before Start, its preset height is kept instead of
		// being rerolled.
		if(!m_bOpen){
			m_fTumblerY = Random.Range(-0.126f, -0.085f);
			
			transform.localPosition = new Vector3(transform.localPosition.x, m_fTumblerY, transform.localPosition.z);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(m_bMove){
			// Rising stops once y reaches -0.038, the top of the travel.
			if(transform.localPosition.y < -0.038f){
				
				m_vFinalPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + 0.085f, transform.localPosition.z);
				
				float dist = Vector3.Distance(transform.localPosition, m_vFinalPosition);

				// The lock-pick panel runs at a timeScale of 0.0001, so deltaTime times 10000 is the
				// real frame time: the tumbler rises about 0.1 a second.
				gameObject.transform.localPosition = Vector3.Lerp(transform.localPosition, m_vFinalPosition, (((Time.deltaTime*10000)/dist))*0.1f);
				
			}
		}
		
	}
	
	public void MoveBegin(){
		m_bMove = true;
	}
	
	public void MoveEnds(){
		m_bMove = false;
		
		CheckOpen();
	}
	
	void CheckOpen(){
		// The set window runs from -0.068 to -0.054. A tumbler starting at -0.1 must therefore
		// rise between 0.032 and 0.046.
		if(transform.localPosition.y >= -0.068f && transform.localPosition.y <= -0.054f){
			
			GameObject audioClick = GameObject.Find("Audio_ClickSelect(Clone)");
			if(audioClick != null){
				Destroy(audioClick);
			}
			
			Instantiate(m_goAClick);
			GameObject.Find("LockPickController").GetComponent<LockSceneController>().NextTumbler();
			
		} else if(transform.localPosition.y > -0.054f){
			GameObject.Find("Pick").GetComponent<Pick>().Broken();
		} else {
			
			GameObject audioGate = GameObject.Find("Audio_GateClose(Clone)");
			if(audioGate != null){
				Destroy(audioGate);
			}
			
			Instantiate(m_goAReset);
			GameObject.Find("LockPickController").GetComponent<LockSceneController>().ResetCurrent();
		}
	}
	
	public void ResetPos(){
		m_fTumblerY = Random.Range(-0.126f, -0.085f);
			
		transform.localPosition = new Vector3(transform.localPosition.x, m_fTumblerY, transform.localPosition.z);
	}
	
	/// <summary>
	/// Returns to the stored starting height without a new roll, unlike ResetPos.
	/// </summary>
	public void ResetCurrentPos(){	
		transform.localPosition = new Vector3(transform.localPosition.x, m_fTumblerY, transform.localPosition.z);
	}
	
	public void StartOpen(){
		m_bOpen = true;
		
		m_fTumblerY = -0.048f;
			
		transform.localPosition = new Vector3(transform.localPosition.x, m_fTumblerY, transform.localPosition.z);
	}
}
