/*
 * Slows game time to 0.7 while a Player-tagged object touches this collider, and restores 1 when
 * contact ends.
 */
using UnityEngine;

public class WreckSlow : MonoBehaviour {
	void OnCollisionEnter (Collision col) {
		if (col.gameObject.tag == "Player") {
			print("Col");
			Time.timeScale = 0.7f;
		}
	}

	void OnCollisionExit (Collision col){
		if (col.gameObject.tag == "Player") {
			print("Exit");
			Time.timeScale = 1f;
		}
	}
}
