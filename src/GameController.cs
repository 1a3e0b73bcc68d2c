using UnityEngine;

public class GameController : MonoBehaviour {

	public static bool nothing;
	public GameObject[] Cars;
	public GameObject[] Levels;
	public GameObject LevelCompletePanel;
	public GameObject LevelFailPanel;

	void Start () {
		// Only the car and the level the player chose are shown.
		for (int i = 0; i < Cars.Length; i++) {
			Cars[i].SetActive (i == PlayerPrefs.GetInt ("Car"));
		}
		for (int i = 0; i < Levels.Length; i++) {
			Levels[i].SetActive (i == PlayerPrefs.GetInt ("Level"));
		}
	}

	public void LevelComplete () {
		// Unlocks the next level in the store that LevelSelection reads.
		PlayerPrefs.SetInt ("Level" + (PlayerPrefs.GetInt ("Level") + 1), 1);
		LevelCompletePanel.SetActive (true);
	}

	public void LevelFail () {
		LevelFailPanel.SetActive (true);
	}
}
