/*
 * Fills the stats screen from saved PlayerPrefs values when it starts. Five counters are written
 * to text meshes, up to four stars are hidden by score band, and each news clip whose saved flag
 * is nonzero is switched on. News is called separately to show one clip's sprite in the m_goNews
 * display. PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save shows zero counts, no
 * stars and no clips.
 */
using UnityEngine;

public class StatsFiller : MonoBehaviour {
	
	public tk2dTextMesh m_tkmEncounters;
	public tk2dTextMesh m_tkmKills;
	public tk2dTextMesh m_tkmMoneyCollected;
	public tk2dTextMesh m_tkmTowns;
	public tk2dTextMesh m_tkmMostKills;
	
	public GameObject m_goNews;
	
	public GameObject m_goStar1;
	public GameObject m_goStar2;
	public GameObject m_goStar3;
	public GameObject m_goStar4;

	public GameObject m_goNews1;
	public GameObject m_goNews2;
	public GameObject m_goNews3;
	public GameObject m_goNews4;
	public GameObject m_goNews5;
	public GameObject m_goNews6;
	public GameObject m_goNews7;
	public GameObject m_goNews8;
	public GameObject m_goNews9;

	// Use this for initialization
	void Start () {
		FillLabels();
		
		SetStars();
		
		NewsClips();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void FillLabels(){
		// show stats
		m_tkmEncounters.text = PlayerPrefs.GetInt("Survivors").ToString();
		// Commit makes the text mesh rebuild with the new text, so each label needs it after its
		// text is set.
		m_tkmEncounters.Commit();
		
		m_tkmKills.text = PlayerPrefs.GetInt("Score").ToString();
		m_tkmKills.Commit();
		
		m_tkmMoneyCollected.text = PlayerPrefs.GetInt("Money").ToString();
		m_tkmMoneyCollected.Commit();
		
		m_tkmTowns.text = PlayerPrefs.GetInt("Level").ToString();
		m_tkmTowns.Commit();
		
		m_tkmMostKills.text = PlayerPrefs.GetInt("HighScore").ToString();
		m_tkmMostKills.Commit();
	}
	
	void SetStars(){
		// Stars are only hidden here, never shown, so a score of 3000 or more keeps all four as
		// the scene has them. For example, 450 falls in the 300–999 band and leaves stars 1 and 2
		// visible, while a negative score hides all four.
		int points = PlayerPrefs.GetInt("Score");
		
		if(points < 100){
			
			m_goStar1.SetActive(false);
			m_goStar2.SetActive(false);
			m_goStar3.SetActive(false);
			m_goStar4.SetActive(false);
			
		} else if(points >= 100 && points < 300) {
			
			m_goStar2.SetActive(false);
			m_goStar3.SetActive(false);
			m_goStar4.SetActive(false);
			
		} else if(points >= 300 && points < 1000) {
			
			m_goStar3.SetActive(false);
			m_goStar4.SetActive(false);
			
		} else if(points >= 1000 && points < 3000) {
			
			m_goStar4.SetActive(false);
			
		}
	}
	
	void NewsClips(){
		
		// Each clip is only switched on here, so a zero flag leaves that clip in whatever state
		// the scene gave it.
		if(PlayerPrefs.GetInt("News1") != 0){
			m_goNews1.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("News2") != 0){
			m_goNews2.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("News3") != 0){
			m_goNews3.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("News4") != 0){
			m_goNews4.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("News5") != 0){
			m_goNews5.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("News6") != 0){
			m_goNews6.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("News7") != 0){
			m_goNews7.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("News8") != 0){
			m_goNews8.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("News9") != 0){
			m_goNews9.SetActive(true);
		}
	}
	
	/// <summary>
	/// A value outside 1–9 leaves the sprite as it was, but the display is still activated.
	/// </summary>
	public void News(int news){
		tk2dSprite sprite = m_goNews.GetComponent<tk2dSprite>();
		
		if(news == 1){
			sprite.SetSprite("NewsClip_001");
		} else if (news == 2){
			sprite.SetSprite("NewsClip_002");
		} else if (news == 3){
			sprite.SetSprite("NewsClip_003");
		} else if (news == 4){
			sprite.SetSprite("NewsClip_004");
		} else if (news == 5){
			sprite.SetSprite("NewsClip_005");
		} else if (news == 6){
			sprite.SetSprite("NewsClip_006");
		} else if (news == 7){
			sprite.SetSprite("NewsClip_007");
		} else if (news == 8){
			sprite.SetSprite("NewsClip_008");
		} else if (news == 9){
			sprite.SetSprite("NewsClip_009");
		}
		
		m_goNews.SetActive(true);
	}
}
