// The example host: it plays the Unity engine's part for the game's scripts. It builds the scenes
// as Unity would load them, wakes their scripts, sends them the lines typed on its input as a
// button's OnClick would, and prints the screen after each.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>
    /// Scripts run through MethodInfo.Invoke, which wraps what they throw in a
    /// TargetInvocationException; catching it prints the script's message and keeps reading lines.
    /// </summary>
    static void Main()
    {
        Start();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            try
            {
                Type(line);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("error: " + e.InnerException.Message);
            }
        }
    }

    // A new run: the objects that live for all of it, then the menu.
    public static void Start()
    {
        // The order sets the indices for Application.loadedLevel and LoadLevel: F_Menu 0,
        // LoadingScene 1, F_Upgrade 2, Free_Game 3.
        SceneManager.buildScenes = new[] { "F_Menu", "LoadingScene", "F_Upgrade", "Free_Game" };
        SceneManager.objects.Clear();
        var runLong = Make("RunLong", null, typeof(InAppPurchaseManager), typeof(GSConfig), typeof(gameConfigs), typeof(PlusButtonsAPIExample), typeof(FBMainMenu));
        Object.DontDestroyOnLoad(runLong);
        // Woken here because Load wakes only objects made after the kept ones; each script gets
        // Awake before any gets Start.
        runLong.SendMessage("Awake");
        runLong.SendMessage("Start");
        SceneManager.LoadScene("F_Menu");
        Frame();
    }

    // `Name [arg]` goes as a message to every loaded object; a whole number is passed as a number.
    public static void Type(string line)
    {
        // At most two parts: "OnBtnClick Btn_Play" gives the name OnBtnClick and the argument
        // Btn_Play; later spaces stay in the argument.
        var words = line.Trim().Split(' ', 2);
        // With no argument only parameterless methods match; "purchaseProduct 2" sends the int 2.
        object arg = words.Length < 2 ? null : int.TryParse(words[1], out int number) ? number : words[1];
        // A copy, since a handler may add objects while the messages go out; kept objects get the
        // message too.
        foreach (var o in SceneManager.objects.ToList())
        {
            o.SendMessage(words[0], arg);
        }
        Frame();
    }

    // The end of the frame and the time after it: scene loads asked for are carried out and what
    // was invoked runs, until the screen settles; then it is printed.
    static void Frame()
    {
        // A pending load runs first, and its Starts may ask another, as LoadingScene does;
        // otherwise RunInvoked runs timed calls and stops early on a load request. The loop ends
        // once no load is pending and no call is left.
        while (SceneManager.sceneToLoad != null || MonoBehaviour.RunInvoked())
        {
            Load(SceneManager.sceneToLoad);
        }
        Console.WriteLine("== " + SceneManager.loadedScene + " ==");
        // Kept objects are left off; an object shows only if it and every ancestor is active.
        foreach (var o in SceneManager.objects.Where(o => !o.keep && Shown(o.transform)))
        {
            var text = o.GetComponent<Text>();
            // Two spaces per level; the test on text uses Object's bool conversion, so an object
            // without a Text prints its name alone.
            Console.WriteLine(new string(' ', 2 * Depth(o.transform)) + o.name + (text ? ": " + text.text : ""));
        }
    }

    static bool Shown(Transform t)
    {
        return t == null || t.gameObject.activeSelf && Shown(t.parent);
    }

    static int Depth(Transform t)
    {
        // Text_SoundOn, under Btn_Sound, Page_Settings and Canvas, has depth 3 and six spaces of
        // indent.
        return t.parent == null ? 0 : 1 + Depth(t.parent);
    }

    // Unloads the last scene, builds this one, then wakes it: Awake on all, then Start on all.
    static void Load(string scene)
    {
        // Cleared first, so a LoadScene from this scene's Start counts as a new request in Frame's
        // loop.
        SceneManager.sceneToLoad = null;
        SceneManager.loadedScene = scene;
        SceneManager.objects.RemoveAll(o => !o.keep);
        // Kept objects stay at the front, so Skip(first) yields only what this scene built.
        int first = SceneManager.objects.Count;
        // Free_Game has no case: it builds nothing and holds only kept objects.
        switch (scene)
        {
            case "F_Menu": Menu(); break;
            case "LoadingScene": Make("Loading", null, typeof(LoadingHandler)); break;
            case "F_Upgrade": Upgrade(); break;
        }
        var made = SceneManager.objects.Skip(first).ToList();
        // All Awakes run before any Start, so a Start can use an instance that another object's
        // Awake stored.
        made.ForEach(o => o.SendMessage("Awake"));
        made.ForEach(o => o.SendMessage("Start"));
    }

    static void Menu()
    {
        var menu = Make("Canvas", null, typeof(MenuHandler)).GetComponent<MenuHandler>();
        var main = Make("Page_Main", menu.gameObject, typeof(PageAnimHandler));
        var settings = Make("Page_Settings", menu.gameObject, typeof(PageAnimHandler));
        var store = Make("Page_Store", menu.gameObject, typeof(PageAnimHandler));
        menu.mg_UIObjs = new[] { main, settings, store };
        menu.Text_TotalCoins = Label("Text_TotalCoins", main);
        // Bare named objects with no scripts: they show on the screen, while a click is typed as
        // OnBtnClick and the name.
        Buttons(main, "Btn_Play", "Btn_Freerome", "Btn_Settings", "Btn_Store", "Btn_LB", "Btn_Ach", "Btn_MG");
        var sound = Make("Btn_Sound", settings);
        menu.Text_SoundOn = Label("Text_SoundOn", sound, "ON").gameObject;
        menu.Text_SoundOff = Label("Text_SoundOff", sound, "OFF").gameObject;
        menu.Text_SoundOff.SetActive(false);
        menu.spr_SignIn = Make("spr_SignIn", settings);
        menu.spr_SignOut = Make("spr_SignOut", settings);
        Buttons(settings, "Btn_SetBack");
        menu.Text_InappText = Store(store);
        Buttons(store, "Btn_SetBack");
        // Made without Make, so it is not in the scene list: Load never wakes it, Frame never
        // prints it and typed lines never reach it.
        var soundSource = new GameObject("SoundSource", typeof(SoundsHandler)).GetComponent<SoundsHandler>();
        // The order follows eBGSoundSource and eEffectSoundSource, which SoundsHandler uses as
        // indexes.
        soundSource.BGClips = new[] { new AudioClip { name = "Menu" }, new AudioClip { name = "Upgrade" } };
        soundSource.EffectClips = new[] { new AudioClip { name = "Button" } };
        menu.soundSource = soundSource.gameObject;
    }

    static void Upgrade()
    {
        var up = Make("Canvas", null, typeof(UpgradeManager)).GetComponent<UpgradeManager>();
        up.mg_Upgrade = Make("Page_Upgrade", up.gameObject, typeof(PageAnimHandler));
        up.Text_TotalCoins = Label("Text_TotalCoins", up.mg_Upgrade);
        Buttons(up.mg_Upgrade, "Btn_UpBack", "Btn_Store", "Btn_Freerome", "Btn_MG");
        up.mg_VehicleObj = Make("Vehicles", up.gameObject);
        up.mg_Vehicles = Enumerable.Range(0, 36).Select(i => Make("Vehicle_" + i, up.mg_VehicleObj)).ToArray();
        // Index times 1500: vehicle 2 costs 3000, vehicle 35 costs 52500, vehicle 0 nothing.
        up.mi_VehicleCost = Enumerable.Range(0, 36).Select(i => i * 1500).ToArray();
        up.mg_Btns = Make("Page_Vehicle", up.gameObject, typeof(PageAnimHandler));
        up.mg_BtnPrev = Make("Btn_PrevUpgrade", up.mg_Btns);
        up.mg_BtnNext = Make("Btn_NextUpgrade", up.mg_Btns);
        up.mg_BtnPlay = Make("Btn_Play", up.mg_Btns);
        up.mg_BtnFB = Make("Btn_FBShare", up.mg_Btns);
        up.mg_BtnBuy = Make("Bnt_Buy", up.mg_Btns);
        up.Text_VehicleCost = Label("Text_VehicleCost", up.mg_BtnBuy);
        up.mg_Store = Make("Page_Store", up.gameObject, typeof(PageAnimHandler));
        up.Text_InappText = Store(up.mg_Store);
        Buttons(up.mg_Store, "Btn_LSBack");
        up.mg_Levelselect = Make("Page_LevelSelection", up.gameObject, typeof(PageAnimHandler), typeof(LevelSelectionHandler));
        // The RectTransform replaces the default Transform at index 0, so transform and content
        // are one component.
        var list = Make("LevelList", up.mg_Levelselect, typeof(RectTransform), typeof(LevelSelectionContent));
        list.GetComponent<LevelSelectionContent>().content = list.GetComponent<RectTransform>();
        // Level_1 to Level_15, each with a Locked child; the inner Make runs first, so each level
        // is listed before its lock.
        up.mg_Levelselect.GetComponent<LevelSelectionHandler>().mg_LevelLocks = Enumerable.Range(1, 15).Select(i => Make("Locked", Make("Level_" + i, list))).ToArray();
        Buttons(up.mg_Levelselect, "Btn_LSBack");
        up.mg_UAVehicles = Make("Popup_UnlockAllVehicles", up.gameObject);
        Buttons(up.mg_UAVehicles, "Btn_UnlockAllUpgrades", "Btn_CloseUnlockVehicles");
        up.mg_UAVehicles.SetActive(false);
        up.mg_UALevels = Make("Popup_UnlockAllLevels", up.gameObject);
        Buttons(up.mg_UALevels, "Btn_UnlockAllLevels", "Btn_CloseUnlockLevels");
        up.mg_UALevels.SetActive(false);
    }

    // The store's items, each under the line that buys it.
    static Text[] Store(GameObject page)
    {
        var items = new[] { "No Ads", "25000 Coins", "50000 Coins", "100000 Coins", "200000 Coins", "500000 Coins", "All Levels", "All Vehicles", "Free Roam and All Vehicles" };
        // Label 2 is named purchaseProduct 2 and reads 50000 Coins; the array keeps the items'
        // order.
        return items.Select((item, i) => Label("purchaseProduct " + i, page, item)).ToArray();
    }

    static GameObject Make(string name, GameObject parent, params System.Type[] components)
    {
        var o = new GameObject(name, components);
        o.transform.parent = parent ? parent.transform : null;
        // Appended in creation order, and parents are made first, so Frame prints each child after
        // its parent.
        SceneManager.objects.Add(o);
        return o;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Make(name, parent, typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    static void Buttons(GameObject parent, params string[] names)
    {
        foreach (var name in names)
        {
            Make(name, parent);
        }
    }
}
