/*
 * Plays one of two death animations for the given weapon, picked by a coin flip.
 */
using UnityEngine;

public class PlayerDeath : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void anim( string weapon )
	{
		// The int overload returns 0 to 99, so the values 0 to 49 give an even 50% chance for the
		// first set.
		float random = Random.Range( 0, 100 );

		if ( random < 50f )
		{
			// A weapon name other than these four plays nothing. Every branch needs a
			// tk2dSpriteAnimator on this object.
			if ( weapon == "Pistol" )
				gameObject.GetComponent<tk2dSpriteAnimator>().Play( "PlayerDeath" );
			else if ( weapon == "Rifle" )
				gameObject.GetComponent<tk2dSpriteAnimator>().Play( "PlayerDeathRifle" );
			else if ( weapon == "Shotgun" )
				gameObject.GetComponent<tk2dSpriteAnimator>().Play( "PlayerDeathShotgun" );
			else if ( weapon == "Knife" )
				gameObject.GetComponent<tk2dSpriteAnimator>().Play( "PlayerDeathKnife" );
		}
		else
		{
			if ( weapon == "Pistol" )
				gameObject.GetComponent<tk2dSpriteAnimator>().Play( "PlayerDeathA" );
			else if ( weapon == "Rifle" )
				gameObject.GetComponent<tk2dSpriteAnimator>().Play( "PlayerDeathARifle" );
			else if ( weapon == "Shotgun" )
				gameObject.GetComponent<tk2dSpriteAnimator>().Play( "PlayerDeathAShotgun" );
			else if ( weapon == "Knife" )
				gameObject.GetComponent<tk2dSpriteAnimator>().Play( "PlayerDeathAKnife" );
		}
	}
}
