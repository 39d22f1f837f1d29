/*
 * Holds two public flags, m_bOpen starting true, and m_bLast.
 */
using UnityEngine;

public class Manhole : MonoBehaviour 
{
	public bool m_bOpen = true;
	public bool m_bLast;
		
	void Start() 
	{
		
	}

	void Update() 
	{
		
	}
}
