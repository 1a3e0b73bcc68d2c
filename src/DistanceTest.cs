/*
 * Grants a continue through a rewarded ad. The ad callback restores time, adds one to the
 * PlayerPrefs Choice count and reloads the current scene. Update zeroes the Set preference on
 * every frame once Choice equals 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DistanceTest : MonoBehaviour {

    private Vector3 myPosition;
    private Vector3 myRotation;
    public GameObject point;
    public Transform[] posTransform;
    

	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
        if(PlayerPrefs.GetInt("Choice")==3)
        {
            PlayerPrefs.SetInt("Set", 0);
        }
              
        print("Get"+PlayerPrefs.GetInt("Choice"));
        print("Set"+PlayerPrefs.GetInt("Set"));
        



    }

    public void GetContinue() {
        if(AdsManager.Instance.IsUnityReady()==true)
        {
			if(AdsManager.Instance.IsUnityReady()==true)
			{
				AdsManager.Instance.ShowUnityRewarded (GiveContinue);
			}
			else if(AdsManager.Instance.IsAdmobReady()==true)
			{
				AdsManager.Instance.ShowAdmobRewardedVideo(GiveContinue);
			}
			else if(AdsManager.Instance.isAppLovinAvailable()==true)
			{
				AdsManager.Instance.ShowAppLovinRewarded(GiveContinue);

			}

        }
    }

    /// <summary>
    /// Each continue adds one to Choice, so starting from 0 the third continue makes Update clear
    /// Set.
    /// </summary>
    public void GiveContinue() {
        GameController.nothing = true;
        Time.timeScale = 1;
        PlayerPrefs.SetInt("Choice", PlayerPrefs.GetInt("Choice") + 1);
        Application.LoadLevel(Application.loadedLevel);
    }
}
