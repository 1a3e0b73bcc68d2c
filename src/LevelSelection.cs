/*
 * Level selection screen that shows a banner and marks each level locked or unlocked from
 * PlayerPrefs flags. Clicking an unlocked level loads the game scene five seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {
	public GameObject[] LockImages;
	public GameObject[] LevelText;
	public GameObject[] GoodImage;
	public GameObject[] CrosImage;
	public int level;
	public GameObject LoadingPanel;

	void Start(){
		AdsManager.Instance.ShowAbsoluteBannerAd (admob.AdSize.Banner, admob.AdPosition.BOTTOM_LEFT, 0, "MyBanner");
		// Level 0 is always unlocked.
		PlayerPrefs.SetInt ("Level"+0, 1);
	

		
		// The bound is LevelText.Length, so the other three arrays need at least that many
		// entries.
		for (int i = 0; i < LevelText.Length; i++) {
			if (PlayerPrefs.GetInt ("Level" + i) == 1) {
				LockImages[i].SetActive(false);
				CrosImage[i].SetActive(false);
				GoodImage[i].SetActive (true);
				LevelText[i].SetActive(true);
				
			} else {
				LockImages[i].SetActive(true);
				CrosImage[i].SetActive(true);
				GoodImage[i].SetActive (false);
				LevelText[i].SetActive(false);
				
			}
		}


		Time.timeScale = 1;


	}

	void Update () {


		if (Input.GetKeyDown(KeyCode.Escape))
		{
			SceneManager.LoadScene ("CarSelection");
		}



	}
	
	public void OnLevelClick (int level) {

		if (PlayerPrefs.GetInt ("Level" + level) == 1) {
			print ("Level:"+level);
			PlayerPrefs.SetInt ("Level", level);
			
			LoadingPanel.SetActive (true);


			// Game is called by name after five seconds, so renaming that method breaks loading.
			Invoke("Game",5);
			
			PlayerPrefs.SetInt ("Set", 0);
			
			PlayerPrefs.SetInt ("Choice", 0);

					}
		// Shown on every click, even on a locked level.
		AdsManager.Instance.ShowAd (AdsManager.AdTypeToShow.LEVEL_SELECTION);


		
		
	
	}

	void Game ()
	{
		
		SceneManager.LoadScene ("GameScene");
	}
}
