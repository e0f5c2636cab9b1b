/*
 * Checks the ad, analytics, store and email helpers by the lines they write to the console, which
 * the base class captures in log. Each test calls a helper and then looks for the tagged text it
 * should or should not produce.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ServiceTests : EngineTest
{
	[Fact]
	public void RemovedAdsStopInterstitialsAndBannersOnly()
	{
		// Before removal every call goes through: interstitial slot 1, and the banner shown and
		// hidden.
		ConsoliPELDERIXUtills.showAd(1);
		ConsoliPELDERIXUtills.showBanner();
		ConsoliPELDERIXUtills.hideBanner();
		Assert.Contains("ConsoliAds: ad slot 1", log.ToString());
		Assert.Contains("ConsoliAds: admob banner shown", log.ToString());
		Assert.Contains("ConsoliAds: admob banner hidden", log.ToString());

		// removeAds stores RemoveAds as 1 and hides the ads that are up. The log is then cleared
		// so the later checks see only what follows.
		ConsoliPELDERIXUtills.removeAds();
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
		Assert.Contains("ConsoliAds: all ads hidden", log.ToString());
		Assert.Contains("ConsoliAds: banner hidden", log.ToString());
		log.GetStringBuilder().Clear();
		ConsoliPELDERIXUtills.showAd(2);
		ConsoliPELDERIXUtills.showBanner();
		ConsoliPELDERIXUtills.showRewardedVideo();
		ConsoliPELDERIXUtills.showExitAd();
		string said = log.ToString();
		// Interstitials and banners are now refused. The rewarded video (slot 4) and the exit ad,
		// with its dialog call and slot 0, still go through.
		Assert.DoesNotContain("ad slot 2", said);
		Assert.DoesNotContain("admob banner shown", said);
		Assert.Contains("Ads Are Removed. No Banner Ad will be Shown.", said);
		Assert.Contains("ConsoliAds: ad slot 4", said);
		Assert.Contains("Java com.pelderix.consoligssutils.Utills.showExitDialog()", said);
		Assert.Contains("ConsoliAds: ad slot 0", said);
	}

	[Fact]
	public void SupportEmailOpensAMailtoWithEscapedSubjectAndBody()
	{
		Scenes.Load("MainMenu");
		// The space and ampersand in the subject become %20 and %26 in the mailto link.
		ConsoliPELDERIXUtills.SendEmail("Bus game & feedback");
		Assert.Contains("OpenURL mailto:support@example.com?subject=Bus%20game%20%26%20feedback&body=Please%20Type%20Your%20Feedback%20Below", log.ToString());
	}

	[Fact]
	public void LogScreenReachesConsoliAdsEvenWhenFirebaseFails()
	{
		ConsoliPELDERIXUtills.logScreen("MainMenu");
		Assert.Contains("ConsoliAds: screen MainMenu", log.ToString());
		Assert.Contains("Firebase: MainMenu UserDid Seen", log.ToString());

		// With firebase set to null the screen still reaches ConsoliAds and nothing is sent to
		// Firebase. The finally block restores the object so that later tests find it.
		ConsoliAds.Firebase firebase = ConsoliAds.Instance.firebase;
		ConsoliAds.Instance.firebase = null;
		try {
			ConsoliPELDERIXUtills.logScreen("Store");
		} finally {
			ConsoliAds.Instance.firebase = firebase;
		}
		Assert.Contains("ConsoliAds: screen Store", log.ToString());
		Assert.DoesNotContain("Firebase: Store", log.ToString());
	}

	[Fact]
	public void TheStoreHandsItsSkusToSoomlaAtStart()
	{
		Scenes.Load("MainMenu");
		string said = log.ToString();
		// Loading MainMenu registers one single-use good and one lifetime good in version 1 of the
		// catalogue, with no currencies, packs or categories.
		Assert.Contains("Soomla: catalogue version 1, 0 currencies, 0 packs, 0 categories", said);
		Assert.Contains("Soomla: SingleUseVG name0 item coins_5000 market coins_5000", said);
		Assert.Contains("Soomla: LifetimeVG name1 item remove_ads market remove_ads", said);

		// Clearing SKUS empties GetGoods, so the goods are built from that list on every call.
		GameObject.Find("Store").GetComponent<PELDERIXInAppPurchases>().SKUS.Clear();
		Assert.Empty(GameObject.Find("Store").GetComponent<ConsoliStore>().GetGoods());
	}

	[Fact]
	public void FlurryCallsReachTheJavaClass()
	{
		FlurryAgent.Instance.onStartSession("KEY");
		FlurryAgent.Instance.onEndSession();
		FlurryAgent.Instance.setAge(30);
		// Parameters print as {key=value, ...}, and an empty map prints as {}.
		FlurryAgent.Instance.logEvent("Level", new Dictionary<string, string> { { "name", "Level1" }, { "result", "won" } });
		FlurryAgent.Instance.logEvent("Menu", new Dictionary<string, string>());
		string said = log.ToString();
		Assert.Contains("Java com.flurry.android.FlurryAgent.onStartSession(com.unity3d.player.UnityPlayer.currentActivity, KEY)", said);
		Assert.Contains("Java com.flurry.android.FlurryAgent.onEndSession(com.unity3d.player.UnityPlayer.currentActivity)", said);
		Assert.Contains("Java com.flurry.android.FlurryAgent.setAge(30)", said);
		Assert.Contains("Java com.flurry.android.FlurryAgent.logEvent(Level, {name=Level1, result=won})", said);
		Assert.Contains("Java com.flurry.android.FlurryAgent.logEvent(Menu, {})", said);
	}

	[Fact]
	public void APlacementReadsAsPlacementRewardAndAmount()
	{
		Assert.Equal("Main : Coins : 10", new SupersonicPlacement("Main", "Coins", 10).ToString());
	}
}
