using UnityEngine;
using Xunit;

public class FrontEndTests : SceneTest
{
	[Fact]
	public void MainMenu_PlayLoadsLevelSelection_RemoveAdsAsksTheUnpaidStore ()
	{
		Program.Build ("Main");
		Program.Run (2);
		Program.Click (GameObject.Find ("RemoveAds"));
		Assert.True (Logged ("Store: purchase " + GameConstants.string_Tag_For_InApp_Remove_Ads_Preference + " not paid"));
		Assert.Equal (0, PlayerPrefs.GetInt (GameConstants.remove_Ads_Preference_Tag));
		Assert.True (GameObject.Find ("RemoveAds").activeSelf);

		Program.Click (GameObject.Find ("Play"));
		Assert.True (Logged ("PlayOneShot: click"));
		Assert.Equal ("Level Selection", Application.loadedLevelName);
	}
}
