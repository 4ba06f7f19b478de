/*
 * Holds the game's fixed settings in one place: ad network and store identifiers, coin rewards and
 * prices, feature switches, language and font choices, and numeric prefixes for naming generated
 * UI objects. The const members are fixed at compile time, while the static fields can be assigned
 * at run time. The four connection strings stay null until MyGameManager.Start builds them from
 * the file names below. GetCategoryName is the only method.
 */
using UnityEngine;

public class MyGameConstants
{	
	public const string APP_NAME_DEFAULT 			= "5 Pistas";
	public const string APP_BUNDLE_NAME 			= "com.dratavan.fiveclues_es";
	
	public const string AD_NETWORK_SELECT_URL 		= "http://dratavan.com/select_ad_network_v2.php";
	public const string IN_APP_AD_URL 				= "http://dratavan.com/in_app_ad.php";
	/// <summary>
	/// Sent as the platform field by MyInAppAdManager when it requests the in-app ad list.
	/// </summary>
	public const string IN_APP_AD_PLATFORM 			= "1";
	
	public const string VUNGLE_APP_ID 				= "YOUR_VUNGLE_APP_ID";
	
	public const string FLURRY_APP_API_KEY 			= "YOUR_FLURRY_API_KEY";
	/// <summary>
	/// MyFlurryManager's callbacks compare against these three space names to decide which ad type
	/// an event belongs to, so the names must stay distinct.
	/// </summary>
	public const string FLURRY_ID_BANNER 			= "Que sabes de Secundaria - Banner";
	public const string FLURRY_ID_INTERSTITIAL 		= "Que sabes de Secundaria - Interstitial";
	public const string FLURRY_ID_VIDEO 			= "Que sabes de Secundaria - Video";
	
	public const int 	MAX_VIDEO_PLAY_PER_DAY 		= 5;
	
	public const string INMOBI_ID 					= "YOUR_INMOBI_ID";
	
	public const string ADMOB_ID_BANNER_ANDROID 		= "YOUR_ADMOB_BANNER_ID";
	public const string ADMOB_ID_INTERSTITIAL_ANDROID 	= "YOUR_ADMOB_INTERSTITIAL_ID";
	public const string ADMOB_TEST_DEVICE 				= "YOUR_ADMOB_TEST_DEVICE";
	public const int 	ADMOB_NUMBER_SCREENS_FOR_INTERSTITIAL = 45;
	
	public const string TAPJOY_APPID 				= "YOUR_TAPJOY_APP_ID";
	public const string TAPJOY_SECRETKEY 			= "YOUR_TAPJOY_SECRET_KEY";
	
	public const string ADCOLONY_CLIENT_OPTIONS 	= "version:1.00,store:google";
	public const string ADCOLONY_APPID 				= "YOUR_ADCOLONY_APP_ID";
	public const string ADCOLONY_ZONEID 			= "YOUR_ADCOLONY_ZONE_ID";
	
	public const string GOOGLE_PLAY_SECRET 			= "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	
	public const string COIN_PACK1_ID 				= "coinpack1";
	public const string COIN_PACK2_ID 				= "coinpack2";
	public const string COIN_PACK3_ID 				= "coinpack3";
	public const string COIN_PACK4_ID 				= "coinpack4";
	public const string COIN_PACK5_ID 				= "coinpack5";
	
	/// <summary>
	/// Granted once by MyGameManager while the first-run flag is still zero.
	/// </summary>
	public const int 	COIN_FIRST_TIME 			= 1000;
	public const int 	COIN_FREE_PER_DAY 			= 30;
	public const int 	COIN_SOLVE_LEVEL 			= 50;
	public const int 	COIN_SOLVE_STAGE 			= 100;
	public const int 	COIN_SOLVE_CATEGORY 		= 100;
	public const int 	COIN_HINT_SHOW_LETTER 		= 200;
	public const int 	COIN_HINT_REMOVE_LETTER 	= 50;
	public const int 	COIN_HINT_SOLVE_QUESTION 	= 300;
	public const int 	COIN_FACEBOOK_APP_SHARE 	= 250;
	public const int 	COIN_FACEBOOK_LIKE_US 		= 250;
	public const int 	COIN_RATE_APP 				= 250;
	public const int 	COIN_WATCH_VIDEO 			= 30;
	public const int 	COIN_MINUS_PER_CLUE 		= 5;
	
	public const string APP_MARKET_URL 				= "market://details?id=com.dratavan.fiveclues_es";
	public const string APP_WEB_URL 				= "http://play.google.com/store/apps/details?id=com.dratavan.fiveclues_es";
	public const string COMPANY_NAME 				= "DrataVan";
	public const string COMPANY_URL 				= "www.dratavan.com";
	public const string WEBSITE_URL 				= "market://search?q=pub:DrataVan";
	public const string FACEBOOK_PAGE_URL 			= "http://www.facebook.com/dratavan";
	public const string FACEBOOK_MARKET_URL 		= "fb://page/YOUR_FACEBOOK_PAGE_ID";
	
	public const bool 	USE_CHOOSE_CATEGORY 		= false;
	public const bool 	USE_CHOOSE_STAGE 			= true;
	public const bool 	USE_CHOOSE_LEVEL 			= false;
	public const bool 	USE_IMAGE_IN_LEVEL_BUTTON 	= true;
	
	public const bool 	ONLY_USE_DEFAULT_LANGUAGE 	= true;
	/// <summary>
	/// MyGameManager writes this into Localization.language and player prefs on every start.
	/// </summary>
	public const string DEFAULT_LANGUAGE 			= "Spanish";
	public const bool 	SUPPORT_KOREAN 				= false;
	
	/// <summary>
	/// Prefixes are 1000 apart and are added to an index to name UI objects, so an index must stay
	/// below 1000. For example, in-app ad button 3 is named 7003, but index 1000 under
	/// PREFIX_ANSWER_ID would give 2000, the same as the first option ID.
	/// </summary>
	public const int 	PREFIX_ANSWER_ID 				= 1000;
	public const int 	PREFIX_OPTION_ID 				= 2000;
	public const int 	PREFIX_OPTION_BACK_ID 			= 3000;
	public const int 	PREFIX_ANSWER_BLANK_SPACE_ID 	= 4000;
	public const int 	PREFIX_STAGE_BUTTON_ID 			= 5000;
	public const int 	PREFIX_LEVEL_BUTTON_ID 			= 6000;
	public const int 	PREFIX_IP_APP_AD_ID 			= 7000;
	
	/// <summary>
	/// Coin amounts and default prices are static rather than const, so other code may overwrite
	/// them at run time.
	/// </summary>
	public static int 	COIN_PACK1_COIN_AMOUNT 		= 1000;
	public static int 	COIN_PACK2_COIN_AMOUNT 		= 2500;
	public static int 	COIN_PACK3_COIN_AMOUNT 		= 7500;
	public static int 	COIN_PACK4_COIN_AMOUNT 		= 20000;
	public static int 	COIN_PACK5_COIN_AMOUNT 		= 50000;
	
	public static string COIN_PACK1_DEFAULT_PRICE 	= "$0.99";
	public static string COIN_PACK2_DEFAULT_PRICE 	= "$1.99";
	public static string COIN_PACK3_DEFAULT_PRICE 	= "$4.99";
	public static string COIN_PACK4_DEFAULT_PRICE 	= "$9.99";
	public static string COIN_PACK5_DEFAULT_PRICE 	= "$19.99";
	
	/// <summary>
	/// These files are bundled in StreamingAssets and copied to the persistent data folder at
	/// start. The question file is replaced on each start, and the other three are copied only when
	/// missing.
	/// </summary>
	public static string FILE_QUESTION_NAME 	= "libquest.dll";
	public static string FILE_GAMESTATE_NAME 	= "libgamestate.dll";
	public static string FILE_HINT_NAME 		= "libhint_v1.dll";
	public static string FILE_CLUES_NAME 		= "libclues.dll";
	
	/// <summary>
	/// Null until MyGameManager.Start sets each one to URI=file: followed by the persistent path
	/// and the matching file name.
	/// </summary>
	public static string DB_CONNECTION_STRING_FILE_QUESTION;
	public static string DB_CONNECTION_STRING_FILE_GAMESTATE;
	public static string DB_CONNECTION_STRING_FILE_HINT;
	public static string DB_CONNECTION_STRING_FILE_CLUES;
	
	/// <summary>
	/// These are Resources paths. The label scripts also load a material at the same path plus
	/// /Font Material.
	/// </summary>
	public static string FONT_TITLE_KOREAN		= "Fonts/aHanuiM";
	public static string FONT_TITLE_LATIN		= "Fonts/Cabin-Bold-TTF";
	
	public static string FONT_MESSAGE_LATIN		= "Fonts/MICROSS";
	public static string FONT_MESSAGE_KOREAN	= "Fonts/aHanuiL";
	
	public static string FONT_OTHER_LATIN		= "Fonts/Broadway_latin";
	public static string FONT_OTHER_KOREAN		= "Fonts/aHanuiM";
	
	/// <summary>
	/// Multiplied by the label's font size to lift Korean text. For example, a message label of
	/// size 40 moves 40 × 0.07 = 2.8 local units above its Awake position.
	/// </summary>
	public static float FONT_TITLE_KOREAN_Y_CHANGE		= 0.03f;
	public static float FONT_MESSAGE_KOREAN_Y_CHANGE	= 0.07f;
	public static float FONT_OTHER_KOREAN_Y_CHANGE		= 0.03f;
	
	public static string[] AVAILABLE_LANGUAGES = { "English", "Spanish", "Korean", "Portuguese"};

	/// <summary>
	/// Maps IDs 1 to 3 to fixed names. Any other value, including 0 or negatives, returns "No
	/// category".
	/// </summary>
	public static string GetCategoryName(int categoryId){
		switch(categoryId){
			case 1:
				return "Category1";
			case 2:
				return "Category2";
			case 3:
				return "Category3";
			default:
				return "No category";
		}
	}
}
