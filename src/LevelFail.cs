/*
 * Invisible trigger: a Player-tagged collider entering it fails the level, shows an ad and
 * restores normal time scale.
 */
using UnityEngine;

public class LevelFail : MonoBehaviour {

	void Awake () {
		GetComponent <MeshRenderer> ().enabled = false;
	}
	
	void OnTriggerEnter (Collider victim) {
		if (victim.transform.tag == "Player") {
			FindObjectOfType<GameController> ().GetComponent<GameController> ().LevelFail ();
			
			AdsManager.Instance.ShowAd (AdsManager.AdTypeToShow.LAVEL_FAILED);
			
			Time.timeScale = 1;
		}
	}
}
