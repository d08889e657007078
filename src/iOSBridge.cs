using UnityEngine;

/// <summary>
/// Purchase hooks; on every platform the callbacks return an empty string.
/// </summary>
public class iOSBridge : MonoBehaviour {
	
	public void RemoveAdsRequest () {
	}

	public string RemoveAdsCallback () {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
		}
		return string.Empty;
	}
	
	public void RestorePurchaseRequest () {
	}
	
	public string RestorePurchaseCallback () {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
		}
		return string.Empty;
	}
}
