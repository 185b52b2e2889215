// The start's part of the engine: builds the GamePlay scene's objects, with every name, tag, child index and
// field that GameController reads, as the engine would load them from the scene file.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Every object under this prefix gets a RectTransform in Add, and Session.Snapshot strips the
    /// same prefix from its keys.
    /// </summary>
    const string Canvas = "CF2-Realistic-FPS-Prefab-Rig/CF2-Canvas/";
    const string Inv = Canvas + "Canvas - Inventory(Clone)/";
    /// <summary>
    /// Thirteen recipe names, each of which gets a highlight and a hidden details object in the
    /// craft dialog.
    /// </summary>
    public static readonly string[] Recipes = { "Axe", "PickAxe", "Knife", "StorageBox", "Shelter", "Campfire", "Rope", "WoodBoard", "Bow", "TanningRack", "ThickClothes", "Clothes", "Boat" };
    /// <summary>
    /// This order is the order of the tutorial buttons in the array handed to the GameController.
    /// </summary>
    static readonly string[] Tutorial = { "MiniMap - BackGround", "Button-FullMap", "Button-Run", "Button-Craft", "Button-Jump", "Button-Fire", "Button-Inventory", "Button-PickUp" };
    /// <summary>
    /// Full path to object for the current build only. Add finds parents here and Build reaches
    /// already made objects through it. It is cleared at each Build.
    /// </summary>
    static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
    /// <summary>
    /// Set at the end of each Build. Session sends typed commands to this instance.
    /// </summary>
    public static GameController Controller;
    /// <summary>
    /// Counts builds, so it is 1 after the first and grows by one for every GamePlay load.
    /// </summary>
    public static int Loads;

    /// <summary>The object at that path, or the first whose path ends with it; inactive ones too.</summary>
    public static GameObject Find(string path) =>
        EngineHost.AllObjects().FirstOrDefault(g => PathOf(g) == path) ?? EngineHost.AllObjects().FirstOrDefault(g => PathOf(g).EndsWith("/" + path));
    public static string PathOf(GameObject g) => g.transform.parent == null ? g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name;

    /// <summary>
    /// A missing parent is made first through Add itself, active and without components. A child's
    /// index therefore follows the order in which paths are first mentioned.
    /// </summary>
    static GameObject Add(string path, bool active = true, params Type[] components)
    {
        int slash = path.LastIndexOf('/');
        var go = new GameObject(path.Substring(slash + 1), path.StartsWith(Canvas) ? components.Append(typeof(RectTransform)).ToArray() : components);
        // A path without a slash stays a root object.
        if (slash > 0) go.transform.SetParent((made.TryGetValue(path.Substring(0, slash), out var parent) ? parent : Add(path.Substring(0, slash))).transform);
        go.SetActive(active);
        // The dictionary keeps the newest object, so a path added twice keeps only the later one
        // in the dictionary.
        return made[path] = go;
    }
    static T Add<T>(string path, bool active = true) where T : Component => Add(path, active, typeof(T)).GetComponent<T>();

    public static GameController Build()
    {
        // Only the path dictionary is reset here. Old objects stay in the engine unless
        // EngineHost.ClearScene ran first, as Session's load callback does.
        made.Clear();
        Loads++;
        var gc = Add<GameController>("GameController");
        gc.Env = Add("Env");
        gc.Missions = Add("Missions").transform;
        // Twenty-six hidden missions, each with a spawn point at x = i * 100 (Mission3 at 300) and
        // a cut scene whose sound is switched off.
        for (int i = 0; i < 26; i++)
        {
            Add("Missions/Mission" + i, false);
            Add("Missions/Mission" + i + "/SpawnPoint").transform.position = new Vector3(i * 100, 0, 0);
            Add<AudioSource>("Missions/Mission" + i + "/CutScene/Sound").enabled = false;
            // Add made CutScene active as Sound's parent, so it is hidden only once Sound exists.
            made["Missions/Mission" + i + "/CutScene"].SetActive(false);
        }
        gc.openWorld = Add("OpenWorld", false);
        Add("OpenWorld/SpawnPoint").transform.position = new Vector3(5000, 0, 0);

        // The "Player" tag lets GameObject.FindGameObjectWithTag find this object.
        gc.PlayerObj = Add("Player", true, typeof(FPSPlayer), typeof(PlayerInventory), typeof(CameraControl));
        gc.PlayerObj.tag = "Player";
        gc.ChangeMode = gc.PlayerObj.GetComponent<CameraControl>();
        gc.obj = Add<PlayerWeapons>("Player/Weapons");
        // Only Hands starts as held. The order of these children is what currentWeapon indexes.
        foreach (string weapon in new[] { "Hands", "Axe", "PickAxe", "Knife", "Bow" })
        {
            Add<WeaponBehavior>("Player/Weapons/" + weapon).haveWeapon = weapon == "Hands";
        }
        // Four player models, of which only Model1 starts active.
        gc.PlayerModels = Enumerable.Range(1, 4).Select(i => Add("PlayerModels/Model" + i, i == 1)).ToArray();
        gc.Campfire = Add("Structures/Campfire", false);
        gc.StorageBox = Add("Structures/StorageBox", false);
        gc.TanningRack = Add("Structures/TanningRack", false);
        gc.Boat = Add("Structures/Boat", false);
        gc.Shelter = Add("Structures/Shelter", false);
        gc.AudioBirdVoice = Add("AudioBirdVoice", false, typeof(AudioSource));
        gc.WoodsParent = Add("Woods");
        gc.StonesParent = Add("Stones");
        gc.FibersParent = Add("Fibers");
        // Five places on the ground. Place 1 puts Wood1, Stone1 and Fiber1 together at (10, 0, 0),
        // each tagged with its kind.
        float[][] places = { new float[] { 4, 3 }, new float[] { 10, 0 }, new float[] { 2, 2 }, new float[] { 0, 8 }, new float[] { 6, 6 } };
        for (int i = 0; i < places.Length; i++)
        {
            foreach (string kind in new[] { "Wood", "Stone", "Fiber" })
            {
                var resource = Add(kind + "s/" + kind + i);
                resource.tag = kind;
                resource.transform.position = new Vector3(places[i][0], 0, places[i][1]);
            }
        }
        var sound = Add<SoundManager>("SoundManager");
        sound.audio_source = sound.gameObject.AddComponent<AudioSource>();
        sound.GamePlayClip = new AudioClip { name = "GamePlay" };
        sound.ButtonClip = new AudioClip { name = "Button" };
        sound.EatingClip = new AudioClip { name = "Eating" };
        sound.DrinkingClip = new AudioClip { name = "Drinking" };
        Add<AdsHandler>("AdsHandler");

        gc.Canvess = Add(Canvas + "HUD");
        gc.MissionTextButton = Add<Text>(Canvas + "HUD/MissionButton");
        gc.SkipTutorialButton = Add(Canvas + "HUD/SkipTutorial", false);
        gc.MiniMapArrowTutorial = Add(Canvas + "HUD/MiniMapArrow", false);
        gc.JumpArrowTutorial = Add(Canvas + "HUD/JumpArrow", false);
        gc.InvArrowTutorial = Add(Canvas + "HUD/InventoryArrow", false);
        gc.ConArrowTutorial = Add(Canvas + "HUD/ConsumeArrow", false);
        // Each TutorialHandler is switched off at once, so the engine starts it only after the
        // GameController enables it.
        gc.tutorialButtons = Tutorial.Select(name => Add(Canvas + "HUD/" + name, true, typeof(TutorialHandler))).ToArray();
        foreach (var button in gc.tutorialButtons) button.GetComponent<TutorialHandler>().enabled = false;
        // Button-Fire is skipped here and gets its Highlight after its five tool children, which
        // makes Highlight its sixth child.
        foreach (string name in Tutorial.Where(n => n != "Button-Fire")) Add(Canvas + "HUD/" + name + "/Highlight", false);
        foreach (string child in new[] { "Icon", "Knife", "Bow", "Axe", "PickAxe" }) Add(Canvas + "HUD/Button-Fire/" + child);
        foreach (string tool in new[] { "Knife", "Bow", "Axe", "PickAxe" }) Add<Image>(Canvas + "HUD/Button-Fire/" + tool + "/Durability").fillAmount = 0;
        Add(Canvas + "HUD/Button-Fire/Highlight", false);
        // Reuses the Button-PickUp object made with the tutorial buttons instead of making a
        // second one.
        gc.PickUpButton = made[Canvas + "HUD/Button-PickUp"];
        gc.OpenBar = Add<Animator>(Canvas + "HUD/SideBar");
        Add(Canvas + "HUD/SideBar/Panel");
        Add(Canvas + "HUD/SideBar/ArrowButton/Arrow");
        gc.AutoImage = Add<Image>(Canvas + "HUD/SideBar/Panel/AutoPick");

        gc.StoryPannel = Add(Canvas + "StoryPannel", false);
        gc.StoryPannelText = Add<Text>(Canvas + "StoryPannel/StoryText");
        gc.StoryImage = Add<Image>(Canvas + "StoryPannel/StoryImage");
        gc.TapToContinueText = Add<Text>(Canvas + "StoryPannel/TapToContinue");
        gc.PasueDlg = Add(Canvas + "PauseDlg", false);
        Add(Canvas + "PauseDlg/Bg/RemoveAds");
        gc.dropdwn = Add<Dropdown>(Canvas + "PauseDlg/Bg/GraphicsDropdown");
        // Six dropdown item objects named for quality levels 0 to 5.
        foreach (string quality in new[] { "Item 0: Fastest", "Item 1: Fast", "Item 2: Simple", "Item 3: Good", "Item 4: Beautiful", "Item 5: Fantastic" })
        {
            Add(Canvas + "PauseDlg/Bg/GraphicsDropdown/" + quality);
        }
        gc.Volumeslider = Add<Slider>(Canvas + "PauseDlg/Bg/VolumeSlider");
        gc.ControlHandler = Add<Slider>(Canvas + "PauseDlg/Bg/ControlSlider");
        gc.HelpDialoug = Add(Canvas + "HelpDlg", false);
        gc.HelpText = Add<Text>(Canvas + "HelpDlg/Description/HelpText");
        gc.HelpImage = Add<Image>(Canvas + "HelpDlg/HelpImage");
        gc.TaskDoneDlg = Add(Canvas + "TaskDoneDlg", false);
        gc.RateUsDialoug = Add(Canvas + "RateUsDlg", false);
        gc.RateusFill = Add<Image>(Canvas + "RateUsDlg/Stars");
        gc.RateusFill.fillAmount = 0;
        gc.ItemCraftNotificationdlg = Add(Canvas + "Notification", false);
        // Notification messages are all hidden, and the Message parent made active with its Text
        // is hidden right after that Text exists.
        foreach (string message in new[] { "NotEnoughItems", "AlreadyHave", "AlreadyBuilt", "Crafted", "Collected", "Cooked", "LevelForClothes" })
        {
            Add(Canvas + "Notification/" + message, false);
        }
        gc.NotifcationText = Add<Text>(Canvas + "Notification/Message/Text");
        made[Canvas + "Notification/Message"].SetActive(false);

        // The inventory canvas is tagged "Canvas" so a tag search can find it.
        var inventoryCanvas = Add(Inv.TrimEnd('/'));
        inventoryCanvas.tag = "Canvas";
        var panel = Add(Inv + "Inventory", false, typeof(Inventory), typeof(Image));
        gc.addit = panel.GetComponent<Inventory>();
        // The player's PlayerInventory and the GameController share the same hidden panel.
        gc.PlayerObj.GetComponent<PlayerInventory>().inventory = panel;
        Add(Inv + "Inventory/Header");
        // Twenty slots under Slots, which is the panel's second child.
        for (int i = 0; i < 20; i++) Add(Inv + "Inventory/Slots/Slot" + i);
        gc.CharacterImage = Add<Image>(Inv + "Inventory/Character");
        Add(Inv + "Inventory/Consume", false);
        Add(Inv + "Inventory/Delete", false);
        gc.TaskDlg = Add(Inv + "TaskPannel", false, typeof(Image));
        Add(Inv + "TaskPannel/bg/Mission/Highlight");
        Add(Inv + "TaskPannel/bg/Mission/Selector/Mission/Label");
        gc.MissionTextDescription = Add<Text>(Inv + "TaskPannel/bg/Mission/Selector/Mission/Selecter/DetailText");
        // Selecter exists as DetailText's parent and is hidden only afterwards.
        made[Inv + "TaskPannel/bg/Mission/Selector/Mission/Selecter"].SetActive(false);
        Add(Inv + "TaskPannel/bg/DailyTask/Highlight", false);
        gc.TaskTextDescription = Add<Text>(Inv + "TaskPannel/bg/DailyTask/Selector/DetailText");
        foreach (string help in new[] { "Apple", "Coconut", "Fiber", "Metal", "Stone", "Wood" })
        {
            Add(Inv + "TaskPannel/bg/DailyTask/Selector/" + help + "/Icon");
            Add(Inv + "TaskPannel/bg/DailyTask/Selector/" + help + "/Highlight", false);
        }
        gc.TaskTextButton = Add<Text>(Inv + "TaskPannel/bg/Title");
        gc.CraftDlg = Add(Inv + "CraftDlg", false);
        Add<Image>(Inv + "CraftDlg/Bg");
        foreach (string recipe in Recipes) Add(Inv + "CraftDlg/Recipes/" + recipe + "/Highlight", false);
        Add(Inv + "CraftDlg/Recipes/Title");
        foreach (string recipe in Recipes) Add(Inv + "CraftDlg/Recipes/Details/" + recipe, false);
        Add<Image>(Inv + "CraftDlg/Recipes/CraftItemButton");
        // Four availability texts, ItemAvail0 to ItemAvail3, in that order in the array.
        gc.ItemAvail = Enumerable.Range(0, 4).Select(i => Add<Text>(Inv + "CraftDlg/Recipes/Available/ItemAvail" + i)).ToArray();
        Add(Inv + "Buttons", false);
        gc.InappDialoug = Add(Inv + "Buttons/InAppDialog", false, typeof(Image));
        foreach (string tab in new[] { "CraftButton", "InAppButton", "InventoryButton" }) Add(Inv + "Buttons/" + tab + "/Highlight", false);

        gc.Fadebackground = Add(Canvas + "Loading/Fade", false);
        gc.LoadingImage = Add<Image>(Canvas + "Loading/LoadingImage", false);
        gc.LoadingFill = Add<Image>(Canvas + "Loading/LoadingImage/Fill");
        gc.LoadingFill.fillAmount = 0;
        gc.HintTextLoading = Add<Text>(Canvas + "Loading/LoadingImage/Hint");
        // Stores the new controller for Session before returning it.
        return Controller = gc;
    }
}
