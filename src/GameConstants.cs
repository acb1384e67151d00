/// <summary>
/// Keys and ids shared by the menus and the end screens.
/// </summary>
public class GameConstants
{
	// PlayerPrefs key of the remove-ads flag; 1 means ads were removed.
	public const string remove_Ads_Preference_Tag = "removeAds";
	// Product id of the remove-ads purchase.
	public const string string_Tag_For_InApp_Remove_Ads_Preference = "remove_ads";
	public static int gamePlayCount = 0;
}
