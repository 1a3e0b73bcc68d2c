/*
 * Runs the main menu. Play sets the static Now flag and shows a loading panel, after which Update
 * advances a fill bar each frame until it reaches 100 and loads the car selection scene. The other
 * handlers open store pages, share through an Android intent, or show and hide a quit panel with
 * an ad before quitting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MenuManger : MonoBehaviour {
    public GameObject QuitPanel;
    public GameObject LoadingPanel;
    public GameObject fillbar;
    public float CurrentAmount;
    public float Speed;
    public static bool Now = false;
    public Text LoadingIndicator;

    public AudioSource[] Audio;

    void Start()
    {
        // Static Now survives scene loads, so it is cleared here along with the fill. timeScale 1
        // lets deltaTime drive the bar.
        Time.timeScale = 1;
        fillbar.GetComponent<Image>().fillAmount = 0;
        Now = false;
        QuitPanel.SetActive(false);
        AdsManager.Instance.ShowAbsoluteBannerAd(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "MyBanner");

    }

    void Update()
    {
        if (Now)
        {
            LoadingWorks();
        }


    }
    public void Play()
    {
		
        // Audio needs at least two sources: index 1 starts and index 0 stops.
        Audio[1].Play();
        Audio[0].Stop();
        Now = true;
        LoadingPanel.SetActive(true);
    }
    public void More()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Brarorix+Coder");
    }

    public void Share()
    {
        // Builds an ACTION_SEND intent with a text/plain type and subject and body extras, then
        // starts it from Unity's current activity. This works only on Android.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Car Stunt Challenge");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "market://details?id=https://play.google.com/store/apps/details?id=com.carstunt.challenge");
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

    public void Like()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.carstunt.challenge");
    }

    public void Quit()
    {
        QuitPanel.SetActive(true);
        AdsManager.Instance.ShowAd(AdsManager.AdTypeToShow.QUIT);
    }

    public void YesQuit()
    {
        Application.Quit();
    }

    public void NoQuit()
    {
        QuitPanel.SetActive(false);
    }
    private void LoadingWorks()
    {
        if (CurrentAmount < 100)
        {
            CurrentAmount += Time.deltaTime * Speed;
        }
        else if (CurrentAmount >= 100)
        {
            SceneManager.LoadScene("CarSelection");
            Now = false;

        }
        fillbar.GetComponent<Image>().fillAmount = CurrentAmount / 100;

        // The #### format prints nothing for 0 and rounds other values, so 42.6 shows as 43%.
        LoadingIndicator.text = CurrentAmount.ToString("####") + "%";

    }
}
