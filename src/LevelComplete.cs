/*
 * A Player-tagged collider entering this trigger completes the level, shows an ad and restores
 * normal time scale.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {

	void OnTriggerEnter (Collider victim) {
		if (victim.transform.tag == "Player") {
			FindObjectOfType<GameController> ().GetComponent<GameController> ().LevelComplete ();
			AdsManager.Instance.ShowAd (AdsManager.AdTypeToShow.LEVEL_SELECTION);
			Time.timeScale = 1;
		}
	}
}
