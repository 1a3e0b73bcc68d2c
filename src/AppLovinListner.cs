using UnityEngine;

public class AppLovinListner : MonoBehaviour {

	// The AppLovin SDK calls this by name on the object that AdsManager hands it.
	void onAppLovinEventReceived (string ev) {
		AdsManager.Instance.onAppLovinEventReceived (ev);
	}
}
