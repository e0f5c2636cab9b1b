/*
 * Static helpers that send ad, banner, analytics and support-mail requests to ConsoliAds.Instance,
 * and call an Android Java class for an exit dialog. removeAds stores a "RemoveAds" PlayerPrefs
 * flag of 1, which areAdsRemoved reads; after that, showAd and showBanner only log.
 */
using System;
using UnityEngine;

public class ConsoliPELDERIXUtills
{
	private static string fullClassName = "com.pelderix.consoligssutils.Utills";
	private static string mainActivityClassName = "com.unity3d.player.UnityPlayerNativeActivity";

	public static void showExitAd ()
	{
		// Resolves the Java class named in fullClassName and calls its static showExitDialog.
		// ShowAd(0) then runs whatever the RemoveAds flag holds.
		AndroidJavaClass utills = new AndroidJavaClass (fullClassName);
		if (utills != null) {
			utills.CallStatic ("showExitDialog");
		}
		ConsoliAds.Instance.ShowAd (0);
	}

	public static void removeAds ()
	{
		PlayerPrefs.SetInt ("RemoveAds", 1);
		ConsoliAds.Instance.hideAllAds ();
		ConsoliAds.Instance.HideBanner ();

	}

	static bool areAdsRemoved ()
	{
		// A missing key reads as 0, and only exactly 1 counts as removed.
		if (PlayerPrefs.GetInt ("RemoveAds", 0) == 1) {
			return true;
		} else {
			return false;
		}
	}

	public static void showAd (int index)
	{
		Debug.Log ("Call sent for showAd in Utils.");
		if (!areAdsRemoved ()) {
			ConsoliAds.Instance.ShowAd (index);
		} else {
			Debug.Log ("Ads Are Removed. No Ads will be Shown.");
		}
	}

	public static void showBanner ()
	{
		if (!areAdsRemoved ()) {
			Debug.Log ("Call sent for showBanner in Utils.");
			ConsoliAds.Instance.showAdmobBanner ();
		} else {
			Debug.Log ("Ads Are Removed. No Banner Ad will be Shown.");
		}
	}

	public static void hideBanner ()
	{
		Debug.Log ("Hiding Banner in Utils.");
		ConsoliAds.Instance.hideAdmobBanner ();
	}

	public static void showRewardedVideo ()
	{
		Debug.Log ("Call sent for showAd Rewarded in Utils.");
		// Does not check areAdsRemoved, so index 4 is still requested after removeAds.
		ConsoliAds.Instance.ShowAd (4);
	}

	public static void SendEmail (string subject)
	{
		string body = "Please Type Your Feedback Below";
		subject = MyEscapeURL (subject);
		body = MyEscapeURL (body);
		Application.OpenURL ("mailto:" + ConsoliAds.Instance.SupportEmail () + "?subject=" + subject + "&body=" + body);
	}

	public static string MyEscapeURL (string url)
	{
		return WWW.EscapeURL (url).Replace ("+", "%20");
	}

	public static void logScreen (string screenName)
	{
		ConsoliAds.Instance.LogScreen (screenName);
		Debug.Log ("Google Analytics Loged");

		// Any exception from the Firebase call is swallowed, so the method returns normally and
		// "Firebase Logged" is not printed. The LogScreen call above is outside this guard.
		try {
			ConsoliAds.Instance.firebase.LogEvent (screenName, "UserDid", "Seen");
			Debug.Log ("Firebase Logged");
		} catch (Exception) {
		}
	}
}
