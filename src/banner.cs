/*
 * Shows an AdMob interstitial on every third showinster call, counting the calls in a PlayerPrefs
 * key. A request is made once the count passes 1, and the received event then displays the ad.
 */
using UnityEngine;

public class banner : MonoBehaviour {
	private static banner _ins;
	
	public static banner ins {
		get {
			if (_ins == null) {
				_ins = FindObjectOfType<banner> ();
			}
			return _ins;
		}
	}
	// Use this for initialization
	void Awake () {
		if (_ins == null) {
			_ins = this;
		}
		// Each launch restarts the count, so calls go 0 to 1, then 1 to 2, and the third call sees
		// 2 and requests an ad.
		PlayerPrefs.SetInt ("showinster", 0);
	}
	void OnEnable () {
		// listen to ad events
		Prime31.AdMob.interstitialReceivedAdEvent += interstitialReceivedAdEvent;
		Prime31.AdMob.interstitialFailedToReceiveAdEvent += interstitialFailedToReceiveAdEvent;
	}
	
	
	void OnDisable () {
		// remove events
		Prime31.AdMob.interstitialReceivedAdEvent -= interstitialReceivedAdEvent;
		Prime31.AdMob.interstitialFailedToReceiveAdEvent -= interstitialFailedToReceiveAdEvent;
	}
	public void showinster () {
		if (PlayerPrefs.GetInt ("showinster") > 1) {
			PlayerPrefs.SetInt ("showinster", 0);
			Prime31.AdMob.requestInterstital ("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX",
			                                  "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY");
		} else {
			PlayerPrefs.SetInt ("showinster", 1 + PlayerPrefs.GetInt ("showinster"));
		}
	}
	void interstitialReceivedAdEvent () {
		print ("interstitialReceivedAdEvent");
		Prime31.AdMob.displayInterstital ();
	}
	
	
	void interstitialFailedToReceiveAdEvent (string error) {
		print ("failreason" + error);
		// Setting 3 makes the very next showinster call retry the request.
		PlayerPrefs.SetInt ("showinster", 3);
	}
}
