/*
 * Sets this sprite to a floor label once at Start, from the stored HotelKeyCount. A count of n
 * shows floor n+1, a count of 10 also shows Floor10, and any other value leaves the sprite
 * unchanged.
 */
using UnityEngine;

public class Number : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		ChangeNumber();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	private void ChangeNumber(){
		// GetInt returns 0 for a missing key, so before any key is counted the sprite shows
		// Floor1.
		int keyCount = PlayerPrefs.GetInt("HotelKeyCount");

		tk2dSprite sp = this.gameObject.GetComponent<tk2dSprite>();
		
		if(keyCount == 0 ){
			sp.SetSprite ("Floor1");
		}
		else if(keyCount == 1 ){
			sp.SetSprite ("Floor2");
		}
		else if(keyCount == 2 ){
			sp.SetSprite ("Floor3");
		}
		else if(keyCount == 3 ){
			sp.SetSprite ("Floor4");
		}
		else if(keyCount == 4 ){
			sp.SetSprite ("Floor5");
		}
		else if(keyCount == 5 ){
			sp.SetSprite ("Floor6");
		}
		else if(keyCount == 6 ){
			sp.SetSprite ("Floor7");
		}
		else if(keyCount == 7 ){
			sp.SetSprite ("Floor8");
		}
		else if(keyCount == 8 ){
			sp.SetSprite ("Floor9");
		}
		else if(keyCount == 9 ){
			sp.SetSprite ("Floor10");
		}
		else if(keyCount == 10 ){
			sp.SetSprite ("Floor10");
		}
	}
}
