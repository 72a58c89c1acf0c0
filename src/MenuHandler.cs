/*
 * Drives the main menu. It swaps pages, shows the coin total and the sound and sign-in state, and
 * turns button names into scene loads, purchases and page changes. Start restores the page and
 * volume kept in StaticVariables. It creates the sound source only while a static flag is unset.
 * It queues the sign-in sprite refresh and the Play Games authentication as delayed Invoke calls
 * by method name. Every menu button reaches OnBtnClick, which switches on the button's name
 * string.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Prime31;

public class MenuHandler : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so it points to whichever MenuHandler woke last.
    /// </summary>
    public static MenuHandler _instance;
    public static bool freemode;
    public GameObject[] mg_UIObjs;
    public int mi_PageID;

    public Text Text_TotalCoins;
    public GameObject Text_SoundOn;
    public GameObject Text_SoundOff;

    public GameObject Btn_Rate;
    public GameObject spr_SignIn;
    public GameObject spr_SignOut;

    [Header(" InApp Texts")]

    public Text[] Text_InappText;

    /// <summary>
    /// Static, so it keeps its value across scene loads. It is set here and never cleared, so the
    /// sound source is not made again on later menu loads.
    /// </summary>
    public static bool isSoundInstantiated;
    public GameObject soundSource;

    void Awake()
    {
        _instance = this;
    }

    // Use this for initialization
    void Start()
    {
        if (isSoundInstantiated == false)
        {
            isSoundInstantiated = true;
            Instantiate(soundSource);
        }

        // Cleared on every menu start. Only the Btn_Freerome path sets it true again.
        freemode = false;
        print("total coins we have " + StaticVariables.iTotalCoins);
        // The stored ID indexes mg_UIObjs, so it must be within that array's range.
        Enable_UIObj(StaticVariables.mi_UIPageEnableID);

        // The status works as a volume: 1 gives full volume and 0 gives silence, matching the
        // 1-means-on test in checkForSoundButtons.
        AudioListener.volume = StaticVariables.iSoundStatus;

        Update_CoinsText();

        SetSocialButtonVisibility();

        // Invoke finds the method by its name string, so renaming CheckSignInState stops this call
        // without a compile error.
        Invoke("CheckSignInState", 0.5f);
        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.Menu);
        }
        for (int i = 0; i < Text_InappText.Length; i++)
        {
        }

        if (Advertisement.isInitialized == false)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }
        if (gameConfigs.mee != null)
        {
            gameConfigs.mee.runActions(gameConfigs.MENU_page, 1);

            if (gameConfigs.mee != null)
            {
                PlusButtonsAPIExample.mee.ShoweButtons();
            }
        }
        Invoke("CheckAuthentic", 1f);

    }

    void SetSocialButtonVisibility()
    {

    }

    public void OnSignedInResponse()
    {

        Debug.Log("---- SIgn OUT");
        spr_SignIn.SetActive(false);
        spr_SignOut.SetActive(true);
    }

    public void OnSignedOutResponse()
    {

        Debug.Log("---- SIgn IN");
        spr_SignIn.SetActive(true);
        spr_SignOut.SetActive(false);
    }

    void CheckSignInState()
    {
        // When signed in, the sign-in sprite is hidden and the sign-out sprite is shown. When
        // signed out, the reverse happens.
        if (PlayGameServices.isSignedIn())
        {
            OnSignedInResponse();
        }
        else
        {
            OnSignedOutResponse();
        }
    }

    /// <summary>
    /// Set only after authenticate is called, so authentication is tried at most once per session.
    /// If the player is already signed in, it stays false and the check runs again on each menu
    /// load.
    /// </summary>
    public static bool checkAuth;

    void CheckAuthentic()
    {
        if (checkAuth == false)
        {
            if (PlayGameServices.isSignedIn() == false)
            {
                PlayGameServices.authenticate();
                checkAuth = true;
            }
        }
    }

    public void HideGplus()
    {
        if (gameConfigs.mee != null)
        {
            PlusButtonsAPIExample.mee.HideButtons();
        }
    }

    public void purchaseProduct(int i)
    {
        // i indexes InAppPurchaseManager.allSkus, and a value outside that range throws.
        GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[i]);
    }


    public void ShowAchievements()
    {
        GSConfig.ShowAchievements();
    }

    public void ShowLeaderBoard()
    {
        GSConfig.ShowLeaderBoard();
    }

    public void OnBtnClick(string _str)
    {
        print(_str + " btn name");
        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.Button);
        }
        // Each case label must match the string the UI sends. An unmatched name only plays the
        // click sound.
        switch (_str)
        {
            case "Btn_Play":
                StaticVariables.str_SceneToLoad = "F_Upgrade";
                SceneManager.LoadScene("LoadingScene");
                break;

            case "Btn_Freerome":
                // Free mode opens only when the saved string is exactly "true". Otherwise the
                // product at SKU index 8 is bought.
                if (PlayerPrefs.GetString("freemode") == "true")
                {
                    freemode = true;
                    StaticVariables.str_SceneToLoad = "F_Upgrade";
                    SceneManager.LoadScene("LoadingScene");
                }
                else
                {

                    purchaseProduct(8);
                }
                break;

            case "Btn_Settings":
                // Refreshes the sign-in sprites before settings, page 1, is shown.
                CheckSignInState();
                Enable_UIObj(1);
                break;

            case "Btn_Store":
                Enable_UIObj(2);
                break;

            case "Btn_MG":
                print("open more games");
                Application.OpenURL(@"market://search?q=pub:Example Publisher");
                break;

            case "Btn_LB":
                ShowLeaderBoard();
                break;

            case "Btn_Ach":
                ShowAchievements();
                break;


            case "Btn_Rate":
                Invoke("SetSocialButtonVisibility", 1f);
                break;

            case "Btn_SignIn":
                break;

            case "Btn_Sound":
                SoundsHandler.Instance.ChangeSoundState();
                // The toggle runs first, and the labels read iSoundStatus 0.1 seconds later.
                Invoke("checkForSoundButtons", 0.1f);
                break;

            case "Btn_SetBack":
                Enable_UIObj(0);
                break;

            case "Btn_FreeCash":
                break;

            case "Btn_FreeGift":
                break;

            case "Btn_Promo":
                break;
        }

    }

    void checkForSoundButtons()
    {
        if (StaticVariables.iSoundStatus == 1)
        {
            Text_SoundOff.SetActive(false);
            Text_SoundOn.SetActive(true);
        }
        else
        {
            Text_SoundOn.SetActive(false);
            Text_SoundOff.SetActive(true);
        }
    }

    public void Update_CoinsText()
    {
        // Concatenating with an empty string turns the integer coin count into text.
        Text_TotalCoins.text = string.Empty + StaticVariables.iTotalCoins;
    }



    public void Enable_UIObj(int ID)
    {
        // Every page, the target too, is tweened out and scaled to zero. The target is then
        // restored, so doing the target first would hide it again. Each entry needs a
        // PageAnimHandler.
        for (int i = 0; i < mg_UIObjs.Length; i++)
        {
            mg_UIObjs[i].GetComponent<PageAnimHandler>().Call_TweenOut();
            mg_UIObjs[i].transform.localScale = Vector3.zero;

        }
        // ID must index mg_UIObjs.
        mg_UIObjs[ID].transform.localScale = Vector3.one;
        mg_UIObjs[ID].GetComponent<PageAnimHandler>().Call_TweenIn();
    }

    private static Dictionary<string, int> dg;



}
