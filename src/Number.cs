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
		// The saved key count picks the floor label: count 0 shows Floor1.
		int temp = PlayerPrefs.GetInt("HotelKeyCount");

		tk2dSprite sp = this.gameObject.GetComponent<tk2dSprite>();
		
		if(temp == 0 ){
			sp.SetSprite ("Floor1");
		}
		else if(temp == 1 ){
			sp.SetSprite ("Floor2");
		}
		else if(temp == 2 ){
			sp.SetSprite ("Floor3");
		}
		else if(temp == 3 ){
			sp.SetSprite ("Floor4");
		}
		else if(temp == 4 ){
			sp.SetSprite ("Floor5");
		}
		else if(temp == 5 ){
			sp.SetSprite ("Floor6");
		}
		else if(temp == 6 ){
			sp.SetSprite ("Floor7");
		}
		else if(temp == 7 ){
			sp.SetSprite ("Floor8");
		}
		else if(temp == 8 ){
			sp.SetSprite ("Floor9");
		}
		else if(temp == 9 ){
			sp.SetSprite ("Floor10");
		}
		else if(temp == 10 ){
			sp.SetSprite ("Floor10");
		}
	}
}
