/*
 * Wraps Unity PlayerPrefs with one static load/save pair per setting, and both methods of a pair
 * use the same fixed key string. Values are passed through unchanged, except the category, stage
 * and level loads, which turn 0 into 1. A load of a key that was never saved gets the PlayerPrefs
 * default: an empty string for string getters and 0 for int getters. No method here calls
 * PlayerPrefs.Save, so writes rely on Unity's own flushing.
 */
using UnityEngine;

public class MyPlayerPrefsManager
{
	public static string loadLastVideoDateTime()
	{
		return PlayerPrefs.GetString ("lastVideoDateTime");
	}
	
	public static void saveLastVideoDateTime(string value)
	{
		PlayerPrefs.SetString ("lastVideoDateTime", value);
	}
	
	public static int loadVideoPlayTimes()
	{
		return PlayerPrefs.GetInt ("videoPlayTimes");
	}
	
	public static void saveVideoPlayTimes(int value)
	{
		PlayerPrefs.SetInt ("videoPlayTimes", value);
	}
	
	/// <summary>
	/// Reads 0 until some value has been saved, because GetInt falls back to 0 for a missing key.
	/// </summary>
	public static int loadZeroIfFirstTime()
	{
		return PlayerPrefs.GetInt ("zeroIfFirstTime");
	}
	
	public static void saveZeroIfFirstTime(int value)
	{
		PlayerPrefs.SetInt ("zeroIfFirstTime", value);
	}

	public static string loadBundleVersion()
	{
		return PlayerPrefs.GetString ("bundleVersion");
	}
	
	public static void saveBundleVersion(string value)
	{
		PlayerPrefs.SetString ("bundleVersion", value);
	}

	/// <summary>
	/// Like the video date above, the value is an opaque string, and its format is up to the
	/// callers that save and parse it.
	/// </summary>
	public static string loadLastFreeCoinDateTime()
	{
		return PlayerPrefs.GetString ("lastFreeCoinDateTime");
	}
	
	public static void saveLastFreeCoinDateTime(string value)
	{
		PlayerPrefs.SetString ("lastFreeCoinDateTime", value);
	}

	public static int loadCoinToWin()
	{
		return PlayerPrefs.GetInt ("coinToWin");
	}
	
	public static void saveCoinToWin(int value)
	{
		PlayerPrefs.SetInt ("coinToWin", value);
	}


	public static int loadCoin()
	{
		return PlayerPrefs.GetInt ("coin");
	}
	
	public static void saveCoin(int value)
	{
		PlayerPrefs.SetInt ("coin", value);
	}

	/// <summary>
	/// A stored 0 and a missing key both read as 1, so the first category is 1. For example, a
	/// fresh install gives GetInt 0, which returns 1, while a saved 3 returns 3. Saving 0 cannot be
	/// read back as 0, but negative values pass through unchanged.
	/// </summary>
	public static int loadCategoryToPlay()
	{
		int category_to_play = PlayerPrefs.GetInt ("categoryToPlay");
		if (category_to_play==0)
		{
			return 1;
		}
		else
		{
			return category_to_play;
		}
	}
	
	public static void saveCategoryToPlay(int value)
	{
		PlayerPrefs.SetInt ("categoryToPlay", value);
	}

	/// <summary>
	/// Uses the same 0-to-1 mapping as loadCategoryToPlay.
	/// </summary>
	public static int loadStageToPlay()
	{
		int stage_to_play = PlayerPrefs.GetInt ("stageToPlay");
		if (stage_to_play==0)
		{
			return 1;
		}
		else
		{
			return stage_to_play;
		}
	}
	
	public static void saveStageToPlay(int value)
	{
		PlayerPrefs.SetInt ("stageToPlay", value);
	}

	/// <summary>
	/// Uses the same 0-to-1 mapping, so an unsaved level reads as 1.
	/// </summary>
	public static int loadLevelToPlay()
	{
		int level_to_play = PlayerPrefs.GetInt ("levelToPlay");
		if (level_to_play==0)
		{
			return 1;
		}
		else
		{
			return level_to_play;
		}
	}
	
	public static void saveLevelToPlay(int value)
	{
		PlayerPrefs.SetInt ("levelToPlay", value);
	}

	/// <summary>
	/// Reads and writes the key "userLanguage", not "language", and returns an empty string when it
	/// is unset.
	/// </summary>
	public static string loadLanguage()
	{
		return PlayerPrefs.GetString ("userLanguage");
	}
	
	public static void saveLanguage(string value)
	{
		PlayerPrefs.SetString ("userLanguage", value);
	}
	
	public static int loadShowHintSetting()
	{
		return PlayerPrefs.GetInt ("showHint");
	}
	
	public static void saveShowHintSetting(int value)
	{
		PlayerPrefs.SetInt ("showHint", value);
	}
	
	public static int loadSoundVolume()
	{
		return PlayerPrefs.GetInt ("soundVolume");
	}
	
	public static void saveSoundVolume(int value)
	{
		PlayerPrefs.SetInt ("soundVolume", value);
	}
	
	/// <summary>
	/// Int-coded settings like this one read 0 when they were never saved.
	/// </summary>
	public static int loadSnowOff()
	{
		return PlayerPrefs.GetInt ("snowOff");
	}
	
	public static void saveSnowOff(int value)
	{
		PlayerPrefs.SetInt ("snowOff", value);
	}
	
	public static int loadMusicOff()
	{
		return PlayerPrefs.GetInt ("musicOff");
	}
	
	public static void saveMusicOff(int value)
	{
		PlayerPrefs.SetInt ("musicOff", value);
	}
	
	public static int loadCountForInterstitial()
	{
		return PlayerPrefs.GetInt ("countForInterstitial");
	}
	
	public static void saveCountForInterstitial(int value)
	{
		PlayerPrefs.SetInt ("countForInterstitial", value);
	}
	
	public static int loadAdFree()
	{
		return PlayerPrefs.GetInt ("adFree");
	}
	
	public static void saveAdFree(int value)
	{
		PlayerPrefs.SetInt ("adFree", value);
	}
	
	public static int loadIfSharedAppUsingFacebook()
	{
		return PlayerPrefs.GetInt ("ifSharedAppUsingFacebook");
	}
	
	public static void saveIfSharedAppUsingFacebook(int value)
	{
		PlayerPrefs.SetInt ("ifSharedAppUsingFacebook", value);
	}
	
	public static int loadIfLikedUsUsingFacebook()
	{
		return PlayerPrefs.GetInt ("ifLikedUsUsingFacebook");
	}
	
	public static void saveIfLikedUsUsingFacebook(int value)
	{
		PlayerPrefs.SetInt ("ifLikedUsUsingFacebook", value);
	}

	/// <summary>
	/// The key is "rateApp", without the "If" in the method name.
	/// </summary>
	public static int loadIfRateApp()
	{
		return PlayerPrefs.GetInt ("rateApp");
	}
	
	public static void saveIfRateApp(int value)
	{
		PlayerPrefs.SetInt ("rateApp", value);
	}
}
