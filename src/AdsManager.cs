/*
 * Wraps several ad SDKs behind one lazily created singleton that initialises each enabled
 * provider, routes show requests through per-provider fallback chains, and passes rewarded-video
 * results to a caller-supplied callback. Reading Instance the first time runs the constructor,
 * which creates a persistent listener object and then calls InitialiseAds. The SDKs are set up
 * only when PlayerPrefs holds no remove-ads purchase. Interstitial requests go through ShowAd,
 * which enforces a 20 second gap. Rewarded requests store an Action in one shared field; the SDK
 * event handlers invoke it on success or show an error popup built from a Resources prefab.
 * Banner, rating, more-apps, share and analytics helpers sit alongside.
 */
using UnityEngine;
using System;
using admob;
using Heyzap;
using AdColony;
using UnityEngine.Advertisements;
using StartApp;
using UnityEngine.UI;
using google.service.game;

public class AdsManager
{
	/// <summary>
	/// Ten position codes: 0 for absolute placement, and 1 through 9 running row by row from
	/// top-left to bottom-right.
	/// </summary>
	public static readonly int ABSOLUTE = 0;
	public static readonly int TOP_LEFT = 1;
	public static readonly int TOP_CENTER = 2;
	public static readonly int TOP_RIGHT = 3;
	public static readonly int MIDDLE_LEFT = 4;
	public static readonly int MIDDLE_CENTER = 5;
	public static readonly int MIDDLE_RIGHT = 6;
	public static readonly int BOTTOM_LEFT = 7;
	public static readonly int BOTTOM_CENTER = 8;
	public static readonly int BOTTOM_RIGHT = 9;
	/// <summary>
	/// Preset banner dimensions in width, height order; the AdSize method below builds any other
	/// size.
	/// </summary>
	public static readonly AdSize Banner = new AdSize(320, 50);
    public static readonly AdSize MediumRectangle = new AdSize(300, 250);
	public static readonly AdSize IABBanner = new AdSize(468, 60);
	public static readonly AdSize Leaderboard = new AdSize(728, 90);
	public static readonly AdSize WideSkyscraper = new AdSize(120, 600);
	public static readonly AdSize SmartBanner = new AdSize(-1, -2);
	
	/// <summary>
	/// Gate for the private constructor. Instance sets it true just before construction and the
	/// constructor clears it, so a construction without it logs an error but still proceeds.
	/// </summary>
	private static bool allowConstructor = false;
	
	/// <summary>
	/// False once remove-ads has been bought. Most show methods test it first, and RemoveAd clears
	/// it at runtime.
	/// </summary>
	public bool isEnabled = true;
	
	/// <summary>
	/// Per-provider switches, tested before the SDK calls. UNITY_AD is recomputed from UNITY_AD_ID
	/// in the constructor, so its value here is overwritten.
	/// </summary>
	private bool UNITY_AD = true;
	private bool ADMOB_AD = true;
	private bool HEYZAP_AD = true;
	private bool APPLOVIN_AD = true;
	private bool ADCOLONY_AD = true;
	private bool VUNGLE_AD = true;
	private bool STARTAPP_AD = true;
	
	/**_________________________Note about ADS_______________________**/
	// false --- you are removing those ads
	// true  --- you are going to use them with true ids

	public bool showLog = true;
	/**_________________________ IDs for Ads_______________________**/
	
	private string ADMOB_ID_BANNER = "YOUR_ADMOB_BANNER_ID";
	private string ADMOB_ID_INTERSTITIAL = "YOUR_ADMOB_INTERSTITIAL_ID";
    private string ADMOB_ID_NATIVE = string.Empty;
	/// <summary>
	/// An empty rewarded ID skips AdMob rewarded loading in InitialiseAds and makes IsAdmobReady
	/// return false.
	/// </summary>
	private string ADMOB_ID_REWARDED = string.Empty;
	private string HEYZAP_AD_PUB_ID = "YOUR_HEYZAP_PUBLISHER_ID";
	private string UNITY_AD_ID = "YOUR_UNITY_GAME_ID";
	private string ADCOLONY_AD_ID = string.Empty;
	/// <summary>
	/// Index 0 is the AdColony interstitial zone and index 1 the rewarded zone. The handlers in
	/// RegisterForAdsCallbacks tell cached ads apart by comparing against index 1.
	/// </summary>
	private string[] AC_zoneIds = { string.Empty, string.Empty };
	private string VUNGLE_APP_ID = string.Empty;
	/// <summary>
	/// Index 0 serves every plain Vungle interstitial play and index 1 the rewarded one, which is
	/// preloaded at start-up.
	/// </summary>
	private string[] VUNGLE_PLACEMENTS = { "YOUR_VUNGLE_DEFAULT_PLACEMENT", "YOUR_VUNGLE_REWARDED_PLACEMENT" };
	private string APPLOVIN_SDK_KEY = string.Empty;
	private string STARTAPP_AD_ID = string.Empty;

    /// <summary>
    /// Placement that the Unity rewarded methods check and show; ShowUnityRewarded replaces an
    /// empty value with null.
    /// </summary>
    private string UnityRewardedZoneID = "rewardedVideo";

	private string appleAPPID = string.Empty;
	private string iosPUBID = string.Empty;
	private string androidAPPID = "com.carstunt.challenge";
	private string androidPUBID = "Example+Studio";
	
	private string ProductName = "Car Stunt Challenge";
	
	public enum AdTypeToShow{
		MAIN_MENU,
		STORE,
		LEVEL_SELECTION,
		LAVEL_FAILED,
		LAVEL_COMPLETE,
		GAME_PAUSED,
		GAME_OVER,
		QUIT,
		BACK_MENU,
		ADMOB_INST,
		UNITY_VIDEO,
		HEYZAP_INST,
		ADCOLONY_INST,
		VUNGLE_INST,
		START_APP_INST,
		APP_LOVIN_INST,
		RANDOM,
        
	};
	
	
	//delay time
	private float delayTime;
	public GameObject ErrorAlert;
	/// <summary>
	/// The single pending reward callback, shared by all providers. Each rewarded show method
	/// overwrites it, and whichever SDK next reports a reward invokes the one stored last. It is
	/// not cleared after being invoked.
	/// </summary>
	private Action _handleReward_Completed;
	/// <summary>
	/// AdColony ads cached by the OnRequestInterstitial handler: the rewarded zone fills
	/// _Rewarded_ad and any other zone fills _ad. Both are null until the first fill arrives.
	/// </summary>
	private InterstitialAd _ad;
	private InterstitialAd _Rewarded_ad;
	/// <summary>
	/// True while a rewarded Vungle or AppLovin flow is pending. It decides whether finish and
	/// load-failure events pay out or show the error popup. ShowAd and ShowVungleInterstitial reset
	/// it.
	/// </summary>
	private bool isRewarded;
	/// <summary>
	/// Round-robin cursor for the RANDOM case, starting at -1.
	/// </summary>
	private int rand = -1;
	
	private static AdsManager _instance;
	
	/// <summary>
	/// GameObject created by the constructor; AppLovin is given its name.
	/// </summary>
	private static GameObject listener;
	
	private AdsManager()
	{
		if (!AdsManager.allowConstructor) {
			Debug.LogError("Constructor na use karo bhai.");
		}
		AdsManager.allowConstructor = false;

		// Must exist before InitialiseAds, because the AppLovin setup reads listener.name.
		listener = new GameObject("AppLovinListner");

		listener.AddComponent<AppLovinListner>();

		// Keeps the listener alive across scene loads, so it outlasts the scene it was created in.
		GameObject.DontDestroyOnLoad(listener);

		// Prefab for every failure popup. Each popup writes to the Text component at child 0 of
		// child 0, so the prefab needs that layout or those lines throw.
		ErrorAlert = Resources.Load("NetworkError") as GameObject;

		// Accepts only IDs longer than three characters. A three-character ID such as abc gives
		// false and skips Unity Ads entirely.
		UNITY_AD = UNITY_AD_ID != null && UNITY_AD_ID.Length>3;
		
		InitialiseAds();
	}
	
	/// <summary>
	/// The first read runs the constructor and with it all SDK initialisation, so the first access
	/// decides when ads start loading.
	/// </summary>
	public static AdsManager Instance{
		get{

			if(_instance == null)
			{
				AdsManager.allowConstructor = true;
				
				_instance = new AdsManager();

			}
				
			return _instance;
		}
	}

	public static AdSize AdSize(int w, int h)
	{
		return new AdSize(w, h);
	}
	
	private void InitialiseAds(){

		// The purchase flag is read once, here. If it is set, no SDK is initialised for this
		// instance's lifetime; RemoveAd later only flips isEnabled.
		isEnabled = !isRemoveAdsPurchased();

		if (isEnabled) {

			if(UNITY_AD) {
				Advertisement.Initialize(UNITY_AD_ID);
			}
			
			if(ADMOB_AD){
				// Initialises AdMob with the banner and interstitial IDs and starts the first
				// interstitial load, so one can be ready for the first ShowAd.
				Admob.Instance().initAdmob(ADMOB_ID_BANNER,ADMOB_ID_INTERSTITIAL);
				Admob.Instance().loadInterstitial();
				// The rewarded handler is subscribed only when a rewarded ID exists, so without
				// one ShowAdmobRewardedResult never runs.
				if(ADMOB_ID_REWARDED != string.Empty)
				{
					Admob.Instance().loadRewardedVideo(ADMOB_ID_REWARDED);
					Admob.Instance().rewardedVideoEventHandler += ShowAdmobRewardedResult;
				}
			}
			
			if(HEYZAP_AD){
				HeyzapAds.Start(HEYZAP_AD_PUB_ID,HeyzapAds.FLAG_NO_OPTIONS);
			}
			
			if (ADCOLONY_AD) {
				ConfigureAds();
			}
			
			if (VUNGLE_AD) {
				
				Vungle.init(VUNGLE_APP_ID, VUNGLE_PLACEMENTS);
				Vungle.onInitializeEvent += () => {
					if(showLog){Debug.Log("SDK initialized=" + VUNGLE_APP_ID);}
				};

				// One handler serves both placements; onAdFinishedEvent chooses between paying out
				// and reloading.
				Vungle.onAdFinishedEvent += onAdFinishedEvent;
                // Preloads the rewarded placement. The interstitial placement loads on demand
                // through isVungleAvailable.
                Vungle.loadAd(VUNGLE_PLACEMENTS[1]);
                Vungle.adPlayableEvent += (placementID, adPlayable) => {
					if(showLog){Debug.Log("Ad's playable state has been changed! placementID " + placementID + ". Now: " + adPlayable);}
				};
				
			}
			
			if(APPLOVIN_AD){
				
				AppLovin.SetSdkKey(APPLOVIN_SDK_KEY);
				AppLovin.InitializeSdk();
				AppLovin.PreloadInterstitial();
				// Registers the listener object with AppLovin by its name.
				AppLovin.SetUnityAdListener(listener.name);
				AppLovin.LoadRewardedInterstitial();
			}
			
			if (STARTAPP_AD) {
				StartAppWrapper.init(STARTAPP_AD_ID, false);
				StartAppWrapper.loadAd();
			}
			// The cooldown clock starts at initialisation, so ShowAd ignores requests during the
			// first 20 seconds after ads start.
			delayTime =  Time.time;

            if (showLog){Debug.Log("InitialiseAds");}
		}

	}

	/// <summary>
	/// Shows an interstitial chosen by screen or by provider. Requests within 20 seconds of the
	/// previous accepted one are dropped. For example, after one accepted at 100.0, a call at 115.0
	/// returns at once and a call at 120.5 proceeds.
	/// </summary>
	public void ShowAd(AdTypeToShow ADType)
	{
		if (isEnabled) {
			
			//An ad is permitted only 20 seconds after the last one
			if(Time.time - delayTime < 20f) return;
			
			isRewarded = false;

            
			
			if(showLog){Debug.Log("ShowAd");}
			
			// The timer restarts on every accepted request, even when the chosen provider has
			// nothing ready and no ad appears.
			delayTime = Time.time ;
			
			if(!isEnabled) return;
			
			// Screen cases pick one provider or a short fallback chain. Provider cases delegate to
			// the Show helpers, which have their own fallbacks.
			switch (ADType) {
			case AdTypeToShow.MAIN_MENU:
				if (ADMOB_AD && Admob.Instance().isInterstitialReady()) {
					Admob.Instance().showInterstitial();
				}else{
					ShowStartAppInterstitial();
				}
				break;

			case AdTypeToShow.LEVEL_SELECTION:
					Admob.Instance().showInterstitial();
					break;
					
			case AdTypeToShow.STORE:
					
					// Tries Vungle, then Unity Ads, then AdColony. AdColony requests a fill
					// instead of showing when none is cached.
					if (VUNGLE_AD && Vungle.isAdvertAvailable(VUNGLE_PLACEMENTS[0])) {
						
						Vungle.playAd(VUNGLE_PLACEMENTS[0]);
						
					}
					else if(UNITY_AD && Advertisement.IsReady())
					{
			      		Advertisement.Show();
					}
					else
					{
						PlayAdColonyAd();
					}
					break;
					
				case AdTypeToShow.GAME_PAUSED:
					if(HEYZAP_AD && HZInterstitialAd.IsAvailable())
					{
				    	HZInterstitialAd.Show();
					}
					break;
			
				case AdTypeToShow.LAVEL_FAILED:
					
					if(UNITY_AD && Advertisement.IsReady())
					{
						
						Advertisement.Show();
					}
					
					break;
					
				case AdTypeToShow.LAVEL_COMPLETE:
					
					if(ADMOB_AD && Admob.Instance().isInterstitialReady())
					{
						Admob.Instance().showInterstitial();
					}
					
					break;
		
				case AdTypeToShow.QUIT:
						Admob.Instance().showInterstitial();
					break;
						
				case AdTypeToShow.BACK_MENU:
					
					// Falls back from AdMob to Unity Ads to AppLovin. The AppLovin step checks
					// only its flag, not readiness.
					if(ADMOB_AD && Admob.Instance().isInterstitialReady())
					{
						Admob.Instance().showInterstitial();
					}
				else if(UNITY_AD && Advertisement.IsReady())
						{
							Advertisement.Show();
				}
				else if(APPLOVIN_AD)
				{
					AppLovin.ShowInterstitial();
				}
					
					break;
						
				case AdTypeToShow.ADMOB_INST:
				ShowAdmobInterstitial();
					break;
				case AdTypeToShow.UNITY_VIDEO:
					ShowUnityAds();
					break;
				case AdTypeToShow.HEYZAP_INST:
					ShowHeyzapInterstitial();
					break;
				case AdTypeToShow.ADCOLONY_INST:
					PlayAdColonyAd();
					break;
				case AdTypeToShow.VUNGLE_INST:
					ShowVungleInterstitial();
					break;
				case AdTypeToShow.APP_LOVIN_INST:
					ShowAppLovinInterstitial();
					break;
				case AdTypeToShow.START_APP_INST:
					ShowStartAppInterstitial();
					break;
						
				case AdTypeToShow.RANDOM:
				// Cycles through the seven providers in order 0 to 6 and wraps. The starting value
				// -1 matches no case, so the first RANDOM request only advances the cursor to 0.
				// Successive calls run -1, 0, 1, ..., 6, 0.
				if (rand > 6) {
					rand = 0;
				}
				switch(rand)
				{
					case 0:
						ShowAdmobInterstitial();
						break;
					case 1:
						ShowUnityAds();
						break;
					case 2:
						ShowHeyzapInterstitial();
						break;
					case 3:
						PlayAdColonyAd();
						break;
					case 4:
						ShowVungleInterstitial();
						break;
					case 5:
						ShowAppLovinInterstitial();
						break;
					case 6:
						ShowStartAppInterstitial();
						break;
				}
				rand++;
				break;
			}
		}
	}

	/// <summary>
	/// Shows AdMob if it is loaded. Otherwise it starts a reload and falls through Unity Ads,
	/// Vungle and Heyzap to StartApp, the unconditional last resort.
	/// </summary>
	private void ShowAdmobInterstitial()
	{
		if(isEnabled)
		{
			if(ADMOB_AD && Admob.Instance().isInterstitialReady())
			{
				Admob.Instance().showInterstitial();
			}
			else
			{
				// The reload starts before the fallback, so AdMob can be ready on a later request.
				if(ADMOB_AD){Admob.Instance().loadInterstitial();}
				
				if(UNITY_AD && Advertisement.IsReady())
				{
		      		Advertisement.Show();
				}
				else if(VUNGLE_AD && isVungleAvailable(VUNGLE_PLACEMENTS[0]))
				{
					Vungle.playAd(VUNGLE_PLACEMENTS[0]);
					
				}
				else if(HEYZAP_AD && HZInterstitialAd.IsAvailable())
				{
			    	HZInterstitialAd.Show();
				}	
				else
				{
					StartAppWrapper.showAd();
				}
				
			}
		}
	}

	public void ShowRelativeBannerAd(AdSize size,int AdPos,int marginY,string name="defaultBanner")//name:If you set it to note and don't use removeBanner(note)) ,all banner will be remove.
	{
		if(isEnabled)
	    	Admob.Instance().showBannerRelative(size,AdPos,marginY,name);
	}

	public void ShowAbsoluteBannerAd(AdSize size,int x,int y,string name="defaultBanner")
	{
		if(isEnabled)
	    	Admob.Instance().showBannerAbsolute(size,x,y,name);
	}
	
	/// <summary>
	/// Removes by name, so pass the same name that was used when showing.
	/// </summary>
	public void HideAdmobBanner(string name="defaultBanner")
	{
		if(isEnabled)
        	Admob.Instance().removeBanner(name);
	}

	/// <summary>
	/// Native variants take an explicit native ID; the overloads without one use ADMOB_ID_NATIVE.
	/// </summary>
	public void ShowNativeRelativeBannerAd(AdSize size,int AdPos,int marginY,string nativeBannerID, string name="defaultBanner")//name:If you set it to note and don't use removeBanner(note)) ,all banner will be remove.
	{
		if(isEnabled)
	    	Admob.Instance().showNativeBannerRelative(size,AdPos,marginY,nativeBannerID,name);
	}
	
	public void ShowNativeAbsoluteBannerAd(AdSize size,int x,int y, string nativeBannerID, string name="defaultBanner")
	{
		if(isEnabled)
	    	Admob.Instance().showNativeBannerAbsolute(size,x,y,nativeBannerID,name);
	}

	public void ShowNativeRelativeBannerAd(AdSize size,int AdPos,int marginY,string name="defaultBanner")//name:If you set it to note and don't use removeBanner(note)) ,all banner will be remove.
	{
		if(isEnabled)
	    	Admob.Instance().showNativeBannerRelative(size,AdPos,marginY,ADMOB_ID_NATIVE,name);
	}
	
	public void ShowNativeAbsoluteBannerAd(AdSize size,int x,int y, string name="defaultBanner")
	{
		if(isEnabled)
	    	Admob.Instance().showNativeBannerAbsolute(size,x,y,ADMOB_ID_NATIVE,name);
	}

	/// <summary>
	/// Same call as HideAdmobBanner; both go through removeBanner with the given name.
	/// </summary>
	public void HideNativeBanner(string name="defaultBanner")
	{
		if(isEnabled)
        	Admob.Instance().removeBanner(name);
	}



	/// <summary>
	/// Stores OnReward before any checks. It then shows a loaded AdMob rewarded video, or only
	/// requests one, in which case nothing is shown and the caller must try again. The reward
	/// arrives later through ShowAdmobRewardedResult.
	/// </summary>
	public void ShowAdmobRewardedVideo(Action OnReward)
	{
		_handleReward_Completed = OnReward;
		
		if(isEnabled && ADMOB_AD)
		{
	   	 	if(Admob.Instance().isRewardedVideoReady())
			    Admob.Instance().showRewardedVideo();
			else
			{
				Admob.Instance().loadRewardedVideo(ADMOB_ID_REWARDED);
			}
		}
	}

	/// <summary>
	/// Answers readiness and, as a side effect, requests a load when not ready, so polling it keeps
	/// a rewarded video loading.
	/// </summary>
	public bool IsAdmobReady()
	{
		if(ADMOB_ID_REWARDED == string.Empty)
		return false;

		bool result = false;

		if( ADMOB_AD){
		
	   	 	if(Admob.Instance().isRewardedVideoReady())
			{
				result = true;
			}
			else
			{
				Admob.Instance().loadRewardedVideo(ADMOB_ID_REWARDED);
			}
		}
		return result;
	}

	/// <summary>
	/// Rewarded-video event handler. onRewarded runs the stored callback, and every other event
	/// name, whatever it reports, opens the network error popup.
	/// </summary>
	private void ShowAdmobRewardedResult(string eventName,string msg)
	{
		if(showLog){Debug.Log("handler onAdmobEvent---"+eventName+"   "+ msg);}
		if(eventName == AdmobEvent.onRewarded)
		{
			if(!ReferenceEquals(_handleReward_Completed,null))
        		_handleReward_Completed();
		}
		else
		{
			GameObject Alert = GameObject.Instantiate(ErrorAlert);
			Alert.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Failed to load video! \nPlease check your Network Connection or try again later";
		}
	}

	
	#region Adcolony ad functions
	/// <summary>
	/// Configures AdColony in landscape, then registers handlers before requesting either zone, so
	/// the first fills reach OnRequestInterstitial.
	/// </summary>
	private void ConfigureAds()
	{
		if(isEnabled)
		{
			if(ADCOLONY_AD)
			{
				AppOptions options = new AppOptions ();
				options.AdOrientation = AdOrientationType.AdColonyOrientationLandscape;
				
				AdColony.Ads.Configure (ADCOLONY_AD_ID,options, AC_zoneIds);
				
				RegisterForAdsCallbacks ();
				RequestAd ();
				RequestRewardedAd();
			}
		}
	}
	
	private void RegisterForAdsCallbacks()
	{
		if(isEnabled)
		{
			if(ADCOLONY_AD)
			{
				// Routes fills by zone: the rewarded zone replaces _Rewarded_ad and any other zone
				// replaces _ad.
				Ads.OnRequestInterstitial += (InterstitialAd ad) => {
				if ( ad.ZoneId == AC_zoneIds[1] )
				{
					_Rewarded_ad = ad;
				}
				else
				{
					_ad = ad;
				}

				};
				
				// Expired and closed ads trigger a new request for the same zone, so the cached
				// slot is refilled for the next show.
				Ads.OnExpiring += (InterstitialAd ad) => {
					
					Ads.RequestInterstitialAd (ad.ZoneId, null);
				};
				
				// Pays out only for the rewarded zone, using whichever callback was stored last.
				Ads.OnRewardGranted += (zoneId, success, name, amount) =>
				{

					if(zoneId == AC_zoneIds[1])
					{
						if(!ReferenceEquals(_handleReward_Completed,null))
        					_handleReward_Completed();
					}

				};
				
				Ads.OnClosed += (InterstitialAd ad) => {
					
					Ads.RequestInterstitialAd (ad.ZoneId, null);
				};

				// Only a failed rewarded-zone request raises the popup; interstitial failures stay
				// silent.
				Ads.OnRequestInterstitialFailedWithZone += (zoneId) => {
				if(zoneId == AC_zoneIds[1])
				{
					GameObject Alert = GameObject.Instantiate(ErrorAlert);
					Alert.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Failed to load video! \nPlease check your Network Connection or try again later";
				}
					
				};
			}
		}
	}

	private void RequestAd()
	{
		if(isEnabled)
		{
			if(ADCOLONY_AD)
			{
				Ads.RequestInterstitialAd (AC_zoneIds[0], null);
			}
		}
	}

	/// <summary>
	/// Shows the cached interstitial if one has arrived. Otherwise it requests one and shows
	/// nothing this time.
	/// </summary>
	public void PlayAdColonyAd()
	{
		if(isEnabled)
		{
			if(ADCOLONY_AD)
			{
				if ( _ad != null ) 
			    {
				    Ads.ShowAd (_ad);
			    }
			    else
			    {
					RequestAd();
			    }
			}
		}
	}

	/// <summary>
	/// The callback is stored only when an ad is cached. Otherwise a request is made and OnReward
	/// is dropped, so the caller must call again later.
	/// </summary>
	public void PlayAdColonyRewardedAd(Action OnReward)
	{
		if(isEnabled)
		{
			if(ADCOLONY_AD)
			{
				if(_Rewarded_ad != null)
				{
					_handleReward_Completed = OnReward;
					Ads.ShowAd (_Rewarded_ad);
				}
				else
				{
					RequestRewardedAd();
				}
			}
		}
	}

	private void RequestRewardedAd()
	{
		Ads.RequestInterstitialAd (AC_zoneIds[1], null);
	}
	
	
	#endregion

	#region APP_LOVIN_ad functions
	private void ShowAppLovinInterstitial()
	{
		if(isEnabled)
		{
			if(APPLOVIN_AD)
			{
				AppLovin.ShowInterstitial();
			}
		}
	}

	/// <summary>
	/// Reports AppLovin rewarded readiness without consulting APPLOVIN_AD or isEnabled.
	/// </summary>
	public bool isAppLovinAvailable()
	{
		return AppLovin.IsIncentInterstitialReady();
	}

	/// <summary>
	/// Sets isRewarded so that a later LOADREWARDEDFAILED event shows the popup. When no ad is
	/// ready, it starts a load and shows the popup immediately.
	/// </summary>
	public void ShowAppLovinRewarded(Action OnReward)
	{
		
		if(isEnabled)
		{
			_handleReward_Completed = OnReward;
			isRewarded = true;
				
			if(APPLOVIN_AD && AppLovin.IsIncentInterstitialReady())
			{
				AppLovin.ShowRewardedInterstitial();
			}
			else
			{
				AppLovin.LoadRewardedInterstitial();
				if(showLog){Debug.Log("The ad failed to be shown.");}
				GameObject Alert = GameObject.Instantiate(ErrorAlert);
				Alert.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Failed to load video!\n Please check your Network Connection or try again later";
			}
		}
	}
	
	/// <summary>
	/// Receives AppLovin event strings and matches them by substring. The branches are tested in
	/// order and only the first match runs.
	/// </summary>
	public void onAppLovinEventReceived(string ev)
	{
		if(showLog){Debug.Log("onAppLovinEventReceived"+ev);}

		// A rewarded event runs the stored callback, then loads the next rewarded ad.
		if(ev.Contains("LOADEDREWARDED"))
		{

    		if(showLog){Debug.Log("LOADEDREWARDED.");}
			if(!ReferenceEquals(_handleReward_Completed,null))
       	 		_handleReward_Completed();

			AppLovin.LoadRewardedInterstitial();
		}
		else if(ev.Contains("LOADREWARDEDFAILED"))
		{
			if(showLog){Debug.Log("LOADREWARDEDFAILED The ad failed to be shown.");}
			// Failures surface only while a rewarded flow is pending. After ShowAd has reset the
			// flag, a background preload failure stays silent.
			if(isRewarded)
			{
				GameObject Alert = GameObject.Instantiate(ErrorAlert);
				Alert.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Failed to load video! \nPlease check your Network Connection or try again later";
			}
		}
		else if(ev.Contains("HIDDENINTER"))
		{
			// Preloads the next interstitial once the previous one is hidden.
			AppLovin.PreloadInterstitial();
		} 
		
	}


	#endregion

	#region Vungle ad functions
	
	private void ShowVungleInterstitial()
	{
		if(isEnabled)
		{
			if(VUNGLE_AD)
			{
				
				// isVungleAvailable starts a load when nothing is available, so a miss here
				// prepares the next attempt.
				if (isVungleAvailable(VUNGLE_PLACEMENTS[0])){
					// Cleared so that onAdFinishedEvent treats this finish as a plain
					// interstitial.
					isRewarded = false;
					Vungle.playAd(VUNGLE_PLACEMENTS[0]);
				}
			}
		}
	}
	
	/// <summary>
	/// Returns availability and requests a load of the placement on a miss.
	/// </summary>
	public bool isVungleAvailable(string placement)
	{
		if (Vungle.isAdvertAvailable(placement))
		{
			return true;
		}
		else
		{
			Vungle.loadAd(placement);
			return false;
		}
	}
	
	/// <summary>
	/// Plays the rewarded placement; VUNGLE_AD is not consulted here. When nothing is available, it
	/// queues a load and shows the popup at once.
	/// </summary>
	public void ShowVungleRewarded(Action OnReward)
	{
		if(isEnabled)
		{
			_handleReward_Completed = OnReward;
			isRewarded = true;
			
			if (isVungleAvailable(VUNGLE_PLACEMENTS[1])){
				
				//# Play an incentivized ad
				Vungle.playAd(VUNGLE_PLACEMENTS[1]);
			}
			else
			{
				if(showLog){Debug.Log("The ad failed to be shown.");}
				GameObject Alert = GameObject.Instantiate(ErrorAlert);
				Alert.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Failed to load video! \nPlease check your Network Connection or try again later";
			}
		}
	}
	
	/// <summary>
	/// Called for both placements. With isRewarded set, a completed view runs the callback and any
	/// other finish shows the popup. The finished placement is then always reloaded.
	/// </summary>
	private void onAdFinishedEvent(string placementID,AdFinishedEventArgs arg)
	{
		if(showLog){Debug.Log("Ad finished - placementID " + placementID + ", was call to action clicked:" + arg.WasCallToActionClicked + ", is completed view:" + arg.IsCompletedView);}

		
		if(isRewarded)//This is for only rewarded video ads
		{
			if(arg.IsCompletedView)
			{
				if(showLog){Debug.Log("_handleReward_Completed.");}
				if(!ReferenceEquals(_handleReward_Completed,null))
      	 			_handleReward_Completed();
			}
			else
			{
				if(showLog){Debug.Log("The ad failed to be shown.");}
				GameObject Alert = GameObject.Instantiate(ErrorAlert);
				Alert.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Failed to load video! \nPlease check your Network Connection or try again later";
			}
		}
		
		Vungle.loadAd (placementID);
	}
	
	#endregion

	#region StartApp ad functions
	private void ShowStartAppInterstitial()
	{
		if(isEnabled)
		{
			if(STARTAPP_AD)
			{
				StartAppWrapper.showAd();
			}
		}
	}
	#endregion
	
	#region Heyzap ad functions
	
	/// <summary>
	/// Falls back from Heyzap to Unity Ads to AdMob; if none is ready, nothing is shown.
	/// </summary>
	private void ShowHeyzapInterstitial()
	{
		if(isEnabled)
		{
			if(HEYZAP_AD && HZInterstitialAd.IsAvailable())
			{

		    	HZInterstitialAd.Show();
			}
			else if(UNITY_AD && Advertisement.IsReady())
			{
		      	Advertisement.Show();
			}
			else if(ADMOB_AD && Admob.Instance().isInterstitialReady())
			{
				Admob.Instance().showInterstitial();
			}
		}
	}
	
	#endregion

	#region Unity ad functions
	
	/// <summary>
	/// Falls back through AdMob, Vungle and Heyzap, then calls StartApp unconditionally.
	/// </summary>
	private void ShowUnityAds()
	{
		if(isEnabled)
		{
			if(UNITY_AD && Advertisement.IsReady())
			{
		    		Advertisement.Show();
			}
			else if(ADMOB_AD && Admob.Instance().isInterstitialReady())
			{
					Admob.Instance().showInterstitial();
			}
			else if(VUNGLE_AD && isVungleAvailable(VUNGLE_PLACEMENTS[0])){
			
					Vungle.playAd(VUNGLE_PLACEMENTS[0]);
			
			}
			else if(HEYZAP_AD && HZInterstitialAd.IsAvailable())
			{
				HZInterstitialAd.Show();
			}
			else
			{
				StartAppWrapper.showAd();
			}
		}
	}
	/// <summary>
	/// Checks the rewarded placement only, without consulting UNITY_AD or isEnabled.
	/// </summary>
	public bool IsUnityReady()
	{
		return Advertisement.IsReady(UnityRewardedZoneID);
	}
	
	/// <summary>
	/// Always stores OnReward. If the placement is not ready, the result handler is called directly
	/// with Failed, so the user sees the same popup as after a failed playback.
	/// </summary>
	public void ShowUnityRewarded(Action OnReward)
	{
		_handleReward_Completed = OnReward;

		// Check if UnityAds ready before calling Show method:
		if(string.IsNullOrEmpty(UnityRewardedZoneID))
		{
			UnityRewardedZoneID = null;

		}
		if (Advertisement.IsReady(UnityRewardedZoneID))
		{
			var options = new ShowOptions {resultCallback = ShowUnityRewardedResult};
            Advertisement.Show(UnityRewardedZoneID, options);
			
		}
		else
		{
			ShowUnityRewardedResult(ShowResult.Failed);
		}

	}
	
	/// <summary>
	/// Only Finished pays out. Skipped and Failed each show the popup with their own message.
	/// </summary>
	void ShowUnityRewardedResult (ShowResult result) {
		switch (result)
		{
		case ShowResult.Finished:
				if(showLog){Debug.Log("The ad was successfully shown.");}
			
				if(!ReferenceEquals(_handleReward_Completed,null))
        			_handleReward_Completed();
			
				break;
		case ShowResult.Skipped:
				if(showLog){Debug.LogWarning("The ad was skipped before reaching the end.");}
				GameObject Alert = GameObject.Instantiate(ErrorAlert);
				Alert.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Video was skipped before reaching the end";
				break;
		case ShowResult.Failed:
				GameObject Alert1 = GameObject.Instantiate(ErrorAlert);
				Alert1.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Failed to load video! \nPlease check your Network Connection or try again later";
				break;
		}
	}
	
	#endregion

	#region overall ad functions

	/// <summary>
	/// Only a stored value of exactly 1 counts as purchased; the default 0 and any other value
	/// leave ads on.
	/// </summary>
	public bool isRemoveAdsPurchased()
	{
		return (PlayerPrefs.GetInt ("REMOVE_ADS_PURCHASED", 0) == 1);
	}

	/// <summary>
	/// Persists the purchase first so the next launch skips SDK initialisation. It then disables
	/// the show calls that test isEnabled and removes every AdMob banner on screen.
	/// </summary>
	public void RemoveAd()
	{
		PlayerPrefs.SetInt ("REMOVE_ADS_PURCHASED", 1);
		PlayerPrefs.Save ();
		isEnabled = false;
    	Admob.Instance().removeAllBanner();
	}
	

	
	/// <summary>
	/// Builds a JSON payload by string concatenation. DateTime.Now is formatted with the current
	/// culture, so the time text varies with the device locale.
	/// </summary>
	public void LogEvent(string EventName="GameStart")
	{
		string dataString = "{\"time\":\"" + DateTime.Now + "\",\"name\":\"usre\"}";

        FirebaseAnalytic.Instance().logEvent(EventName, dataString);
	}

	#region call back
	/// <summary>
	/// Only logs its arguments, and only when showLog is on.
	/// </summary>
	private void onGameEvent(int result_code, string eventName, string data) {
		if(showLog){Debug.Log("AdsManager-" + result_code + " -------- " + eventName + " ----------- " + data);}
	}
	#endregion


	/// <summary>
	/// Opens the store page for androidAPPID through a store URI.
	/// </summary>
	public void ShowRate()
	{
		Application.OpenURL("market://details?id=" + androidAPPID);
	}
	
	/// <summary>
	/// Opens a store search for the publisher named in androidPUBID.
	/// </summary>
	public void ShowMore()
	{
		Application.OpenURL("market://search?q=pub:" + androidPUBID);
	}
	
	/// <summary>
	/// Builds an Android send intent with a text subject and a store link, then starts it from
	/// Unity's current activity. AndroidJavaClass works only in an Android player.
	/// </summary>
	public void Share()
	{
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Car Stunts Racing: Impossible Track Rooftop Rider");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "market://details?id=com.example.impossible.car.stunt.rooftop.rider");

		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("startActivity",intentObject);
	}
	#endregion
}
