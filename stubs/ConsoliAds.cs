// Stand-in for the ConsoliAds ad and analytics SDK: no ad network is reached; each call logs what it
// was asked. The scene sets the support address.
using UnityEngine;

public class ConsoliAds
{
	public class Firebase
	{
		public void LogEvent(string eventName, string parameter, string value)
		{
			Debug.Log("Firebase: " + eventName + " " + parameter + " " + value);
		}
	}

	public static ConsoliAds Instance = new ConsoliAds();
	public string supportEmail;
	public Firebase firebase = new Firebase();

	public void ShowAd(int index) { Debug.Log("ConsoliAds: ad slot " + index); }
	public void hideAllAds() { Debug.Log("ConsoliAds: all ads hidden"); }
	public void HideBanner() { Debug.Log("ConsoliAds: banner hidden"); }
	public void showAdmobBanner() { Debug.Log("ConsoliAds: admob banner shown"); }
	public void hideAdmobBanner() { Debug.Log("ConsoliAds: admob banner hidden"); }
	public string SupportEmail() { return supportEmail; }
	public void LogScreen(string screenName) { Debug.Log("ConsoliAds: screen " + screenName); }
}
