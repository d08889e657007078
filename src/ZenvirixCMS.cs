using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Persistent bridge between the game and the native Android activity; outgoing calls go through
/// UnityPlayer.currentActivity and the native side answers by invoking the private methods below by
/// name.
/// </summary>
public class ZenvirixCMS : MonoBehaviour {
	
	private string optionID, fieldID;
	private static ZenvirixCMS instance;
	public static bool CMSinitialized = false;
	public static bool bannerReady;
	public static bool startInterstitialShow;

	/// <summary>
	/// Lazily finds the scene copy on first access; stays null if no ZenvirixCMS exists in the
	/// loaded scenes.
	/// </summary>
	public static ZenvirixCMS Instance{get{
			if(instance == null)
				instance = FindObjectOfType(typeof(ZenvirixCMS)) as ZenvirixCMS;
			return instance; }}
	
	

	private void Awake () {		
		// A second copy, from a scene that is loaded again, removes itself so that one bridge
		// answers the native side.
		if (instance != null && instance != this) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		startInterstitialShow = false;
		// The native side addresses callbacks by GameObject name, so the object is renamed to the
		// class name to match.
		name = GetType().Name;
		// Kept across scene loads so native callbacks always find a receiver.
		DontDestroyOnLoad(gameObject);
	}

	void Start () {
	}

	// Call Zenvirix CMS
	private void OnLevelWasLoaded(int level) {
		// Only scenes with build index 2 or 3 request banner 2 on load; other scenes leave the
		// banner as it was.
		if (level == 2 || level == 3) {
			Instance.ShowBanner (2);
		}
	}
	
	// Generic function for sending events to flurry 
	// en#CLICK#ID = Event Name (en)  / Type Event (CLICK)  / Then sends everything after string as parameter in flurry. You can sent anything you want - the other side analyzing send info
	public void FlurryEvent(string eventName, string key, string parameter) {
		// Outside Android, or if the activity lacks the method, the call throws; the exception is
		// swallowed so analytics never stop the game.
		try {
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
					// Parameters travel as one '#'-joined string, e.g. "level", "CLICK", "5"
					// becomes "level#CLICK#5"; a '#' inside any part shifts the fields on the
					// native side.
					activity.Call("FlurryEvent", (eventName+"#"+key+"#"+parameter));
				}
			}
		} catch {
			// NOTHING UNITY WILL CRASH!
		}
	}
	
	// Called by Native side when CMS successfully initialted/not initialized
	private void OnCMSReady(string msg) {
		
		// Only the exact strings "true" and "false" change CMSinitialized; anything else leaves
		// the previous value.
		switch (msg) {
		case "true":
			
			Debug.Log ("CMS je inicijalizovan :)");
			CMSinitialized = true;
			
			break;
		
		case "false":
			Debug.Log ("Doslo je do greske, CMS jos uvek nije inicijalizovan!");
			CMSinitialized = false;
			break;
		
		default:
			Debug.Log ("GRESKA. Lose prosledjena poruka f-ji OnCMSReady");
			break;
		}
	}
	
	// Called from native side as a "messenger" only 
	private void ShowMessage(string msg) {
		
		Debug.Log ("showMessage " + msg);
		
	}
	
	
	// Returned value from server (string). Called from native side
	// value is in format: textFromServer#option_ID#Field_ID
	private void ReturnedValueFromServer(string msg){
		// Expects at least three '#'-separated parts; fewer throws IndexOutOfRangeException, and
		// parts past the third are ignored.
		string[] split = msg.Split('#');
		string textFromServer = split[0];
		string option_ID = split[1];
		string field_ID = split[2];
		
		// Only option 10 with field 83 is recognised; every other pair just logs an error.
		switch (option_ID) {

		case "10":
			switch (field_ID) {
			case "83":
				Debug.Log ("Procitana vrednost sa servera je: " + textFromServer + " , za optionID: " + option_ID + " , za fieldID: " + field_ID);
				break;
			default:
				Debug.Log ("GRESKA. Lose prosledjena field_ID f-ji ReturnedValueFromServer iz Native dela");
				break;
			}

			break;
		default:
			Debug.Log ("GRESKA. Lose prosledjena option_ID f-ji ReturnedValueFromServer iz Native dela");
			break;
		}
		
	}
	
	
	// Current Banner/Interstitial/CustomStickee status: Ready/NotReady
	// Always called from native side. Use this method to check if banner/interstitial/customStickee is Ready/NotReady
	// Message is consisted from two parameters separated with '#' character
	// 1. Status Message: Should be one of the Ready/NotReady
	// 2. Add ID:  is ID of add
	// Format of message is StatusMessage#AddID
	
	/// ////////////////////////// BANNER AD /////////////////////////////
	private void BannerStatus(string message) {
		
		// The whole message is compared, so a "Ready#ID" form would fall into the default branch.
		switch (message) {
		case "Ready":
			Debug.Log ("BANNER READY");
			bannerReady = true;
			// A ready banner is shown at position 2 right away, regardless of the current scene.
			ShowBanner(2);
			break;
		case "NotReady":
			Debug.Log ("BANNER UNAVAILABLE");
			break;
		case "BannerShown":
			break;
		default:
			Debug.Log ("GRESKA. Lose prosledjena poruka f-ji BannerStatus");
			break;
		}
	}
	
	
	/// ////////////////////////// VIDEO REWARD AD /////////////////////////////
	// Video Reward status: Ready/NotReady/Started/Ended/Reward
	// ID is VideoReward AdID
	// Message consists of two parts separated with '#' character. First part icludes message name and second include VideoRewardAdID
	private void VideoRewardStatus(string fullMessage) {
		
		// Needs a '#' in the message; without one, split[1] throws.
		string[] split = fullMessage.Split('#');
		string message = split[0];
		string ID = split[1];
		// Only video ad ID "5" is handled; the ID is matched first, then the status.
		switch (ID) {
		case "5":
			switch (message) {
			case "Ready":
				Debug.Log("VIDEO IS READY ID "+ID);
				break;
			case "NotReady":
				Debug.Log("VIDEO IS NOT READY ID "+ID);
				break;
			case "Started":
				Debug.Log("VIDEO AD STARTED");
				break;
			case "Ended":
				Debug.Log("VIDEO AD ENDED");
				break;
			case "Reward":
				// Reward arrives here but grants nothing.
				break;
			default:
				Debug.Log("Losa poruka prosledjena VideoADAlert-u za ID: "+ID);
				break;
			}
			break;
		default:
			Debug.Log ("Lose prosledjen ID "+ID+" VideoADAlert-u");
			break;
		}
	}
		
	
	/// ////////////////////////// INTERSTITIAL AD /////////////////////////////
	// Interstitial Ads status: Ready/!Ready
	// ID is Interstitial AdID
	// Message consists of two parts separeted with '#' character
	private void ADstatus(string fullMessage) {
		
		// Needs "Status#ID"; a message without '#' throws on split[1].
		string[] split = fullMessage.Split('#');
		string message = split[0];
		string ID = split[1];

		switch (message) {
		case "Ready":
			Debug.Log("Reklama sa ID: "+ID+" je spremna");
			break;
		case "NotReady":
			Debug.Log("Reklama sa ID: "+ID+" nije spremna");
			break;
		default:
			Debug.Log("GRESKA. Lose prosledjena poruka f-ji ADstatus");
			break;
		}
		
	}

	// Interstitial Ad Status
	private void InterstitialStatus(string fullMessage) {
		
		string[] split = fullMessage.Split('#');
		string message = split[0];
		string ID = split[1];
		
		switch (message) {
		case "Ready":
			// Only interstitial ID "3" is auto-shown as the start interstitial when it becomes
			// ready.
			if(ID == "3"){
				ShowStartInterstitial(3);
			}
			Debug.Log("Interstitial sa ID-jem: "+ID+" je dostupan");
			break;
		case "NotReady":
			Debug.Log("Interstitial sa ID-jem: "+ID+" nije dostupan");
			break;
		default:
			Debug.Log("GRESKA. Lose prosledjena poruka f-ji InterstitialStatus");
			break;
		}
	}


	/// ////////////////////////// CUSTOM STICKEE AD /////////////////////////////
	// Custom Stickee ADs status: Ready/NotReady
	// ID is Custom Stickee AdID
	// Message consists of two parts separeted with '#' character
	private void StickeeStatus(string fullMessage) {
		
		string[] split = fullMessage.Split('#');
		string message = split[0];
		string ID = split[1];
		
		switch (message) {
		case "Ready":
			Debug.Log("StickeeAd sa ID-jem: "+ID+" je dostupan");
			// A non-numeric ID throws FormatException from int.Parse before the ad is shown.
			ShowStickeeAds(int.Parse(ID));
			break;
		case "NotReady":
			Debug.Log("StickeeAd sa ID-jem: "+ID+" nije dostupan");
			break;
		default:
			Debug.Log("GRESKA. Lose prosledjena poruka f-ji StickeeStatus");
			break;
		}
	}
	
	
	// Current time from server
	// f-ja vraca string kojem treba izmeniti format
	private void CurrentTime(string date) {

		// The date string is logged exactly as the server sends it.
		Debug.Log ("Trenutno vreme na serveru je: " + date);
	}
	
	
	// BANNER
	// Provera da li je Banner Ad spreman za prikaz
	public void IsBannerAvailable(int ID) {
		// Each native call below uses the same pattern: any failure, including running outside
		// Android, is logged and ignored.
		try {
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
					activity.Call("IsBannerAvailable",ID.ToString());
				}
			}
		} catch {
			Debug.Log ("Error Contacting Android!");
		}
	}
	
	// Pozivanje banner reklame na zeljenoj poziciji (parametar - ID Banner reklame)
	public void ShowBanner(int ID) {
		try {
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
					activity.Call("ShowBanner",ID.ToString());
				}
			}
		} catch {
			Debug.Log ("Error Contacting Android!");
		}
	}
	
	// Sakrivanje banera
	public void HideBanner() {
		try {
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
					activity.Call("HideBanner");
				}
			}
		} catch {
			Debug.Log ("Error Contacting Android!");
		}
	}
	
	
	// INTERSTITIAL
	// Provera da li je Interstitial spreman za prikaz
	public void IsInterstitialAvailable(int ID) {
		try {
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
					activity.Call("IsInterstitialAvailable",ID.ToString());
				}
			}
		} catch {
			Debug.Log ("Error Contacting Android!");
		}
	}
	
	// Prikazivanje Interstitial reklame (parametar - ID Interstitial reklame)
	public void ShowInterstitial(int ID) {
		try {
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
					activity.Call("ShowInterstitial",ID.ToString());
				}
			}
		} catch {
			Debug.Log ("Error Contacting Android!");
		}
	}
	
	public void ShowStartInterstitial(int ID) {
		// Separate native entry point from ShowInterstitial; InterstitialStatus calls it for ID 3.
		try {
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
					activity.Call("ShowStartInterstitial",ID.ToString());
				}
			}
		} catch {
			Debug.Log ("Error Contacting Android!");
		}
	}
	
	// VIDEO REWARD
	// Provera da li je VIDEO spreman
	public void IsVideoRewardAvailable(int ID) {
		try {
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
					activity.Call("IsVideoRewardAvailable",ID.ToString());
				}
			}
		} catch {
			Debug.Log ("Error Contacting Android!");
		}
	}
	
	// Prikazivanje VIDEO reklame
	public void ShowVideoReward(int ID) {
		try {
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
					activity.Call("ShowVideoReward",ID.ToString());
				}
			}
		} catch {
			Debug.Log ("Error Contacting Android!");
		}
	}
	
	
	// CUSTOM STICKEE
	// Prikazivanje custom stickee reklame
	public void ShowStickeeAds(int ID) {
		try {
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
					activity.Call("ShowStickeeAds",ID.ToString());
				}
			}
		} catch {
			Debug.Log ("Error Contacting Android!");
		}
	}
	
	// Sakrivanje customStickee Ads-a
	public void HideStickeeAds(int ID) {
		try {
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
					activity.Call("HideStickeeAds",ID.ToString());
				}
			}
		} catch {
			Debug.Log ("Error Contacting Android!");
		}
	}
	
	// Provera da li je StickeeAds spreman za prikaz
	public void IsStickeeAdsAvailable(int ID) {
		try {
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
					activity.Call("IsStickeeAdsAvailable",ID.ToString());
				}
			}
		} catch {
			Debug.Log ("Error Contacting Android!");
		}
	}
	
	// Current Time sa servera
	public void GetCurrentTimeFromServer(){
		try {
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
					activity.Call("GetCurrentTimeFromServer");
				}
			}
		} catch {
			Debug.Log ("Error Contacting Android!");
		}
	}


	// OVO JE KLASICA ZA CITANJE VREDNOSTI SA SERVERA (auto_config)
	// GetValueFromServer requests text (string) from server from given option_ID and field_ID data
	//  always sends response to 'ReturnedValueFromServer' method!
	public void GetValueFromServer(int serverOptionID, int serverFieldID) {
		try {
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
					// The native method name begins in lower case, unlike the other calls; the
					// result comes back via ReturnedValueFromServer.
					activity.Call("getValueFromServer",serverOptionID.ToString(), serverFieldID.ToString());
				}
			}
		} catch {
			Debug.Log ("Error Contacting Android!");
		}
	}
	
	// Moze se iz unity-ja pozvati
	public void GetValueFromServerByButton(){
		if (optionID == null || fieldID == null) {
			Debug.Log ("GRESKA. optionID ili fieldID nije postavljen f-ji GetValueFromServerByButton");
			return;
		}
		try {
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
					// Uses IDs stored by the two setters below.
					activity.Call("getValueFromServer",optionID, fieldID);
				}
			}
		} catch {
			Debug.Log ("Error Contacting Android!");
		}
	}
	
	public void SetOptionIDByButton(int option_ID) {
		optionID = option_ID.ToString ();
	}
	
	public void SetFieldIDByButton(int field_ID) {
		fieldID = field_ID.ToString ();
	}
	
	/// <summary>
	/// Result, if any, comes back through one of the native status callbacks.
	/// </summary>
	public void IsADreadyForActionForID(int ID) {
		try {
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
					activity.Call("IsADreadyForActionForID",ID.ToString());
				}
			}
		} catch {
			Debug.Log ("Error Contacting Android!");
		}
	}
	
	
}
