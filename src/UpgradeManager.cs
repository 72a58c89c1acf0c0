/*
 * Drives the vehicle upgrade screen: it shows one vehicle at a time from mg_Vehicles, picks a
 * Play, Buy or share button from the '1' flags in StaticVariables.strUnlockedVehicles, and
 * switches between the upgrade, store and level-selection panels by tweening them in and out.
 * Button clicks arrive as name strings in OnBtnClick, which routes them to paging, buying, scene
 * loading or in-app purchase calls. Buying and the share reward rewrite the unlock string and coin
 * total in StaticVariables, then call Set_Details to refresh the buttons. Start seeds mi_VehicleID
 * from the stored current car before anything is displayed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UpgradeManager : MonoBehaviour
{

    /// <summary>
    /// Assigned in Awake to the most recently awakened instance.
    /// </summary>
    public static UpgradeManager _instance;
    public enum e_PageState
    {
        None,
        Upgrade,
        Store,
        LevelSelection
    };
    /// <summary>
    /// Records the page last requested; only Call_Page writes it.
    /// </summary>
    public e_PageState m_PageState;

    
    //// Ui Components
    [Header("UI Objs")]
    public Text Text_TotalCoins;
    public GameObject mg_Btns;
    public GameObject mg_Upgrade, mg_Store, mg_Levelselect;

    [Header("Upgrade Details")]
    public GameObject mg_VehicleObj;
    /// <summary>
    /// Used directly as an index into mg_Vehicles, mi_VehicleCost and the unlock string, so each
    /// needs an entry for every ID reachable, up to 35 via the Next button.
    /// </summary>
    public int mi_VehicleID;
    public GameObject[] mg_Vehicles;

    public int[] mi_VehicleCost;

    public GameObject mg_BtnNext, mg_BtnPrev, mg_BtnFB, mg_BtnBuy, mg_BtnPlay;
    public Text Text_VehicleCost;
    /// <summary>
    /// Static, so these counters keep their values across scene loads and count visits over the
    /// whole session rather than per scene.
    /// </summary>
    public static int _iVehiclecount = 0,_iLevelscount=0;


    [Header(" InApp Texts")]
    public Text[] Text_InappText;

    [Header("Extra Popups")]
    public GameObject mg_UAVehicles;
    public GameObject mg_UALevels;

 private void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        Update_CoinsText();

        // Get Selected Vehicle
        mi_VehicleID = StaticVariables.sv_icurrentCar;
        Debug.Log("---- Selected Vehicle:::: " + mi_VehicleID);
        // Call Upgrade Page
        Call_Page(e_PageState.Upgrade);

        // Display Vehicle
        Set_Details();


        // A mismatch with the reference string (the value UnlockAllUpgrades assigns) counts this
        // visit; on the third counted visit the counter goes back to 0 and the unlock-all-vehicles
        // popup opens.
        if (StaticVariables.strUnlockedVehicles != StaticVariables.strUnlockedVehiclesRef)
        {
            _iVehiclecount++;
            if (_iVehiclecount == 3)
            {
                _iVehiclecount = 0;
                Call_UnlockAllVehiclesPage(true);
            }
        }

        // The stored sound status is applied as the global listener volume, so a stored 0 mutes
        // the scene.
        AudioListener.volume = StaticVariables.iSoundStatus;

        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.Upgrade);
        }

        for (int i = 0; i < Text_InappText.Length; i++)
        {
        }
    }

    void Call_AD()
    {
        Debug.LogError("call ad");
    }
    /// <summary>
    /// Each case tweens one panel in and the others out; only the upgrade case shows the vehicle
    /// model and reloads its buttons through DisplayVehicle.
    /// </summary>
    void Call_Page(e_PageState mstate)
    {

        m_PageState = mstate;

        switch (mstate)
        {
            case e_PageState.Upgrade:

                mg_VehicleObj.SetActive(true);
                DisplayVehicle();
                mg_Upgrade.GetComponent<PageAnimHandler>().Call_TweenIn();
                mg_Btns.GetComponent<PageAnimHandler>().Call_TweenIn();
                mg_Levelselect.GetComponent<PageAnimHandler>().Call_TweenOut();
                mg_Store.GetComponent<PageAnimHandler>().Call_TweenOut();
                break;

            case e_PageState.Store:

                mg_VehicleObj.SetActive(false);
                mg_Upgrade.GetComponent<PageAnimHandler>().Call_TweenOut();
                mg_Btns.GetComponent<PageAnimHandler>().Call_TweenOut();
                mg_Levelselect.GetComponent<PageAnimHandler>().Call_TweenOut();
                mg_Store.GetComponent<PageAnimHandler>().Call_TweenIn();
                break;


            case e_PageState.LevelSelection:
                // Counts level-selection visits while unlocked levels differ from the total; the
                // fourth such visit resets the counter and opens the unlock-all-levels popup on
                // top of the page.
                if (StaticVariables.iUnlockLevels != StaticVariables.iTotalLevels) {
                    _iLevelscount++;
                    if (_iLevelscount == 4) {
                        _iLevelscount = 0;
                        Call_UnlockAllLevelsPage(true);
                    }
                }
                mg_VehicleObj.SetActive(false);
                mg_Levelselect.GetComponent<PageAnimHandler>().Call_TweenIn();
                mg_Upgrade.GetComponent<PageAnimHandler>().Call_TweenOut();
                mg_Btns.GetComponent<PageAnimHandler>().Call_TweenOut();
                mg_Store.GetComponent<PageAnimHandler>().Call_TweenOut();
                break;
        }
    }


    void Update_CoinsText()
    {
        Text_TotalCoins.text = string.Empty + StaticVariables.iTotalCoins;
    }

    /// <summary>
    /// Buttons pass their name string; a string matching no case only plays the click sound. The
    /// buy button must send "Bnt_Buy" exactly as spelled in its case.
    /// </summary>
    public void OnBtnClick(string _str)
    {
        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.Button);
        }

        Debug.Log("---- Sound");

        switch (_str)
        {
            case "Btn_Play":

                // In free mode Play goes straight to the free-roam scene through the loading
                // scene; otherwise the chosen car is stored and level selection opens.
                if (MenuHandler.freemode)
                {
                    StaticVariables.sv_icurrentCar = mi_VehicleID;
                    StaticVariables.str_SceneToLoad = "Free_Game";
                    SceneManager.LoadScene("LoadingScene");
                }
                else
                {
                    Call_Page(e_PageState.LevelSelection);
                    StaticVariables.sv_icurrentCar = mi_VehicleID;
                    Debug.Log("---- Play ");
                }
                break;


            //free mode
            case "Btn_Freerome":
                // Free roam starts only when the preference string is exactly "true"; any other
                // value leaves the screen as it is.
                if (PlayerPrefs.GetString("freemode") == "true")
                {
                    MenuHandler.freemode = true;
                    StaticVariables.str_SceneToLoad = "Free_Game";
                    SceneManager.LoadScene("LoadingScene");
                }
                else
                {

                }
                break;

            case "Btn_Store":

                Call_Page(e_PageState.Store);
                Debug.Log("---- Play ");
                break;


            case "Btn_UpBack":

                mg_VehicleObj.SetActive(false);
                StaticVariables.str_SceneToLoad = "F_Menu";
                SceneManager.LoadScene("LoadingScene");
                break;

            case "Bnt_Buy":
                PurchaseCheck();
                break;


            case "Btn_FBShare":

                FBMainMenu.Instance.ShareLevelCompleteNormal();
                // OnShareSuccess is scheduled unconditionally, 1.5 seconds after the share call.
                Invoke("OnShareSuccess", 1.5f);
                break;

            case "Btn_NextUpgrade":

                // Stops at 35, the same upper bound DisplayVehicle uses to hide the Next button.
                if (mi_VehicleID < 35)
                {
                    mi_VehicleID++;
                    DisplayVehicle();
                }
                break;


            case "Btn_PrevUpgrade":

                if (mi_VehicleID != 0)
                {
                    mi_VehicleID--;
                    DisplayVehicle();
                }
                break;

            case "Btn_MG":
                Application.OpenURL("market://search?q=pub:Example Studio");
                break;


            case "Btn_LSBack":
                Call_Page(e_PageState.Upgrade);
                break;

            case "Btn_UnlockAllLevels":
                // Only starts a store purchase for entry 6 of allSkus; nothing in this method
                // unlocks content.
                GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[6]);
                break;

            case "Btn_UnlockAllUpgrades":
                // Starts a store purchase for entry 7 of allSkus.
                GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[7]);
                break;

            case "Btn_UnlockAll":
                break;

            case "Btn_FreeCash":
                break;

            case "Btn_CloseUnlockVehicles":
                Call_UnlockAllVehiclesPage(false);
                break;

            case "Btn_CloseUnlockLevels":
                Call_UnlockAllLevelsPage(false);
                break;
        }

    }
    


    /// <summary>
    /// Tweens the button row out, sets Next and Prev visibility for the range 0 to 35, then after
    /// 0.25 seconds Set_Details swaps the model and tweens the row back in.
    /// </summary>
    void DisplayVehicle()
    {
        mg_Btns.GetComponent<PageAnimHandler>().Call_TweenOut();
        if (mi_VehicleID < 35)
        {
            mg_BtnNext.SetActive(true);
        }
        else
        {
            mg_BtnNext.SetActive(false);
        }

        if (mi_VehicleID < 1)
        {
            mg_BtnPrev.SetActive(false);
        }
        else
        {

            mg_BtnPrev.SetActive(true);
        }
        Invoke("Set_Details", 0.25f);
    }
    /// <summary>
    /// Shows only the current model, then reads its flag: '1' shows Play, a locked vehicle 1 shows
    /// the share button, and any other locked vehicle shows Buy with its cost. Example: ID 4 with
    /// flags "11000" gives Buy and the text of mi_VehicleCost[4].
    /// </summary>
    void Set_Details()
    {

        for (int i = 0; i < mg_Vehicles.Length; i++)
        {
            mg_Vehicles[i].SetActive(false);
        }

        mg_Vehicles[mi_VehicleID].SetActive(true);

        char[] unlockFlags = StaticVariables.strUnlockedVehicles.ToCharArray();
        Debug.Log(unlockFlags.Length);
        if (unlockFlags[mi_VehicleID] == '1')
        {
            mg_BtnPlay.SetActive(true);
            mg_BtnBuy.SetActive(false);
            mg_BtnFB.SetActive(false);
        }
        else if (mi_VehicleID == 1)
        {
            mg_BtnPlay.SetActive(false);
            mg_BtnFB.SetActive(true);
            mg_BtnBuy.SetActive(false);
        }
        else
        {
            Text_VehicleCost.text = string.Empty + mi_VehicleCost[mi_VehicleID];
            mg_BtnPlay.SetActive(false);
            mg_BtnBuy.SetActive(true);
            mg_BtnFB.SetActive(false);
        }

        mg_Btns.GetComponent<PageAnimHandler>().Call_TweenIn();
        // Also refreshes the level-selection buttons each time the vehicle details change.
        LevelSelectionHandler._instance.Check_BtnVis();
    }

    /// <summary>
    /// When coins cover the cost, deducts it (500 coins and a 300 cost leave 200), sets this
    /// vehicle's flag to '1' and refreshes; with too few coins nothing changes besides a log line.
    /// </summary>
    void PurchaseCheck()
    {
        if (mi_VehicleCost[mi_VehicleID] <= StaticVariables.iTotalCoins)
        {
            Debug.Log("---- Purchase  Success");
            // Purchase Success
            StaticVariables.iTotalCoins = StaticVariables.iTotalCoins - mi_VehicleCost[mi_VehicleID];

            Update_CoinsText();

            // The string is turned into a char array so one flag can be changed, then rebuilt one
            // character at a time.
            char[] temp = StaticVariables.strUnlockedVehicles.ToCharArray();
            temp[mi_VehicleID] = '1';
            StaticVariables.strUnlockedVehicles = string.Empty;

            foreach (char chartemp in temp)
            {
                StaticVariables.strUnlockedVehicles = StaticVariables.strUnlockedVehicles + chartemp.ToString();
            }

            Set_Details();
        }
        else
        {
            Debug.Log("----  Call Inapp Purchase");
        }
    }

    /// <summary>
    /// Unlocks index 1, the vehicle Set_Details offers for sharing, whichever vehicle is on screen.
    /// </summary>
    void OnShareSuccess()
    {
        char[] temp = StaticVariables.strUnlockedVehicles.ToCharArray();
        temp[1] = '1';
        StaticVariables.strUnlockedVehicles = string.Empty;

        foreach (char chartemp in temp)
        {
            StaticVariables.strUnlockedVehicles = StaticVariables.strUnlockedVehicles + chartemp.ToString();
        }

        gameConfigs.mee.jarToast("Congratulations !, Selected Vehicle Unlocked..!!");
        Set_Details();
    }

    /// <summary>
    /// Copies the reference string so the flags match it, then refreshes the level-selection
    /// buttons and the current vehicle.
    /// </summary>
    void UnlockAllUpgrades()
    {
        StaticVariables.strUnlockedVehicles = StaticVariables.strUnlockedVehiclesRef;
        LevelSelectionHandler._instance.Check_BtnVis();
        Set_Details();
    }

    /// <summary>
    /// Shows or hides the unlock-all-vehicles popup; Start opens it and the close button hides it.
    /// </summary>
    public void Call_UnlockAllVehiclesPage(bool _status)
    {

        mg_UAVehicles.SetActive(_status);
    }

    /// <summary>
    /// Shows or hides the unlock-all-levels popup; level selection opens it and its close button
    /// hides it.
    /// </summary>
    public void Call_UnlockAllLevelsPage(bool _status)
    {

        mg_UALevels.SetActive(_status);
    }
}
