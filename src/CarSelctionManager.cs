/*
 * Drives a car selection screen. Each slot's buttons, lock image and counter text are shown or
 * hidden from the PlayerPrefs flag "Car"+index, and a rewarded ad unlocks the slot last picked
 * through SpriteSetting. Picking a car stores its index and runs a timed loading bar before the
 * scene changes. The static Right flag links Select to Update, which advances the bar each frame.
 * SpriteSetting writes parameterOnClick, and Rewarded and the counter text read it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CarSelctionManager : MonoBehaviour {

    public GameObject[] Cars;
    public int SelectedCar;

    public GameObject[] WatchVideoBtn;
    public GameObject[] LockImage;
    public GameObject[] SelectBtn;

    public GameObject[] sprites;
    public GameObject LoadingPanel;
    public GameObject fillbar;
    public float CurrentAmount;
    public float Speed;
    public static bool Right;
    public Text LoadingIndicator;

    public AudioSource[] Audio;
    public static bool NotShow;
    public int Rewardedcar;
    private int parameterOnClick;
    public float VideoCounter;
    public float VideoCounter1;
    public Text[] CounterText;
    void Start () {

        // Static fields keep their value across scene loads, so the loading flag is cleared here.
        // timeScale 1 keeps Time.deltaTime, and with it the bar, moving.
        Right = false;
        Time.timeScale = 1;

        // Slot 0 is always unlocked, which also leaves LockImage[0] hidden after ActivateCar.
        PlayerPrefs.SetInt("Car0", 1);
        SelectedCar = 0;
        ActivateCar();

        AdsManager.Instance.ShowAbsoluteBannerAd(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "MyBanner");


        NotShow = false;
        VideoCounter = 2;
        CounterText[parameterOnClick].text = "Watch" + VideoCounter + "Video";

    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            SceneManager.LoadScene("MainMenu");
        }


        if (Right) {
            LoadingWorks();
        }
        print(" PlayerPrefs.GetInt(\"Rewardedcar\",0)  " + PlayerPrefs.GetInt("Rewardedcar", 0));
        CounterText[parameterOnClick].text = "Watch  "+ VideoCounter + "  Video";

    }

    public void Select(int car) {
        Right = true;
        Audio[1].Play();
        Audio[0].Stop();
        LoadingPanel.SetActive(true);

        PlayerPrefs.SetInt("Car", car);
    }

    public void SpriteSetting(int param) {
        parameterOnClick = param;
        for(int i=0;i<sprites.Length; i++) {
            if (i != param) {
                sprites[i].SetActive(false);
            }
        }
        sprites[param].SetActive(true);
    }
    /// <summary>
    /// Slots whose flag is 1 show only the select button. Any other value, including a missing key
    /// read as 0, shows the watch-video button, the lock and the counter.
    /// </summary>
    private void ActivateCar() {
        for(int i = 0; i < SelectBtn.Length; i++) {
            if (PlayerPrefs.GetInt("Car" + i) == 1) {
                SelectBtn[i].SetActive(true);
                WatchVideoBtn[i].SetActive(false);
                LockImage[i].SetActive(false);
                CounterText[i].enabled = false;
            } else {
                SelectBtn[i].SetActive(false);
                WatchVideoBtn[i].SetActive(true);
                LockImage[i].SetActive(true);
                CounterText[i].enabled = true;
            }
        }
    }
    public void Unlock() {
       
        if(AdsManager.Instance.IsUnityReady()==true)
		{
		AdsManager.Instance.ShowUnityRewarded (Rewarded);
		}
		else if(AdsManager.Instance.IsAdmobReady()==true)
		{
		AdsManager.Instance.ShowAdmobRewardedVideo(Rewarded);
		}
		else if(AdsManager.Instance.isAppLovinAvailable()==true)
		{
		AdsManager.Instance.ShowAppLovinRewarded(Rewarded);
		}

    }
    /// <summary>
    /// The &amp;&amp; stops early unless the chosen slot is locked and the slot before it is open.
    /// Cars therefore unlock in order, and slot 0 never reaches the index-1 read.
    /// </summary>
    public void Rewarded()
    {
        if (LockImage[parameterOnClick].activeSelf && !LockImage[parameterOnClick-1].activeSelf)
        {
            // Counts 2, 1, then back to 2; the car unlocks on the second video.
            VideoCounter--;
            if(VideoCounter==0)
            {
                VideoCounter = 2;
                PlayerPrefs.SetInt("Car" + parameterOnClick, 1);
                ActivateCar();
            }
        }

    }
	private void LoadingWorks()
	{
		if(CurrentAmount < 100)
		{
			// With Speed 50 at 50 frames per second, each frame adds 1, so the bar fills in about
			// two seconds. The scene loads on the frame after the amount reaches 100.
			CurrentAmount += Time.deltaTime * Speed;
		}
		else if(CurrentAmount >= 100)
		{
			SceneManager.LoadScene ("LevelSelection");
			Right = false;

		}
		fillbar.GetComponent<Image> ().fillAmount = CurrentAmount / 100;

		LoadingIndicator.text = CurrentAmount.ToString ("####") + "%";

	}

}
