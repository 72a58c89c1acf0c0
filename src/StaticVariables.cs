/*
 * Global game settings and progress shared by every script through static members. Plain fields
 * such as the game state, mode and scene names live only for the current run. The properties read
 * and write PlayerPrefs on every access, so coins, attempts, levels, vehicle unlocks and sound
 * survive restarts, each with a default used when its key is unset.
 */
using UnityEngine;

public static class StaticVariables 
{
	public static eGameState mGameState=eGameState.None;
	public static eCONTROLS mControlState=eCONTROLS.None;
	public static eMODE mMode=eMODE.Levels;

	public static bool isTutorialMode=false;
	// tutorial page name to be shown
	public static string str_InstructionPage = "Ins_Game";

	// scene to be loaded name
	public static string str_SceneToLoad="MenuScene";
	// scnen loaded name
	public static string str_LoadedSceneToLoad="MenuScene";

	/// <summary>
	/// Returns 0 until a value has been stored under the key in str_TotalCoins.
	/// </summary>
	public static int iTotalCoins
	{
		get
		{
			return PlayerPrefs.GetInt (str_TotalCoins, 0);
		}
		
		set
		{ 
			PlayerPrefs.SetInt (str_TotalCoins, value);
		}
	}
	private static string str_TotalCoins="_TotalCoins";
	
	public static int iTotalAttempt
	{
		get
		{
			return PlayerPrefs.GetInt ("Attempts", 0);
		}
		
		set
		{ 
			PlayerPrefs.SetInt ("Attempts", value);
		}
	}

	
	
	public static int iTotalLevels=15;
	
	/// <summary>
	/// Defaults to 1, not 0, when the key has never been set.
	/// </summary>
	public static int iCurrentLevel
	{
		get
		{
			return PlayerPrefs.GetInt (str_SelectedLevel, 1);
		}
		
		set
		{ 
			PlayerPrefs.SetInt (str_SelectedLevel, value);
		}
	}
	private static string str_SelectedLevel="SC_CurrentSelectedLevel";
	
	/// <summary>
	/// Defaults to 1 when the key is unset.
	/// </summary>
	public static int iUnlockLevels
	{
		get
		{
			return PlayerPrefs.GetInt (str_UnlockedLevels, 1);
		}
		
		set
		{ 
			PlayerPrefs.SetInt (str_UnlockedLevels, value);
		}
	}
	private static string str_UnlockedLevels="_UnlockedLevel";
	
	
	public static int iTotalVehicles=36;
	/// <summary>
	/// Holds 36 characters, the same count as iTotalVehicles, all of them '1'.
	/// </summary>
	public static string strUnlockedVehiclesRef="111111111111111111111111111111111111";
	
	/// <summary>
	/// The default has the same 36 characters, with only the first one '1' and the rest '0'.
	/// </summary>
	public static string strUnlockedVehicles
	{
		get
		{
			return PlayerPrefs.GetString("strUnlockedVehicles", "100000000000000000000000000000000000");
		}
		
		set
		{ 
			PlayerPrefs.SetString ("strUnlockedVehicles", value);
		}
	}
	
	
	public static eDEVICEQUALITY mDeviceQuality=eDEVICEQUALITY.Low;


	//page to be visible for UI
	public static bool isShowLevelsPage=false;

	/// <summary>
	/// Defaults to 1 when the key is unset.
	/// </summary>
	public static int iSoundStatus
	{
		get
		{
			return PlayerPrefs.GetInt(str_SoundStatus, 1);
		}
		set
		{
			PlayerPrefs.SetInt(str_SoundStatus, value);
		}
	}
	private static string str_SoundStatus="SC_Sound";
	
	
	public static int sv_icurrentCar=0;
	
	public static int _WatchVideoShop=1000;
	
	public static int _ShopCoin1=3500;
	public static int _ShopCoin2=8500;
	public static int _ShopCoin3=18000;
	public static int _ShopCoin4=35500;
	public static int _ShopCoin5=65500;


	/// <summary>
	/// Both arrays have ten entries that line up by index, and entry 0 is zero in each.
	/// </summary>
	public static int[] _BuyCost = {0, 1000, 2500, 4500, 7500, 9500, 12500, 15500, 18500, 22500};
	public static  int[] _VideoCount = {0, 2, 2, 2, 2, 2, 2, 2, 2, 2};
	

	public static int mi_UIPageEnableID=0;

	public static int comingFrom=0;	// 0 from pause, 1 from end, 2 from Main Menu

	public static string sv_iprefControls="sv_iprefControls";

}
