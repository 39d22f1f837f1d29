/*
 * Runs one enemy that spawns next to the player, rolls a movement type and hit points, chases the
 * player, attacks on contact, takes damage from projectiles and may spit vomit. Start places it
 * and schedules FirstAnim, which sets the type and then either enables movement or runs InRoom.
 * Update moves the zombie by reading m_bMove, m_bMoveY, m_bAttacking and m_bVomiting, which
 * trigger callbacks and coroutines set. Attack, HitIE, PreventStuck and VomitIE share those flags
 * and start or stop each other by name. On death HitIE may drop an item, spawns a death object,
 * adds one to the score and destroys the zombie.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Zombie : MonoBehaviour
{	
	public GameObject m_goZombieDeath;
	public GameObject m_goKey, m_goWallet, m_goCoins, m_goCash, m_goPistolAmmo, m_goRifleAmmo, m_goShotgunAmmo;
	public GameObject m_goAZombieAttack, m_goAZombieScream, m_goAHitSplat, m_goAMoneyDrop, m_goAKeyDrop, m_goAItemDrop;
	public GameObject m_goLighter, m_goNeedle, m_goCashRoll, m_goLockPicks, m_goTools;
	private GameObject m_goPlayer;
	/// <summary>
	/// Set when a swing damages the player; nothing in this class clears it.
	/// </summary>
	public bool m_bHitPlayer;
	/// <summary>
	/// Scratch target that Update reuses for each movement step.
	/// </summary>
	private Vector3 m_vFinalPosition;
	/// <summary>
	/// Roughly units per second, because Update's Lerp factor is deltaTime / distance * speed.
	/// </summary>
	private float m_fZombieSpeed = 0.15f;
	/// <summary>
	/// m_bMove enables the full chase; m_bMoveY enables vertical realignment only, used while the
	/// full chase is off.
	/// </summary>
	public bool m_bMove;
	public bool m_bMoveY;
	/// <summary>
	/// Records the current 180-degree turn so Rotate runs only when the zombie changes side.
	/// </summary>
	private bool m_bFacingLeft = true;
	/// <summary>
	/// True while the player is inside the trigger; Attack swings only while it is set.
	/// </summary>
	private bool m_bAttack;
	/// <summary>
	/// Lets OnTriggerStay start Attack once per contact; OnTriggerExit and the end of a stagger in
	/// HitIE set it again.
	/// </summary>
	private bool m_bOnce = true;
	/// <summary>
	/// Damage window during a swing; OnTriggerStay consumes it, so a swing hurts the player at most
	/// once.
	/// </summary>
	private bool m_bHit;
	/// <summary>
	/// Set during a stagger so contact does not start Attack.
	/// </summary>
	public bool m_bBlockAttack;
	private int m_iHitPoints = 3;
	/// <summary>
	/// Damage per hit passed to the player; becomes 3 when the score is over 500.
	/// </summary>
	private int m_iZombiePower = 1;
	private bool m_bRelentless = false;
	private bool m_bFast = false;
	private bool m_bSpeedChange = false;
	private bool m_bRush = false;
	/// <summary>
	/// Per-zombie offset from the player's y, between -0.065 and 0.075, so a crowd spreads over
	/// nearby lines instead of one.
	/// </summary>
	private float m_fGrouping;
	/// <summary>
	/// When set before FirstAnim runs, the zombie waits at m_v3RoomPos through InRoom instead of
	/// chasing at once.
	/// </summary>
	public bool m_bWaitToMove;
	public Vector3 m_v3RoomPos;
	private tk2dSpriteAnimator anim;
	/// <summary>
	/// True during a swing; Update does no chasing while it is set.
	/// </summary>
	private bool m_bAttacking;

	public GameObject m_goVomit, m_goVomitCollider;
	public GameObject m_goAZombieVomit;
	/// <summary>
	/// Vomit shots left; stays 0 unless VomitChance rolls them.
	/// </summary>
	private int m_iVomitCharges;
	private bool m_bVomiting;

	private void Start ()
	{ 
		// Every frame depends on an object named "Player" with a Player component.
		m_goPlayer = GameObject.Find ("Player");
		anim = gameObject.GetComponent<tk2dSpriteAnimator>();

		// Caps simultaneous scream sounds at three. Hit splats and attack sounds are capped the same
		// way by their own tags; only the room zombie's scream in InRoom is not checked.
		if(GameObject.FindGameObjectsWithTag("Scream").Length < 3)
		{
			Instantiate(m_goAZombieScream, new Vector3(transform.position.x, transform.position.y, 0f), Quaternion.identity);
		}
	
		// m_bFacingLeft starts true, so a zombie left of the player turns 180 degrees about y;
		// this uses the position before the move below, and Update corrects the facing on the next
		// frame if needed.
		if(transform.position.x < m_goPlayer.transform.position.x)
		{
			gameObject.transform.Rotate(new Vector3(0, 180, 0));
			m_bFacingLeft = false;
		}
		
		// Spawn side: 0-49 places the zombie on the side the player faces (getRotateLeft
		// false gives +3.5), 50-74 always right, 75-99 always left.
		var chance = Random.Range(0, 100);
		// The random y sets the spawn line between -0.26 and -0.03.
		var randY = Random.Range(-0.26f, -0.03f);
		var fZombieSpawnOffsetNear = 3.5f;
		
		if(chance < 50)
		{
			if(!m_goPlayer.GetComponent<Player>().getRotateLeft())
			{
				transform.position = new Vector3(m_goPlayer.transform.position.x + fZombieSpawnOffsetNear, randY, transform.position.z);
			}
			else
			{
				transform.position = new Vector3(m_goPlayer.transform.position.x - fZombieSpawnOffsetNear, randY, transform.position.z);
			}
		}
		else
		{
			if(chance < 75)
			{
				transform.position = new Vector3(m_goPlayer.transform.position.x + fZombieSpawnOffsetNear, randY, transform.position.z);
			}
			else
			{
				transform.position = new Vector3(m_goPlayer.transform.position.x - fZombieSpawnOffsetNear, randY, transform.position.z);
			}
		}	
			
		BoxCollider thisCollider = gameObject.GetComponent("BoxCollider") as BoxCollider;
		
		// The box size sets how close the player and bullets must come to fire the trigger
		// callbacks.
		thisCollider.size = new Vector3(0.3f, 0.3f, 0.5f);

		// Only FirstAnim or InRoom turns movement on, so the zombie stands for the first 0.1
		// seconds.
		Invoke("FirstAnim", 0.1f);
		
		m_fGrouping = Random.Range(-0.065f, 0.075f);

		// Integer Random.Range excludes its maximum, so this adds -1, 0 or +1 frames per second.
		anim.ClipFps += Random.Range(-1, 2);
		
		VomitChance();
	}
	
	private void FirstAnim()
	{
		int iScore = PlayerPrefs.GetInt("Score");
		// Rolls 0-19 give relentless (20%), 20-29 fast (10%), 30-44 rush (15%) and the rest normal
		// (55%). Relentless keeps the default walk clip and doubles the hit points to 6.
		var randSpd = Random.Range(0, 100);
		
		if(randSpd < 20)
		{
			m_bRelentless = true;
			m_fZombieSpeed = Random.Range(0.33f, 0.41f);
			m_iHitPoints = m_iHitPoints*2;
		}
		else if(randSpd < 30)
		{
			m_bFast = true;
			m_fZombieSpeed = Random.Range(0.4f, 0.5f);
			anim.Play ("ZombieWalkFast");
			m_iHitPoints = 8; 
		}
		else if(randSpd < 45)
		{
			m_bRush = true;
			m_fZombieSpeed = Random.Range(0.5f, 0.6f);
			anim.Play ("ZombieWalkRush");
			m_iHitPoints = 4; 
		}
		else
		{		
			// Normal zombies get a slow band 45% of the time, a middle band 30% and a quick band
			// 25%. With a score over 100 the speed is multiplied by 1.2, so 0.2 becomes 0.24.
			var chanceSpd = Random.Range(0, 100);
		
			if(chanceSpd < 45)
			{
				m_fZombieSpeed = Random.Range(0.12f, 0.2f);
			}
			else
			{
				if(chanceSpd < 75)
				{
					m_fZombieSpeed = Random.Range(0.18f, 0.28f);
				}
				else
				{
					m_fZombieSpeed = Random.Range(0.26f, 0.36f);
				}
			}
			
			if(iScore > 100)
			{
				m_fZombieSpeed*=1.2f;
			}
		}
		
		// This is a second ±1 nudge on top of the one in Start, so the clip rate can end up to 2
		// away from its base.
		anim.ClipFps += Random.Range(-1, 2);

		if(iScore > 500)
		{
			m_iZombiePower+=2;
		}
		
		if(!m_bWaitToMove)
		{
			m_bMove = true;
			m_bMoveY = true;
		}
		else
		{
			StartCoroutine("InRoom");
		}
	}

	/// <summary>
	/// Holds at m_v3RoomPos for 2.3 seconds and screams with no cap on scream sounds. After 0.2
	/// more seconds it sets m_bFast, 8 hit points, a speed of 0.4-0.5 and the fast walk, replacing
	/// the values FirstAnim chose.
	/// </summary>
	private IEnumerator InRoom()
	{
		m_bMove = false;
		m_bMoveY = false;
		anim.Play ("ZombieBase");
		
		transform.position = m_v3RoomPos;
		yield return new WaitForSeconds(2.3f);
		
		Instantiate(m_goAZombieScream, new Vector3(transform.position.x, transform.position.y, 0f), Quaternion.identity);
		yield return new WaitForSeconds(0.2f);
		
		m_bMove = true;
		m_bMoveY = true;
		m_bFast = true;
		m_iHitPoints = 8; 
		m_fZombieSpeed = Random.Range(0.4f, 0.5f);
		anim.Play ("ZombieWalkFast");
	}
	
	public bool getRelentless()
	{
		return m_bRelentless;
	}
	
	public bool getFast()
	{
		return m_bFast;
	}
	
	public bool getRush()
	{
		return m_bRush;
	}
	
	private void Update ()
	{
		
		// Turns only when the player crosses to the other side, keeping the rotation in step with
		// m_bFacingLeft.
		if(transform.position.x < m_goPlayer.transform.position.x && m_bFacingLeft)
		{
			gameObject.transform.Rotate(new Vector3(0, 180, 0));
			m_bFacingLeft = false;
		}
		else
		{
			if(transform.position.x > m_goPlayer.transform.position.x && !m_bFacingLeft)
			{
				gameObject.transform.Rotate(new Vector3(0, 180, 0));
				m_bFacingLeft = true;
			}
		}
		
		// Takes two Lerp steps per frame: toward the player's x at the grouped y at
		// m_fZombieSpeed, then vertically at a fixed 0.15. A factor of deltaTime / dist * speed
		// moves about speed * deltaTime units whatever the distance; at speed 0.3 and deltaTime
		// 0.02 that is 0.006. When the step is longer than dist, Lerp clamps and the zombie lands
		// on the target.
		if(m_bMove && !m_bAttacking)
		{
			// The target y is capped at 0.085, so a player above that line is followed only up to
			// 0.085.
			if(m_goPlayer.transform.position.y + m_fGrouping <= 0.085f)
			{
				m_vFinalPosition = new Vector3(m_goPlayer.transform.position.x, m_goPlayer.transform.position.y + m_fGrouping, transform.position.z);
			}
			else
			{
				m_vFinalPosition = new Vector3(m_goPlayer.transform.position.x, 0.085f, transform.position.z);
			}
			
			var dist = Vector3.Distance(transform.position, m_vFinalPosition);
			gameObject.transform.position = Vector3.Lerp(transform.position, m_vFinalPosition, Time.deltaTime / dist * m_fZombieSpeed);
			
			if(m_goPlayer.transform.position.y + m_fGrouping <= 0.085f)
			{
				m_vFinalPosition = new Vector3(transform.position.x, m_goPlayer.transform.position.y + m_fGrouping, transform.position.z);
			}
			else
			{
				m_vFinalPosition = new Vector3(transform.position.x, 0.085f, transform.position.z);
			}

			var dist2 = Vector3.Distance(transform.position, m_vFinalPosition);
			gameObject.transform.position = Vector3.Lerp(transform.position, m_vFinalPosition, Time.deltaTime / dist2 * 0.15f);
		}
		else if(m_bMoveY && !m_bVomiting)
		{
			// When not chasing, the zombie realigns only if the player is more than 0.08 away in
			// y, so small differences cause no jitter.
			if(m_goPlayer.transform.position.y > transform.position.y +0.08f || m_goPlayer.transform.position.y < transform.position.y -0.08f)
			{
				if(m_goPlayer.transform.position.y + m_fGrouping <= 0.085f)
				{
					m_vFinalPosition = new Vector3(transform.position.x, m_goPlayer.transform.position.y + m_fGrouping, transform.position.z);
				}
				else
				{
					m_vFinalPosition = new Vector3(transform.position.x, 0.085f, transform.position.z);
				}
				
				var dist = Vector3.Distance(transform.position, m_vFinalPosition);
				gameObject.transform.position = Vector3.Lerp(transform.position, m_vFinalPosition, Time.deltaTime / dist * 0.15f);
			}
		}
	}
	
	private void OnTriggerEnter(Collider collision)
	{
	    // Contact stops movement and arms Attack. It also drops any vomit charges, so the next
	    // Vomit call turns the vomit collider off.
	    if(collision.name == "Player")
		{
			m_bMove = false;
			m_bMoveY = false;
			m_bAttack = true;
			if(m_iVomitCharges > 0)
			{
				m_iVomitCharges = 0;
			}
		}
		else
		{
			// Projectiles are matched by clone name. Pistol does 2 damage, rifle 1 and shotgun 3,
			// and each bullet is destroyed so it hits once. The explosion does 10 and is neither
			// destroyed nor counted as shot, so it makes no splat sound.
			if(collision.name == "PlayerBullet(Clone)")
			{
				Destroy(collision.gameObject);
				Hit(2, true);
			}
			else
			{
				if(collision.name == "RifleBullet(Clone)")
				{
					Destroy(collision.gameObject);
					Hit(1, true);
				}
				else
				{
					if(collision.name == "ShotgunBullet(Clone)")
					{
						Destroy(collision.gameObject);
						Hit(3, true);
					}			
					else
					{
						if(collision.name == "Explosion(Clone)")
						{
							Hit(10, false);
						}
					}
				}
			}
		}
    }
	
	private void OnTriggerStay(Collider collision)
	{
		if(collision.name == "Player")
		{
			// Forced off every frame of contact so nothing else restarts the chase while touching.
			m_bMove = false;
			
			// Sets depth by y: a zombie below the player moves to z 14.9, and one at or above it
			// moves to 15.1. Other zombies and NPCs are handled the same way below, using their z
			// ±0.01.
			if(transform.position.y < m_goPlayer.transform.position.y)
			{
				if(transform.position.z >= m_goPlayer.transform.position.z)
				{
					transform.position = new Vector3(transform.position.x, transform.position.y, 14.9f);
				}
			}
			else
			{
				if(transform.position.y >= m_goPlayer.transform.position.y)
				{
					if(transform.position.z <= m_goPlayer.transform.position.z)
					{
						transform.position = new Vector3(transform.position.x, transform.position.y, 15.1f);
					}
				}       		
			}
					
			// Starts the Attack loop once per contact; during a stagger m_bBlockAttack skips it,
			// and HitIE sets m_bOnce again afterwards.
			if(m_bOnce)
			{
				m_bOnce = false;
				if(!m_bBlockAttack)
				{
					StartCoroutine("Attack");
				}
			}
			
			if(m_bHit)
			{
				m_bHit = false;
				// Passes 1 damage, or 3 once the score is past 500.
				m_goPlayer.GetComponent<Player>().Hit(m_iZombiePower);
				m_bHitPlayer = true;
			}
		}
		
		if(collision.name == "Zombie(Clone)" || collision.name == "NPC(Clone)")
		{
			if(transform.position.y < collision.transform.position.y)
			{
				if(transform.position.z >= collision.transform.position.z)
				{
					transform.position = new Vector3(transform.position.x, transform.position.y, collision.transform.position.z-0.01f);
				}
			}
			else
			{
				if(transform.position.y > collision.transform.position.y)
				{
					if(transform.position.z <= collision.transform.position.z)
					{
						transform.position = new Vector3(transform.position.x, transform.position.y, collision.transform.position.z+0.01f);
					}
				}       		
			}
		}
	}
	
	private void OnTriggerExit(Collider collision)
	{
		if(collision.name == "Player" && !m_goPlayer.GetComponent<Player>().m_bDeath)
		{
			// When the player is dead, the zombie keeps its attack state as it is.
			m_bAttack = false;
			m_bOnce = true;
			m_bHit = false;
			// The next contact starts the loop anew, so only one runs.
			StopCoroutine("Attack");
			// PreventStuck turns the chase back on after 0.8 seconds.
			StartCoroutine("PreventStuck");
		}
	}
	
	/// <summary>
	/// Self-restarting loop: swings when the player is within 0.1 in y, otherwise retries every 0.2
	/// seconds; it runs until stopped by name in HitIE or when the player leaves.
	/// </summary>
	private IEnumerator Attack()
	{	
	    // A swing needs contact, no swing already running and no vomiting.
	    if(m_bAttack && !m_bAttacking && !m_bVomiting)
	    {
		    if(m_goPlayer.transform.position.y < transform.position.y + 0.1f)
			{
				if(m_goPlayer.transform.position.y > transform.position.y - 0.1f)
				{
					// Stopping PreventStuck keeps its pending restart from turning the chase on
					// mid-swing.
					StopCoroutine("PreventStuck");
					
					m_bAttacking = true;
					m_bMoveY = false;
					
					if(m_bRelentless)
					{
						StopCoroutine("HitIE");
					}

					var attackRand = Random.Range(0, 100);
					
					if(attackRand < 50)
					{
						anim.Play ("ZombieAttackDB");
					}
					else
					{
						anim.Play ("ZombieAttack");
					}
					
					if( GameObject.FindGameObjectsWithTag("ZAttack").Length < 3)
					{
						Instantiate(m_goAZombieAttack);
					}
					
					// The swing is a 0.4-second wind-up, then a 0.2-second damage window if the
					// player is still within 0.12 in y, then 0.4 seconds of recovery: 1.0 second
					// in all.
					yield return new WaitForSeconds(0.4f);
					
					if(m_goPlayer.transform.position.y < transform.position.y + 0.12f)
					{
						if(m_goPlayer.transform.position.y > transform.position.y - 0.12f)
						{
					    	m_bHit = true;
						}
					}
					
				    yield return new WaitForSeconds(0.2f);
					
					m_bHit = false;
				    yield return new WaitForSeconds(0.4f);
					
					// Restores the walk clip that matches the type; a relentless zombie that has
					// been hit keeps ZombieWalkHit.
					if(m_bRelentless && m_bSpeedChange)
					{
						anim.Play ("ZombieWalkHit");
					}
					else
					{
						if(m_bFast)
						{
							anim.Play ("ZombieWalkFast");
						}
						else
						{
							if(m_bRush)
							{
								anim.Play ("ZombieWalkRush");
							}
							else
							{
								anim.Play ("ZombieWalk");
							}
						}
					}
					
					anim.ClipFps += Random.Range(-1, 2);
					
					m_bAttacking = false;				
					// The loop restarts itself, and yield break ends this run so only one copy
					// continues.
					StartCoroutine("Attack");
					
					yield break;
				}
			}
		}
		
		// Between tries the zombie lines up with the player in y, ready for the next check.
		if(!m_bAttacking)
		{
			m_bMoveY = true;
		}

		yield return new WaitForSeconds(0.2f);
		StartCoroutine("Attack");
	}

	public void Hit(int hits, bool shooted)
	{
		// Public entry for damage; callers pass the damage and whether it came from a shot, which
		// adds a splat sound capped at three.
		StartCoroutine(HitIE(hits, shooted));
	}
	
	private IEnumerator HitIE(int hits, bool shooted)
	{
		if(shooted && GameObject.FindGameObjectsWithTag("ZHit").Length < 3)
		{
			Instantiate(m_goAHitSplat);
		}

		m_iHitPoints -= hits;
		
		if(m_iHitPoints > 0)
		{
			// Relentless zombies do not stagger. Their first surviving hit screams and drops the
			// speed to 0.25-0.3; later hits only switch to the hit walk when not in contact.
			if(m_bRelentless)
			{
				if(!m_bSpeedChange)
				{
					if(GameObject.FindGameObjectsWithTag("Scream").Length < 3)
					{
						Instantiate(m_goAZombieScream, new Vector3(transform.position.x, transform.position.y, 0f), Quaternion.identity);
					}
					
					m_fZombieSpeed = Random.Range(0.25f, 0.3f);
					m_bSpeedChange = true;
				}
				if(!m_bAttack && !m_bVomiting)
				{
					anim.Play ("ZombieWalkHit");
					anim.ClipFps += Random.Range(-1, 2);
				}
			}
			else
			{			
				if(m_bFast)
				{
					// Fast zombies start with 8 hit points, so any damage brings them to 7 or less
					// and makes them relentless. For example, a pistol hit leaves 6, and the next
					// hit goes through the relentless branch above.
					if(m_iHitPoints <= 7)
					{
						m_bRelentless = true;
						
						if(!m_bVomiting)
						{
							anim.Play ("ZombieWalkHit");
							anim.ClipFps += Random.Range(-1, 2);
						}
					}
					
					// Stagger: stops Attack, blocks a restart, plays the hit clip and halts the
					// chase for 0.6 seconds. The zombie then resumes at 11 or 13 frames per
					// second, and the next contact frame starts Attack again.
					StopCoroutine("Attack");
					m_bBlockAttack = true;
					m_bHit = false;
					
					if(!m_bVomiting)
					{
						anim.Play ("ZombieHit");
					}
					
					m_bMove = false;
					m_bAttacking = false;
					
					yield return new WaitForSeconds(0.6f);
					
					if(!m_bVomiting)
					{
						anim.Play ("ZombieWalkFast");
						
						if(Random.Range(0, 100) < 50)
						{
							anim.ClipFps = 11;
						}
						else
						{
							anim.ClipFps = 13;
						}
						
						m_bMove = true;
					}
					
					m_bOnce = true;
					m_bBlockAttack = false;
				}
				else
				{			
					StopCoroutine("Attack");
					m_bBlockAttack = true;
					m_bHit = false;

					if(!m_bVomiting)
					{
						anim.Play ("ZombieHit");
					}
					
					m_bMove = false;
					m_bAttacking = false;

					yield return new WaitForSeconds(0.6f);

					// If the zombie is vomiting, movement stays off here; VomitIE turns it back on
					// when it ends.
					if(!m_bVomiting)
					{
						if(m_bRush)
						{
							anim.Play ("ZombieWalkRush");
						}
						else
						{
							anim.Play ("ZombieWalk");
						}
						
						anim.ClipFps += Random.Range(-1, 2);
						m_bMove = true;	
					}
					
					m_bOnce = true;
					m_bBlockAttack = false;
				}
			}
		}
		// Only the hit that takes the last hit points kills, so two hits in one frame give one
		// death.
		else if(m_iHitPoints + hits > 0)
		{			
			// 10% of deaths drop an item. The 0-99 roll picks: 0-10 cash, 11-21 coins, 22-32
			// wallet, 33-43 cash roll, 44-54 key, 55 tools, 56-58 pistol ammo, 59-61 rifle ammo,
			// 62-64 shotgun ammo, 65-70 lighter, 71-78 lock picks, 79-86 needle, and nothing for
			// 87-99.
			var chance = Random.Range(0, 100);
			// The drop appears 0.4 below the zombie at z 15.1.
			var pos = new Vector3(transform.position.x, transform.position.y - 0.4f, 15.1f);
			
			if(chance < 10)
			{
				var item = Random.Range(0, 100);
				
				if(item < 11)
				{
					Instantiate(m_goCash, pos, Quaternion.identity);
					Instantiate(m_goAMoneyDrop);
				}
				else
				{
					if(item < 22)
					{
						Instantiate(m_goCoins, pos, Quaternion.identity);
						Instantiate(m_goAMoneyDrop);
					}
					else
					{
						if(item < 33)
						{
							Instantiate(m_goWallet, pos, Quaternion.identity);
							Instantiate(m_goAMoneyDrop);
						}		
						else
						{
							if(item < 44)
							{
								Instantiate(m_goCashRoll, pos, Quaternion.identity);
								Instantiate(m_goAMoneyDrop);
							}
							else
							{
								if(item < 55)
								{
									Instantiate(m_goKey, pos, Quaternion.identity);
									Instantiate(m_goAKeyDrop);
								}
								else
								{
									if(item < 56)
									{
										Instantiate(m_goTools, pos, Quaternion.identity);
										Instantiate(m_goAItemDrop);
									}
									else
									{
										if(item < 58.8)
										{
											Instantiate(m_goPistolAmmo, pos, Quaternion.identity);
											Instantiate(m_goAItemDrop);
										}
										else
										{
											if(item < 61.6)
											{
												Instantiate(m_goRifleAmmo, pos, Quaternion.identity);
												Instantiate(m_goAItemDrop);
											}
											else
											{
												if(item < 64.4)
												{
													Instantiate(m_goShotgunAmmo, pos, Quaternion.identity);
													Instantiate(m_goAItemDrop);
												}
												else
												{
													if(item < 70.4)
													{
														Instantiate(m_goLighter, pos, Quaternion.identity);
														Instantiate(m_goAItemDrop);
													}
													else
													{
														// The needle band's top is fixed at 86.4, so raising
														// chanceIncrease widens the lock-pick band and
														// narrows the needle band.
														float chanceIncrease = 8;
														float itemChance = 70.4f + chanceIncrease;
														
														if(item < itemChance)
														{
															Instantiate(m_goLockPicks, pos, Quaternion.identity);
															Instantiate(m_goAKeyDrop);
														}
														else
														{
															if(item <= 86.4)
															{
																Instantiate(m_goNeedle, pos, Quaternion.identity);
																Instantiate(m_goAItemDrop);
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}	
				}
			}
			
			if(GameObject.FindGameObjectsWithTag("Scream").Length < 3)
			{
				Instantiate(m_goAZombieScream, new Vector3(transform.position.x, transform.position.y, 0f), Quaternion.identity);
			}

			var pos1 = new Vector3(transform.position.x, transform.position.y, 15.1f);
			// The death object keeps the zombie's rotation, so it faces the same way.
			Instantiate(m_goZombieDeath, pos1, transform.rotation);

			// Needs an object named "SceneController" with a SceneController component.
			GameObject.Find("SceneController").GetComponent<SceneController>().AddScore(1);
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Brings back the chase after the player leaves; Attack stops it if a swing starts first.
	/// </summary>
	private IEnumerator PreventStuck()
	{
	    yield return new WaitForSeconds(0.8f);
		m_bMove = true;
		m_bAttacking = false;
	}
	
	/// <summary>
	/// Moves the zombie 1.5 from the player: to the right when getRotateLeft is true, else to the
	/// left, the reverse of Start's facing-side rule. It only turns the zombie to face right;
	/// Update handles turning back.
	/// </summary>
	public void ReStart()
	{
		var randY = Random.Range(-0.26f, -0.03f);
		
		if(m_goPlayer.GetComponent<Player>().getRotateLeft())
		{
			transform.position = new Vector3(m_goPlayer.transform.position.x + 1.5f, randY, transform.position.z);
		}
		else
		{
			transform.position = new Vector3(m_goPlayer.transform.position.x - 1.5f, randY, transform.position.z);
		}
		
		if(transform.position.x < m_goPlayer.transform.position.x && m_bFacingLeft)
		{
			gameObject.transform.Rotate(new Vector3(0, 180, 0));
			m_bFacingLeft = false;
		}
	}


	private void VomitChance()
	{
		var chance = Random.Range(0, 100);

		if(chance < 15)
		{
			// 15% of zombies vomit. Rounding 2.0-3.4 gives 2 or 3 charges.
			m_iVomitCharges = (int)Mathf.Round(Random.Range(2.0f, 3.4f));
			m_goVomitCollider.SetActive(true);
		}
	}
	
	public void Vomit()
	{
		// m_bVomiting blocks a second shot while one is running. The charge is taken before the
		// coroutine starts, so spending the last one turns the collider off at once; with no
		// charges left, the collider is simply turned off.
		if(!m_bVomiting)
		{	
			if(m_iVomitCharges > 0)
			{
				m_iVomitCharges--;
				m_bVomiting = true;
			 	StartCoroutine("VomitIE");
				
				if(m_iVomitCharges <=0)
				{
					m_goVomitCollider.SetActive(false);
				}
			}
			else
			{
				m_goVomitCollider.SetActive(false);
			}
		}
	}

	
	/// <summary>
	/// Freezes the zombie and plays the vomit clip, with the sound at 0.3 seconds and the
	/// projectile at 0.4 seconds. After 0.45 more seconds it restores the walk clip and movement.
	/// </summary>
	private IEnumerator VomitIE()
	{
		m_bMove = false;
		m_bMoveY = false;
		anim.Play ("ZombieVomit");
		
		yield return new WaitForSeconds(0.3f);
			
		
		Instantiate(m_goAZombieVomit);
		
		yield return new WaitForSeconds(0.1f);
		
		// The projectile starts 0.16 ahead on the facing side and 0.255 up at z 14.9, with a
		// direction flag matching the facing.
		if(!m_bFacingLeft)
		{
			GameObject goVomitIns = Instantiate(m_goVomit, new Vector3(gameObject.transform.position.x+0.16f, gameObject.transform.position.y + 0.255f, 14.9f), gameObject.transform.rotation) as GameObject;
			goVomitIns.GetComponent<Vomit>().m_bMoveR = true;
		}
		else
		{
			GameObject goVomitIns = Instantiate(m_goVomit, new Vector3(gameObject.transform.position.x-0.16f, gameObject.transform.position.y + 0.255f, 14.9f), gameObject.transform.rotation) as GameObject;
			goVomitIns.GetComponent<Vomit>().m_bMoveL = true;
		}
		
		yield return new WaitForSeconds(0.45f);
		
		if(m_bRelentless)
		{
			anim.Play ("ZombieWalkHit");
		}
		else
		{
			if(m_bFast)
			{
				anim.Play ("ZombieWalkFast");
			}
			else
			{
				if(m_bRush)
				{
					anim.Play ("ZombieWalkRush");
				}
				else
				{
					anim.Play ("ZombieWalk");
				}
			}
		}
		
		m_bMove = true;
		m_bMoveY = true;
		m_bVomiting = false;
		
		// Remaining charges chain another shot after 0.5 seconds; contact with the player zeroes
		// the charges and ends the chain.
		if(m_iVomitCharges > 0)
		{
			yield return new WaitForSeconds(0.5f);
			Vomit();
		}
	}
}
