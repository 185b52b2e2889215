using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.EventSystems;
///<summary>
///Manage all the functionality of the Task and Mission and Load the next game mission screen
///</summary>

public class GameController : MonoBehaviour
{
    [Header("Gameobjects")]
    public GameObject Env;
    public GameObject PlayerObj,
                      Fadebackground,
                      CraftDlg,
                      InventoryPannel,
                      ItemCraftNotificationdlg,
                      PickUpButton,
                      Campfire,
                      StorageBox,
                      TanningRack,
                      Boat,
                      Shelter,
                      TaskDlg,
                      StoryPannel,
                      Canvess,
                      PasueDlg,
                      TaskDoneDlg,
                      AudioBirdVoice,
                      WoodsParent,
                      StonesParent,
                      FibersParent,
                      HelpDialoug,
                      MiniMapArrowTutorial,
                      JumpArrowTutorial,
                      InvArrowTutorial,
                      ConArrowTutorial,
                      RateUsDialoug, InappDialoug;
    public GameObject[] PlayerModels;
    public Slider Volumeslider, ControlHandler;
    public Dropdown dropdwn;
    public GameObject SkipTutorialButton;
    [Header("Text Fields")]
    public Text MissionTextButton;
    public Text MissionTextDescription, TaskTextButton, TaskTextDescription, StoryPannelText;
    public Text[] ItemAvail;
    public Text NotifcationText;
    public Text HintTextLoading, TapToContinueText, HelpText;
    [Header("Loading Things")]
    public Image LoadingImage, LoadingFill, StoryImage, CharacterImage, HelpImage, AutoImage;
    public Image RateusFill;
    bool rateusflag = true;
    [Header(" ")]
    public Inventory addit;
    public Transform Missions;
    public ItemDataBaseList inventStroage;
    public static int AppleCount, coconucount;
    public PlayerWeapons obj;
    public int missionno;
    public CameraControl ChangeMode;
    bool missionflag = true;
    public Animator OpenBar;
    bool OpenBarFlag = false;
    [Header("Lists")]
    public List<GameObject> StoneList;
    [Header("Lists")]
    public List<GameObject> WoodList;

    [Header("Lists")]
    public List<GameObject> FiberList;
    public List<Transform> distance_list;
    public static bool pickupitemflag = false;
    public static bool Campfireflag = false;
    [HideInInspector]
    public bool axeflag, pickaxeflag, knifflag, bowflag;
    [HideInInspector]
    public int BreadCount, woodcount, stonecount, ropecount, rawhidecount, metalcount, fibercount, leathercount, thickclothecount, woodboardcount, screwcount, meatcount;
    string CraftItemName = null;
    bool flaghandlebuttons = false;
    WeaponBehavior[] weaponBehaviors;
    string[] listitem;
    int[] listitemamount;
    Inventory _inventory;
    [HideInInspector]
    public List<Item> itemValue = new List<Item>();
    FPSPlayer fps;
    public static bool dailyrewardflg = true, automoveflag = false;
    public static int IndexofModel=0;
    public GameObject[] tutorialButtons;
    public GameObject openWorld; 
    public bool testOpenWorld;
    private void Awake()
    {
        if (testOpenWorld)
        {
            PlayerPrefs.SetInt("Mission", 26);
        }
       
        Env.SetActive(true);
        if (PlayerPrefs.GetString("Mode") == "First")
        {
            ChangeMode.thirdPersonActive = false;
        }
        else if (PlayerPrefs.GetString("Mode") == "Second")
        {
            ChangeMode.thirdPersonActive = true;
        }

        if (PlayerPrefs.GetString("PickItemMode") == "Auto")
        {
            print("AutoPick");
        }
        else if (PlayerPrefs.GetString("PickItemMode", "Mannual") == "Mannual")
        {
            print("MannualPick");
        }

        InventoryPannel = GameObject.FindGameObjectWithTag("Canvas").transform.GetChild(0).gameObject;
        if (PlayerPrefs.GetInt("Mission", 0) < 25 && !testOpenWorld)
        {
            Missions.GetChild(PlayerPrefs.GetInt("Mission", 0)).gameObject.SetActive(true);
        }
        else
        {
            openWorld.SetActive(true);
        }
        if (PlayerPrefs.HasKey("Clothes1") && PlayerPrefs.GetInt("Mission") >= 22)
        {
            PlayerModels[0].SetActive(false);
            PlayerModels[3].SetActive(true);
        }
        if (PlayerPrefs.HasKey("Clothes") && PlayerPrefs.GetInt("Mission") >= 24)
        {
            PlayerModels[1].SetActive(false);
            PlayerModels[3].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Mission") == 6 || PlayerPrefs.GetInt("Mission") == 9 || PlayerPrefs.GetInt("Mission") == 11 || PlayerPrefs.GetInt("Mission") == 12 || PlayerPrefs.GetInt("Mission") == 15 || PlayerPrefs.GetInt("Mission") == 20 || PlayerPrefs.GetInt("Mission") == 21 || PlayerPrefs.GetInt("Mission") == 23)
        {
            PlayerModels[0].SetActive(false);
            PlayerModels[1].SetActive(true);
            PlayerModels[2].SetActive(false);
            PlayerModels[3].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Mission") >= 24 || testOpenWorld)
        {
            PlayerModels[0].SetActive(false);
            PlayerModels[1].SetActive(false);
            PlayerModels[2].SetActive(true);
            PlayerModels[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Mission") != 0 && PlayerPrefs.GetInt("Mission") <= 25 )
        {
            PlayerObj.SetActive(true);
            PlayerObj.transform.position = Missions.GetChild(PlayerPrefs.GetInt("Mission", 0)).GetChild(0).transform.position;
            StoryPannel.SetActive(true);
            Canvess.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Mission") > 25)
        {
            PlayerObj.SetActive(true);
            PlayerObj.transform.position = openWorld.transform.GetChild(0).transform.position;
            StoryPannel.SetActive(true);
            Canvess.SetActive(true);
        }
        weaponBehaviors = GameObject.FindObjectOfType<PlayerWeapons>().transform.GetComponentsInChildren<WeaponBehavior>(true);
        Volumeslider.value = PlayerPrefs.GetFloat("Volume", 0.7f);
        dropdwn.value = PlayerPrefs.GetInt("Graphic", 0);
        if (PlayerPrefs.GetString("Mode", "Second") == "Second")
        {
            ControlHandler.value = 0;
        }
        else
        {
            ControlHandler.value = 1;
        }
        float ratio = (float)Screen.width / Screen.height;
        float canvas_width_extend = 476.2f * (ratio - 1.78f);
        var canvas = GameObject.Find("CF2-Realistic-FPS-Prefab-Rig/CF2-Canvas").transform; 
        canvas.Find("PauseDlg/Bg/RemoveAds").gameObject.SetActive(false);
        canvas.Find("PauseDlg/Bg/GraphicsDropdown").gameObject.SetActive(false);
        canvas.Find("Canvas - Inventory(Clone)/Buttons/InAppButton").gameObject.SetActive(false);
        RectTransform t = canvas.Find("Canvas - Inventory(Clone)/TaskPannel/bg/Mission/Selector/Mission/Selecter/DetailText").GetComponent<RectTransform>();
        t.offsetMin = new Vector2(t.offsetMin.x + canvas_width_extend, t.offsetMin.y);
        t.offsetMax = new Vector2(t.offsetMax.x + canvas_width_extend, t.offsetMax.y);
        t.GetComponent<Text>().fontSize = 30;
        t.GetComponent<Text>().resizeTextForBestFit = false;
        RectTransform t1 = canvas.Find("Canvas - Inventory(Clone)/TaskPannel/bg/DailyTask/Selector/DetailText").GetComponent<RectTransform>();
        t1.offsetMin = new Vector2(t1.offsetMin.x + canvas_width_extend, t1.offsetMin.y);
        t1.offsetMax = new Vector2(t1.offsetMax.x + canvas_width_extend, t1.offsetMax.y);
        t1.GetComponent<Text>().fontSize = 30;
        t1.GetComponent<Text>().resizeTextForBestFit = false;
        Component t2 = canvas.Find("HelpDlg/Description/HelpText");
        t2.GetComponent<Text>().fontSize = 30;
        t2.GetComponent<Text>().resizeTextForBestFit = false;
    }
    void Start()
    {
        rateusflag = true;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        _inventory = FindObjectOfType<PlayerInventory>().inventory.GetComponent<Inventory>();
        fps = GameObject.FindGameObjectWithTag("Player").GetComponent<FPSPlayer>();
        StoneList = new List<GameObject>();
        WoodList = new List<GameObject>();
        FiberList = new List<GameObject>();
        distance_list = new List<Transform>();
        dailyrewardflg = false;
        if (PlayerPrefs.HasKey("Shelter"))
        {
            Shelter.SetActive(true);
        }
        else
        {
            Shelter.SetActive(false);
        }
        if (PlayerPrefs.HasKey("Campfire"))
        {
            Campfire.SetActive(true);
        }
        else
        {
            Campfire.SetActive(false);
        }
        if (PlayerPrefs.HasKey("Tanningrack"))
        {
            TanningRack.SetActive(true);
        }
        else
        {
            TanningRack.SetActive(false);
        }
        if (PlayerPrefs.HasKey("Boat"))
        {
            Boat.SetActive(true);
        }
        else
        {
            Boat.SetActive(false);
        }
        if (PlayerPrefs.HasKey("Storagebox"))
        {
            StorageBox.SetActive(true);
        }
        else
        {
            StorageBox.SetActive(false);
        }
        if (!PlayerPrefs.HasKey("Tutorial2"))
        {
            additeminventory(36, 1);
        }
        TasklistHandler();
        WeaponStates();
        if (PlayerPrefs.HasKey("SpinValue"))
        {
            SpinItemsAdd();
            PlayerPrefs.SetString("SpinTemp", "Yes");
        }
        if (PlayerPrefs.GetInt("Mission") == 0)
        {
            Invoke("startupvideo", 1.2f);
        }
        if (PlayerPrefs.GetInt("Mission", 0) >= 5)
        {
            AudioBirdVoice.SetActive(true);
        }
        for (int i = 0; i < PlayerModels.Length; i++)
        {
            if (PlayerModels[i].activeSelf)
            {
                IndexofModel = i;
            }
        }
        AddItemsIntoLists();
        if (PlayerPrefs.GetString("PickItemMode", "Mannual") == "Mannual")
        {
            AutoImage.color = Color.white;
        }
        else if (PlayerPrefs.GetString("PickItemMode") == "Auto")
        {
            AutoImage.color = Color.green;
        }
        setGamePlaySound();
        Invoke("TutorialSystemHandleFunction", 1f);
    }
    public void skiptutorial()
    {
        SoundManager.Instance.ButtonSound();
        if (PlayerPrefs.GetInt("Mission") == 1)
        {
            PlayerPrefs.SetString("Tutorial1", "Yes");
            if (PlayerPrefs.HasKey("Tutorial1"))
            {
                MiniMapArrowTutorial.SetActive(true);
                for (int i = 0; i < 4; i++)
                {
                    tutorialButtons[i].GetComponent<TutorialHandler>().enabled = false;
                    tutorialButtons[i].SetActive(true);
                    tutorialButtons[i].transform.GetChild(0).gameObject.SetActive(false);
                    if(tutorialButtons[i].name ==  "Button-FullMap")
                    {
                        tutorialButtons[i].GetComponent<TutorialHandler>().enabled =false;
                        tutorialButtons[i].SetActive(false);
                    }
                }
            }
        }

        if (PlayerPrefs.GetInt("Mission") == 2)
        {
            PlayerPrefs.SetString("Tutorial2", "Yes");
            if (PlayerPrefs.HasKey("Tutorial2"))
            {
                for (int i = 4; i < tutorialButtons.Length; i++)
                {
                    if (tutorialButtons[i].name == "Button-Fire")
                    {
                        tutorialButtons[i].transform.GetChild(5).gameObject.SetActive(false);
                        tutorialButtons[i].transform.GetChild(0).gameObject.SetActive(true);
                    }
                    else
                    {
                        tutorialButtons[i].transform.GetChild(0).gameObject.SetActive(false);
                    }
                    tutorialButtons[i].GetComponent<TutorialHandler>().enabled = false;
                    tutorialButtons[i].SetActive(true);
                }
            }
        }
        SkipTutorialButton.SetActive(false);
    }
    public void TutorialSystemHandleFunction()
    {
        if (PlayerPrefs.GetInt("Mission") == 1)
        {
            if (!PlayerPrefs.HasKey("Tutorial1"))
            {
                SkipTutorialButton.SetActive(true);
                MiniMapArrowTutorial.SetActive(true);
                for (int i = 0; i < tutorialButtons.Length; i++)
                {
                    tutorialButtons[i].GetComponent<TutorialHandler>().enabled = true;
                    if (tutorialButtons[i].name != "MiniMap - BackGround")
                    {
                        tutorialButtons[i].SetActive(false);
                    }
                    else
                    {
                        tutorialButtons[i].SetActive(true);
                        tutorialButtons[i].GetComponent<TutorialHandler>().enabled = true;

                    }
                }
            }
            else
            {
                if (!PlayerPrefs.HasKey("Tutorial2"))
                {
                    for (int i = 4; i < tutorialButtons.Length; i++)
                    {
                        tutorialButtons[i].SetActive(false);
                    }
                }
            }
        }
        if (PlayerPrefs.GetInt("Mission") == 2)
        {
            if (!PlayerPrefs.HasKey("Tutorial2"))
            {
                SkipTutorialButton.SetActive(true);
                knifflag = true;
                setweapons();
                JumpArrowTutorial.SetActive(true);
                Color c = InventoryPannel.GetComponent<Image>().color;
                c.a = 255;
                InventoryPannel.GetComponent<Image>().color = c;
                Color a = CraftDlg.transform.GetChild(0).GetComponent<Image>().color;
                a.a = 255;
                CraftDlg.transform.GetChild(0).GetComponent<Image>().color = a;
                Color b = InappDialoug.GetComponent<Image>().color;
                b.a = 255;
                InappDialoug.GetComponent<Image>().color = b;
                Color d = TaskDlg.GetComponent<Image>().color;
                d.a = 255;
                TaskDlg.GetComponent<Image>().color = d;
                for (int i = 4; i < tutorialButtons.Length; i++)
                {
                    tutorialButtons[i].GetComponent<TutorialHandler>().enabled = true;
                    if (tutorialButtons[i].name != "Button-Jump")
                    {
                        tutorialButtons[i].SetActive(false);
                    }
                    else
                    {
                        tutorialButtons[i].SetActive(true);
                        tutorialButtons[i].GetComponent<TutorialHandler>().enabled = true;

                    }
                }
            }
        }
    }
    private void Update()
    {
        Application.targetFrameRate = 60;
        if (InventoryPannel.transform.parent.GetChild(0).gameObject.activeSelf && flaghandlebuttons && InventoryPannel.transform.parent.GetChild(3).gameObject.activeSelf)
        {
            InventoryPannel.transform.parent.GetChild(2).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(1).GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(2).GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(3).GetChild(0).gameObject.SetActive(true);
            flaghandlebuttons = false;
        }
        else if (InventoryPannel.transform.parent.GetChild(2).gameObject.activeSelf && flaghandlebuttons && InventoryPannel.transform.parent.GetChild(3).gameObject.activeSelf)
        {
            InventoryPannel.transform.parent.GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(3).GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(2).GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(1).GetChild(0).gameObject.SetActive(true);
            flaghandlebuttons = false;
        }
        else if (InventoryPannel.transform.parent.GetChild(3).GetChild(0).gameObject.activeSelf && flaghandlebuttons && InventoryPannel.transform.parent.GetChild(3).gameObject.activeSelf)
        {
            InventoryPannel.transform.parent.GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(2).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(2).GetChild(0).gameObject.SetActive(true);
            InventoryPannel.transform.parent.GetChild(3).GetChild(3).GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(1).GetChild(0).gameObject.SetActive(false);
            flaghandlebuttons = false;
        }
        if (PlayerPrefs.GetInt("Mission") >= 5 && PlayerPrefs.GetInt("Mission") % 2 == 0 && TaskDoneDlg.activeSelf && rateusflag)
        {
            rateusflag = false;
        }
        if (PlayerPrefs.GetInt("Mission") == 2 && missionflag)
        {
            if (AppleCount >= 10)
            {
                print("Task Complete");
                missionflag = false;
                AppleCount = 0;
                mission2handlefunc();
            }
        }
        else if (PlayerPrefs.GetInt("Mission") == 3 && missionflag)
        {
            if (coconucount >= 4)
            {
                print("Task Complete");
                missionflag = false;
                coconucount = 0;
                mission3handlefunc();
            }
        }
        else if (PlayerPrefs.GetInt("Mission") == 13 && missionflag)
        {
            MissionsHandler(2);
        }
        else if (PlayerPrefs.GetInt("Mission") == 15 && missionflag)
        {
            MissionsHandler(5);
        }
        else if (PlayerPrefs.GetInt("Mission") == 16 && missionflag)
        {
            MissionsHandler(4);
        }
        else if (PlayerPrefs.GetInt("Mission") == 17 && missionflag && bowflag)
        {
            MissionsHandler(5);
        }
        else if (PlayerPrefs.GetInt("Mission") == 19 && missionflag)
        {
            MissionsHandler(10);
        }
        else if (PlayerPrefs.GetInt("Mission") == 24 && missionflag)
        {
            MissionsHandler(6);
        }
        if (TreeCut.countaxe >= 5)
        {
            axeflag = false;
            TreeCut.countaxe = 0;
            PlayerPrefs.SetString("AxeHave", "No");
            PlayerPrefs.SetInt("AxeCount", 0);
            StartCoroutine(obj.SelectWeapon(0, false,false));
            HandleGuns("Axe");
        }
        if (StoneCut.pickaxecount >= 5) 
        {
            pickaxeflag = false;
            StoneCut.pickaxecount = 0;
            PlayerPrefs.SetString("PickAxeHave", "No");
            PlayerPrefs.SetInt("PickAxeCount", 0);
            StartCoroutine(obj.SelectWeapon(0, false,false));
            HandleGuns("PickAxe");
        }
        if (CharacterDamage.bowcountattack >= 4)
        {
            bowflag = false;
            CharacterDamage.bowcountattack = 0;
            PlayerPrefs.SetString("BowHave", "No");
            PlayerPrefs.SetInt("BowCount", 0);
            StartCoroutine(obj.SelectWeapon(0, false, false));
            HandleGuns("Bow");
        }
        else if(CharacterDamage.knifecountattack >= 3)
        {
            knifflag = false;
            CharacterDamage.knifecountattack = 0;
            PlayerPrefs.SetString("KnifeHave", "No");
            PlayerPrefs.SetInt("KnifeCount", 0);
            StartCoroutine(obj.SelectWeapon(0, false,false));
            HandleGuns("Knife");
        }
    }

    public void OnControlSetting()
    {
        if (ControlHandler.value == 1)
        {
            PlayerPrefs.SetString("Mode", "First");
            ChangeMode.thirdPersonActive = false;
        }
        else if (ControlHandler.value == 0)
        {
            PlayerPrefs.SetString("Mode", "Second");
            ChangeMode.thirdPersonActive = true;
        }
    }
    public void OnGraphicSetting()
    {
        GameObject value = EventSystem.current.currentSelectedGameObject;
        if (dropdwn.gameObject.activeInHierarchy)
        {
            if (value.name == "Item 0: Fastest")
            {
                QualitySettings.SetQualityLevel(0);
                PlayerPrefs.SetInt("Graphic", 0);
            }
            else if (value.name == "Item 1: Fast")
            {
                QualitySettings.SetQualityLevel(1);
                PlayerPrefs.SetInt("Graphic", 1);
            }
            else if (value.name == "Item 2: Simple")
            {
                QualitySettings.SetQualityLevel(2);
                PlayerPrefs.SetInt("Graphic", 2);
            }
            else if (value.name == "Item 3: Good")
            {
                QualitySettings.SetQualityLevel(3);
                PlayerPrefs.SetInt("Graphic", 3);
            }
            else if (value.name == "Item 4: Beautiful")
            {
                QualitySettings.SetQualityLevel(4);
                PlayerPrefs.SetInt("Graphic", 4);
            }
            else if (value.name == "Item 5: Fantastic")
            {
                QualitySettings.SetQualityLevel(5);
                PlayerPrefs.SetInt("Graphic", 5);
            }
        }
    }
    public void SoundControl(string soundaction)
    {
        if (soundaction == "On")
        {
            AudioBirdVoice.SetActive(true);
            SoundManager.Instance.StartGamePlaySound();
            PlayerPrefs.SetInt("sound", 0);
        }
        else if (soundaction == "Off")
        {
            AudioBirdVoice.SetActive(false);
            SoundManager.Instance.StopGamePlaySound();
            PlayerPrefs.SetInt("sound", 1);
        }
        else if (soundaction == "Volume")
        {
            SoundManager.Instance.audio_source.volume = Volumeslider.value;
            PlayerPrefs.SetFloat("Volume", Volumeslider.value);
            if (PlayerPrefs.GetInt("Mission", 0) >= 5)
            {
                if(Volumeslider.value == 0)
                {
                    AudioBirdVoice.SetActive(false);
                }
                else
                {
                    AudioBirdVoice.SetActive(true);
                }
            }
        }
    }
    public void setGamePlaySound()
    {
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            SoundManager.Instance.audio_source.enabled = true;
            SoundManager.Instance.StartGamePlaySound();
            if (PlayerPrefs.GetInt("Mission", 0) >= 5)
            {
                AudioBirdVoice.SetActive(true);
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("Mission", 0) >= 5)
            {
                AudioBirdVoice.SetActive(false);
            }
            SoundManager.Instance.StopGamePlaySound();
        }
    }
    public void AddItemsIntoLists()
    {
        // Adding Wood Items into List
        // Wood Items are in wood Parent which has all the wood resources.
        for (int i = 0; i < WoodsParent.transform.childCount; i++)
        {
            WoodList.Add(WoodsParent.transform.GetChild(i).gameObject);
        }
        // Adding Fiber Items into List
        // Fiber Items are in Fiber Parent which has all the Fiber resources.
        for (int i = 0; i < FibersParent.transform.childCount; i++)
        {
            FiberList.Add(FibersParent.transform.GetChild(i).gameObject);
        }
        // Adding Stone Items into List
        // Stone Items are in Stone Parent which has all the Stone resources.
        for (int i = 0; i < StonesParent.transform.childCount; i++)
        {
           StoneList.Add(StonesParent.transform.GetChild(i).gameObject);
            
        }
    }
    public void CheckAllLists()
    {
        foreach (GameObject item in WoodList)
        {
            print(item.tag);
        }
        foreach (GameObject item in StoneList)
        {
            print(item.tag);
        }
        foreach (GameObject item in FiberList)
        {
            print(item.tag);
        }
    }
    public void startupvideo()
    {
        if (PlayerPrefs.GetInt("Mission") == 0)
        {
            Canvess.SetActive(false);
            StoryPannel.SetActive(false);
        }
    }
    public void MissionsHandler(int quantity) 
    {
        if (PlayerPrefs.GetInt("AllCounter",0) >= quantity)
        {
            missionflag = false;
            PlayerPrefs.SetInt("AllCounter", 0);
            TaskDoneDlg.SetActive(true); 
            PlayerPrefs.SetInt("Mission", PlayerPrefs.GetInt("Mission") + 1);
            print("Task Complete");
        }
    }
    public void mission2handlefunc()
    {
        listitem = new string[] { "Apple" };
        listitemamount = new int[] { 10 };
        HandleInventoryToCraftThings(listitem, listitemamount);
        Canvess.SetActive(false);
        Missions.GetChild(PlayerPrefs.GetInt("Mission")).GetChild(1).gameObject.SetActive(true);
        PlayerPrefs.SetFloat("Hunger", 100);
        Invoke("UpdateInventoryUser", 1f);
        Invoke("EndResultNextMission", 5f);
        PlayerPrefs.SetInt("Mission", PlayerPrefs.GetInt("Mission") + 1);
        print("mission 2 complere");
        Invoke("ShowAd", 5f);
    }
    public void mission3handlefunc()
    {
        listitem = new string[] { "Coconut" };
        listitemamount = new int[] { 4 };
        HandleInventoryToCraftThings(listitem, listitemamount);
        Canvess.SetActive(false);
        Missions.GetChild(PlayerPrefs.GetInt("Mission")).GetChild(1).gameObject.SetActive(true);
        Invoke("AnimationSoundPlay", 2f);
        PlayerPrefs.SetFloat("Thirst", 100);
        Invoke("UpdateInventoryUser", 1f);
        Invoke("EndResultNextMission", 5f);
        Invoke("ShowAd", 5f);
        print("mission 3 complere");
        PlayerPrefs.SetInt("Mission", PlayerPrefs.GetInt("Mission") + 1);
    }
    void ShowAd()
    {
        print("Mission Number "+PlayerPrefs.GetInt("Mission"));
        if(PlayerPrefs.GetInt("Mission") < 4)
        {
            print("this is tutorial mission");
            return;
        }
        if (AdsHandler.Instance)
        {
            AdsHandler.Instance.ShowUnityAd();
        }
    }
    void AnimationSoundPlay()
    {
        Missions.GetChild(3).GetChild(1).GetChild(0).GetComponent<AudioSource>().enabled = true;
    }
    public void ActiveInventoryDlg()
    {
        SoundManager.Instance.ButtonSound();
        InventoryPannel.GetComponent<Inventory>().openInventory();
        InventoryPannel.transform.parent.GetChild(3).gameObject.SetActive(true);
        flaghandlebuttons = true;
        for (int i = 0; i < PlayerModels.Length; i++)
        {
            if (PlayerModels[i].activeSelf)
            {
                CharacterImage.sprite = Resources.Load<Sprite>("Characters/"+(i+1));
            }
        }
    }
    public void WeaponStates()
    {
        if (PlayerPrefs.GetString("AxeHave") == "Yes")
        {
            axeflag = true;
            setweapons();
            if (PlayerPrefs.GetInt("AxeCount", 0) == 0)
            {
                GameObject.Find("Button-Fire").transform.GetChild(3).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1f;
            }
            else
            {
                GameObject.Find("Button-Fire").transform.GetChild(3).GetChild(0).gameObject.GetComponent<Image>().fillAmount = (5 - PlayerPrefs.GetInt("AxeCount",0))/5.00f;

            }
        }
        if (PlayerPrefs.GetString("PickAxeHave") == "Yes")
        {
            pickaxeflag = true;
            setweapons();
            if (PlayerPrefs.GetInt("PickAxeCount",0) == 0)
            {
                GameObject.Find("Button-Fire").transform.GetChild(4).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1f;
            }
            else
            {
                GameObject.Find("Button-Fire").transform.GetChild(4).GetChild(0).gameObject.GetComponent<Image>().fillAmount = (5-PlayerPrefs.GetInt("PickAxeCount"))/5.00f;

            }
        }
        if (PlayerPrefs.GetString("KnifeHave") == "Yes")
        {
            knifflag = true;
            setweapons();
            if (PlayerPrefs.GetInt("KnifeCount", 0) == 0)
            {
                GameObject.Find("Button-Fire").transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1f;
            }
            else
            {
                GameObject.Find("Button-Fire").transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().fillAmount = (3-PlayerPrefs.GetInt("KnifeCount",0))/3.00f;

            }
        }
        if (PlayerPrefs.GetString("BowHave") == "Yes")
        {
            bowflag = true;
            setweapons();
            if (PlayerPrefs.GetInt("BowCount",0) == 0)
            {
                GameObject.Find("Button-Fire").transform.GetChild(2).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1f;
            }
            else
            {
                GameObject.Find("Button-Fire").transform.GetChild(2).GetChild(0).gameObject.GetComponent<Image>().fillAmount = (4-PlayerPrefs.GetInt("BowCount",0))/4.00f;

            }
        }
    }
    void add()
    {
        addit.addItemToInventory(16, 1);
        addit.addItemToInventory(16, 1);
        addit.addItemToInventory(16, 1);
    }
    public void CraftPanelActive()
    {
        SoundManager.Instance.ButtonSound();
        InventoryPannel.GetComponent<Inventory>().closeInventory();
        CraftDlg.SetActive(true);
        InventoryPannel.transform.parent.GetChild(3).gameObject.SetActive(true);
        flaghandlebuttons = true;
        setitemavailble();
    }
    public void CraftPanelDisable()
    {
        SoundManager.Instance.ButtonSound();
        CraftDlg.SetActive(false);
        InventoryPannel.transform.parent.GetChild(3).gameObject.SetActive(false);
    }
    public void CraftItemDesicion(string ItemName)
    {
        SoundManager.Instance.ButtonSound();
        CraftItemName = ItemName;
        GameObject value = EventSystem.current.currentSelectedGameObject;

        for (int i = 0; i < value.transform.parent.childCount - 4; i++)
        {
            value.transform.parent.GetChild(14).GetChild(i).gameObject.SetActive(false);
            value.transform.parent.GetChild(i).GetChild(0).gameObject.SetActive(false);
            if (ItemName == "Axe")
            {
                value.transform.GetChild(0).gameObject.SetActive(true);
                value.transform.parent.GetChild(14).GetChild(0).gameObject.SetActive(true);
            }
            else if (ItemName == "PickAxe")
            {
                value.transform.GetChild(0).gameObject.SetActive(true);
                value.transform.parent.GetChild(14).GetChild(1).gameObject.SetActive(true);
            }
            else if (ItemName == "Knife")
            {
                value.transform.GetChild(0).gameObject.SetActive(true);
                value.transform.parent.GetChild(14).GetChild(2).gameObject.SetActive(true);
            }
            else if (ItemName == "StorageBox")
            {
                value.transform.GetChild(0).gameObject.SetActive(true);
                value.transform.parent.GetChild(14).GetChild(3).gameObject.SetActive(true);
            }
            else if (ItemName == "Shelter")
            {
                value.transform.GetChild(0).gameObject.SetActive(true);
                value.transform.parent.GetChild(14).GetChild(4).gameObject.SetActive(true);
            }
            else if (ItemName == "Campfire")
            {
                value.transform.GetChild(0).gameObject.SetActive(true);
                value.transform.parent.GetChild(14).GetChild(5).gameObject.SetActive(true);
            }
            else if (ItemName == "Rope")
            {
                value.transform.GetChild(0).gameObject.SetActive(true);
                value.transform.parent.GetChild(14).GetChild(6).gameObject.SetActive(true);
            }
            else if (ItemName == "WoodBoard")
            {
                value.transform.GetChild(0).gameObject.SetActive(true);
                value.transform.parent.GetChild(14).GetChild(7).gameObject.SetActive(true);
            }
            else if (ItemName == "Bow")
            {
                value.transform.GetChild(0).gameObject.SetActive(true);
                value.transform.parent.GetChild(14).GetChild(8).gameObject.SetActive(true);
            }
            else if (ItemName == "TanningRack")
            {
                value.transform.GetChild(0).gameObject.SetActive(true);
                value.transform.parent.GetChild(14).GetChild(9).gameObject.SetActive(true);
            }
            else if (ItemName == "ThickClothes")
            {
                value.transform.GetChild(0).gameObject.SetActive(true);
                value.transform.parent.GetChild(14).GetChild(10).gameObject.SetActive(true);
            }
            else if (ItemName == "Clothes")
            {
                value.transform.GetChild(0).gameObject.SetActive(true);
                value.transform.parent.GetChild(14).GetChild(11).gameObject.SetActive(true);
            }
             else if (ItemName == "Boat")
            {
                value.transform.GetChild(0).gameObject.SetActive(true);
                value.transform.parent.GetChild(14).GetChild(12).gameObject.SetActive(true);
            }
        }
        setitemavailble();
    }
    public void setitemavailble()
    {
        CountTotalitems();
        if (CraftItemName == null)
        {
            CraftItemName = "Axe";
        }

        if (CraftItemName == "Axe")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = stonecount.ToString();
            ItemAvail[2].text = fibercount.ToString();
            ItemAvail[3].text = string.Empty;

        }
        else if (CraftItemName == "PickAxe")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = stonecount.ToString();
            ItemAvail[2].text = fibercount.ToString();
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "Knife")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = metalcount.ToString();
            ItemAvail[2].text = fibercount.ToString();
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "StorageBox")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = ropecount.ToString();
            ItemAvail[2].text = fibercount.ToString();
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "Shelter")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = rawhidecount.ToString();
            ItemAvail[2].text = fibercount.ToString();
            ItemAvail[3].text = ropecount.ToString();
        }
        else if (CraftItemName == "Campfire")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = metalcount.ToString();
            ItemAvail[2].text = stonecount.ToString();
            ItemAvail[3].text = ropecount.ToString();
        }
        else if (CraftItemName == "Rope")
        {
            ItemAvail[0].text = fibercount.ToString();
            ItemAvail[1].text = string.Empty;
            ItemAvail[2].text = string.Empty;
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "WoodBoard")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = string.Empty;
            ItemAvail[2].text = string.Empty;
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "Bow")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = metalcount.ToString();
            ItemAvail[2].text = ropecount.ToString();
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "TanningRack")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = stonecount.ToString();
            ItemAvail[2].text = fibercount.ToString();
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "ThickClothes")
        {
            ItemAvail[0].text = fibercount.ToString();
            ItemAvail[1].text = leathercount.ToString();
            ItemAvail[2].text = string.Empty;
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "Clothes")
        {
            ItemAvail[0].text = fibercount.ToString();
            ItemAvail[1].text = thickclothecount.ToString();
            ItemAvail[2].text = leathercount.ToString();
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "Boat")
        {
            ItemAvail[0].text = woodboardcount.ToString();
            ItemAvail[1].text = ropecount.ToString();
            ItemAvail[2].text = screwcount.ToString();
            ItemAvail[3].text = thickclothecount.ToString();
        }
        ResetAllCounter(); 
    }
    public void ErrorDlg()
    {
        ItemCraftNotificationdlg.SetActive(false);
        for (int i = 0; i < ItemCraftNotificationdlg.transform.childCount; i++)
        {
            ItemCraftNotificationdlg.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
    IEnumerator CraftButtonFill()
    {
        yield return new WaitForEndOfFrame();
        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount + 0.05f;
        if (GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount != 1f)
        {
            StartCoroutine(CraftButtonFill());
        }
        else
        {
            ItemCraftNotificationdlg.transform.GetChild(3).gameObject.SetActive(true);
            Invoke("ErrorDlg", 2f);
        }     
    }
    public void CraftingItems()
    {
        SoundManager.Instance.ButtonSound();
        CountTotalitems();
        if(PlayerPrefs.GetInt("Mission") == 9 && CraftItemName == "Rope" && fibercount >= 3)
        {
            if(ropecount + 1 >= 5)
            {
                Invoke("OpenTaskDone", 1.7f);
            }
            
        }
        if(PlayerPrefs.GetInt("Mission") == 21 && CraftItemName == "ThickClothes" && leathercount >= 3 && fibercount >= 2)
        {
            if (thickclothecount + 1 >= 5)
            {
                Invoke("OpenTaskDone", 1.7f);
            }

        }
        if (CraftItemName == null)
        {
            CraftItemName = "Axe";
        }
        if (CraftItemName == "Axe")
        {
            if (PlayerPrefs.GetInt("Mission") >= 5)
            {
                if (woodcount >= 5 && stonecount >= 3 && fibercount >= 2)
                {
                    if (!axeflag)
                    {
                        listitem = new string[] { "Wood", "Stone", "Fiber" };
                        listitemamount = new int[] { 5,3,2 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                        GameObject.Find("Button-Fire").transform.GetChild(3).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1f;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        axeflag = true;
                        PlayerPrefs.SetString("AxeHave", "Yes");
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(1).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "先提升等级再制作手工艺！";
                Invoke("ErrorDlg", 2f); 
            }
               
        }
        else if (CraftItemName == "PickAxe")
        {
            if (PlayerPrefs.GetInt("Mission") >= 6)
            {
                if (woodcount >= 3 && stonecount >= 5 && fibercount >= 2)
                {
                    if (!pickaxeflag)
                    {
                        listitem = new string[] { "Wood", "Stone", "Fiber" };
                        listitemamount = new int[] { 3,5,2 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                        GameObject.Find("Button-Fire").transform.GetChild(4).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1f;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        pickaxeflag = true;
                        PlayerPrefs.SetString("PickAxeHave", "Yes");
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(1).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "先提升等级再制作手工艺！";
                Invoke("ErrorDlg", 2f);
                print("Axe Not Craft");
            }
        }
        else if (CraftItemName == "Knife")
        {
            if (PlayerPrefs.GetInt("Mission") >= 13)
            {
                if (woodcount >= 2 && metalcount >= 2 && fibercount >= 2)
                {
                    if (!knifflag)
                    {
                        listitem = new string[] { "Wood", "Metal", "Fiber" };
                        listitemamount = new int[] { 2,2,2 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                        GameObject.Find("Button-Fire").transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1f;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        knifflag = true;
                        PlayerPrefs.SetString("KnifeHave", "Yes");
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(1).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "先提升等级再制作手工艺！";
                Invoke("ErrorDlg", 2f); 
            }

        }
        else if (CraftItemName == "Bow")
        {
            if (PlayerPrefs.GetInt("Mission") >= 17)
            {
                if (woodcount >= 10 && ropecount >= 5 && metalcount >= 5)
                {
                    if (!bowflag)
                    {
                        listitem = new string[] { "Wood", "Rope", "Metal" };
                        listitemamount = new int[] { 10,5,5 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                        GameObject.Find("Button-Fire").transform.GetChild(2).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1f;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        bowflag = true;
                        PlayerPrefs.SetString("BowHave", "Yes");
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(1).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "先提升等级再制作手工艺！";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "Rope")
        {
            if (PlayerPrefs.GetInt("Mission") >= 9)
            {
                if (fibercount >= 3)
                {
                    listitem = new string[] { "Fiber" };
                    listitemamount = new int[] { 3 };
                    HandleInventoryToCraftThings(listitem, listitemamount);
                    Invoke("UpdateInventoryUser", 1f);
                    GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                    ItemCraftNotificationdlg.SetActive(true);
                    StartCoroutine(CraftButtonFill());
                    additeminventory(42, 1);
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "先提升等级再制作手工艺！";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "ThickClothes")
        {
            if (PlayerPrefs.GetInt("Mission") >= 21)
            {
                if (leathercount >= 3 && fibercount >= 2)
                {
                    listitem = new string[] { "Leather", "Fiber" };
                    listitemamount = new int[] { 3 ,2};
                    HandleInventoryToCraftThings(listitem, listitemamount);
                    Invoke("UpdateInventoryUser", 1f);
                    GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                    ItemCraftNotificationdlg.SetActive(true);
                    StartCoroutine(CraftButtonFill());
                    additeminventory(44, 1);
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "先提升等级再制作手工艺！";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "WoodBoard")
        {
            if (PlayerPrefs.GetInt("Mission") >= 27)
            {
                if (woodcount >= 5)
                {
                    listitem = new string[] { "Wood" };
                    listitemamount = new int[] { 5 };
                    HandleInventoryToCraftThings(listitem, listitemamount);
                    Invoke("UpdateInventoryUser", 1f);
                    GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                    ItemCraftNotificationdlg.SetActive(true);
                    StartCoroutine(CraftButtonFill());
                    additeminventory(47, 1);
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "先提升等级再制作手工艺！";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "StorageBox")
        {
            if (PlayerPrefs.GetInt("Mission") >= 11)
            {
                if (woodcount >= 10 && ropecount >= 5 && fibercount >= 5)
                {
                    if (!PlayerPrefs.HasKey("Storagebox"))
                    {
                        listitem = new string[] { "Wood", "Rope", "Fiber" };
                        listitemamount = new int[] { 10, 5, 5 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        PlayerPrefs.SetString("Storagebox", "Done");
                        StorageBox.SetActive(true);
                        Invoke("OpenTaskDone", 1.7f);
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(2).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "先提升等级再制作手工艺！";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "Shelter")
        {
            if (PlayerPrefs.GetInt("Mission") >= 14)
            {
                if (woodcount >= 10 && ropecount >= 10 && fibercount >= 10 && rawhidecount >= 4)
                {
                    if (!PlayerPrefs.HasKey("Shelter"))
                    {
                        listitem = new string[] { "Wood", "Rope", "Fiber", "Rawhide" };
                        listitemamount = new int[] { 10,10,10,4 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        PlayerPrefs.SetString("Shelter", "Done");
                        Shelter.SetActive(true);
                        Invoke("OpenTaskDone", 1.7f);
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(2).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "先提升等级再制作手工艺！";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "Campfire")
        {
            if (PlayerPrefs.GetInt("Mission") >= 12)
            {
                if (woodcount >= 10 && ropecount >= 3 && metalcount >= 5 && stonecount >= 10)
                {
                    if (!PlayerPrefs.HasKey("Campfire"))
                    {
                        listitem = new string[] { "Wood", "Rope", "Metal","Stone"};
                        listitemamount = new int[] { 10, 3, 5 ,10};
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        PlayerPrefs.SetString("Campfire", "Done");
                        Campfire.SetActive(true);
                        Invoke("OpenTaskDone", 1.7f);
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(2).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "先提升等级再制作手工艺！";
                Invoke("ErrorDlg", 2f);
                print("Campfire Not Craft");
            }
        }
        else if (CraftItemName == "TanningRack")
        {
            if (PlayerPrefs.GetInt("Mission") >= 18)
            {
                if (woodcount >= 3 && stonecount >= 5 && fibercount >= 2)
                {
                    if (!PlayerPrefs.HasKey("Tanningrack"))
                    {
                        listitem = new string[] { "Wood", "Stone", "Fiber" };
                        listitemamount = new int[] { 3,5,2 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        PlayerPrefs.SetString("Tanningrack", "Done");
                        TanningRack.SetActive(true);
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(2).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "先提升等级再制作手工艺！";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "Clothes")
        {
            if (leathercount >= 10 && fibercount >= 20 && thickclothecount >= 20)
            { 
                if(!PlayerPrefs.HasKey("Clothes"))
                {
                    if (PlayerPrefs.GetInt("Mission") >= 22)
                    {
                        listitem = new string[] { "Leather", "Fiber", "Thickclothes" };
                        listitemamount = new int[] { 10,20,20 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        if (PlayerPrefs.HasKey("Clothes1"))
                        {
                            PlayerPrefs.SetString("Clothes", "Done");
                        }
                        else
                        {
                            PlayerPrefs.SetString("Clothes1", "Done");
                        }
                        Invoke("OpenTaskDone", 1.7f);
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true); 
                        ItemCraftNotificationdlg.transform.GetChild(6).gameObject.SetActive(true); 
                        Invoke("ErrorDlg", 2f);
                    }
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(2).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                NotifcationText.text = "先提升等级再制作手工艺！";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "Boat")
        {
            if (woodboardcount >= 200 && ropecount >= 100 && thickclothecount >= 30 && screwcount >= 100)
            {
                if (!PlayerPrefs.HasKey("Boat"))
                {
                    listitem = new string[] { "WoodBoard", "Rope", "Thickclothes", "Screw" };
                    listitemamount = new int[] { 200,100, 30, 100 };
                    HandleInventoryToCraftThings(listitem, listitemamount);
                    Invoke("UpdateInventoryUser", 1f);
                    GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                    ItemCraftNotificationdlg.SetActive(true);
                    StartCoroutine(CraftButtonFill());
                    PlayerPrefs.SetString("Boat", "Done");
                    Boat.SetActive(true);
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(2).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                Invoke("ErrorDlg", 2f);
            }
        }
        setweapons();
        ResetAllCounter(); 
        setitemavailble();
    }
    public void setweapons()
    {
        foreach (var item in weaponBehaviors)
        {
            if (axeflag && item.name == "Axe")
            {
                item.haveWeapon = true;
            }
            else if (pickaxeflag && item.name == "PickAxe")
            {
                item.haveWeapon = true;
            }
            else if (knifflag && item.name == "Knife")
            {
                item.haveWeapon = true;
            }
            else if (bowflag && item.name == "Bow")
            {
                item.haveWeapon = true;
            }
        }
    }
    public void HandleGuns(string name)
    {
        foreach (var item in weaponBehaviors)
        {
            if(item.name == name)
            {
                item.haveWeapon = false;
            }
        }
    }
    public void HandleConsumeItems(string Type)
    {
        if(!PlayerPrefs.HasKey("Tutorial2"))
        {
            InvArrowTutorial.SetActive(false);
            ConArrowTutorial.SetActive(false);
        }
        string itemName = DragItem.temp.itemName;
        if ( DragItem.temp.itemValue - 1 == 0)
        {
            InventoryPannel.transform.GetChild(3).gameObject.SetActive(false);
            InventoryPannel.transform.GetChild(4).gameObject.SetActive(false);
        }
        else
        {
            InventoryPannel.transform.GetChild(3).gameObject.SetActive(false);
            InventoryPannel.transform.GetChild(4).gameObject.SetActive(false);
            InventoryPannel.transform.GetChild(3).gameObject.SetActive(true);
            InventoryPannel.transform.GetChild(4).gameObject.SetActive(true);
        }
        if (Type == "Consume")
        {
            if (DragItem.temp.itemName == "Apple")
            {
                if (fps.hungerPoints - 2 > 0||fps.hitPoints<100 )
                {
                    listitem = new string[] { itemName };
                    listitemamount = new int[] { 1 };
                    HandleInventoryToCraftThings(listitem, listitemamount);
                    SoundManager.Instance.EatingSoundfun();
                }
                if (fps.hungerPoints - 2 >0)
                {
                    fps.UpdateHunger(-5);
                }
                else
                {
                    fps.UpdateHunger(-fps.hungerPoints);
                }
                if (fps.hitPoints < 100)
                {
                    fps.HealPlayer(5, false);
                }
            }
            else if (DragItem.temp.itemName == "Coconut")
            {
                if (fps.thirstPoints - 2 > 0)
                {
                    listitem = new string[] { itemName };
                    listitemamount = new int[] { 1 };
                    HandleInventoryToCraftThings(listitem, listitemamount);
                    SoundManager.Instance.DrinkingSoundfun();
                }
                if (fps.thirstPoints - 2 > 0)
                {
                    fps.UpdateThirst(-5);
                }
                else
                {
                    fps.UpdateThirst(-fps.thirstPoints);
                }
            }
            else if (DragItem.temp.itemName == "CookedMeat")
            {
                if (fps.hungerPoints - 2 > 0 || fps.hitPoints < 100|| fps.thirstPoints - 2 > 0)
                {
                    listitem = new string[] { itemName };
                    listitemamount = new int[] { 1 };
                    HandleInventoryToCraftThings(listitem, listitemamount);
                    SoundManager.Instance.EatingSoundfun();
                }
                if (fps.hungerPoints - 2 > 0)
                {
                    fps.UpdateHunger(-50);
                }
                else
                {
                    fps.UpdateHunger(-fps.hungerPoints);
                }
                if (fps.thirstPoints - 2 > 0)
                {
                    fps.UpdateThirst(-20);
                }
                else
                {
                    fps.UpdateThirst(-fps.thirstPoints);
                }
                if (fps.hitPoints < 100)
                {
                    fps.HealPlayer(50, false);
                }  
            }
        }
        else if (Type == "Delete")
        {
            SoundManager.Instance.ButtonSound();
            listitem = new string[] { itemName };
            listitemamount = new int[] { DragItem.temp.itemValue };
            HandleInventoryToCraftThings(listitem, listitemamount);
            InventoryPannel.transform.GetChild(3).gameObject.SetActive(false);
            InventoryPannel.transform.GetChild(4).gameObject.SetActive(false);
        }
        Invoke("UpdateInventoryUser", 1f);
    }
    public void HandleInventoryToCraftThings(string[] Items, int[] Itemsamount)
    {
        for (int item = 0; item < Items.Length; item++)
        {
            int Amount = Itemsamount[item];
            for (int i = 0; i < InventoryPannel.transform.GetChild(1).childCount; i++)
            {
                Transform par = InventoryPannel.transform.GetChild(1).GetChild(i);
                if (par.childCount != 0)
                {
                    if (par.GetChild(0).GetComponent<ItemOnObject>().item.itemName == Items[item])
                    {
                        if (Amount > 0)
                        {
                            if (par.GetChild(0).GetComponent<ItemOnObject>().item.itemValue <= Amount)
                            {
                                Amount -= par.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                                DestroyImmediate(par.GetChild(0).gameObject);
                            }
                            else if (par.GetChild(0).GetComponent<ItemOnObject>().item.itemValue > Amount)
                            {
                                int temp = Amount;
                                Amount -= par.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                                par.GetChild(0).GetComponent<ItemOnObject>().item.itemValue -= temp;
                            }
                        }
                    }
                }
            }
        }
    }
    public void CountTotalitems()
    {
        for (int i = 0; i < InventoryPannel.transform.GetChild(1).childCount; i++)
        {
            Transform par = InventoryPannel.transform.GetChild(1).GetChild(i);
            if (par.childCount != 0)
            {
                if (par.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Bread")
                {
                    BreadCount += par.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (par.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Wood")
                {
                    woodcount += par.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (par.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Stone")
                {
                    stonecount += par.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (par.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Rope")
                {
                    ropecount += par.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (par.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Rawhide")
                {
                    rawhidecount += par.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (par.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Metal")
                {
                    metalcount += par.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (par.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Fiber")
                {
                    fibercount += par.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (par.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Leather")
                {
                    leathercount += par.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (par.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Thickclothes")
                {
                    thickclothecount += par.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (par.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "WoodBoard")
                {
                    woodboardcount += par.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (par.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Screw")
                {
                    screwcount += par.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (par.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Meat")
                {
                    meatcount += par.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
            }
        }
    }
    public void UpdateInventoryUser()
    {
        if (inventStroage == null)
        {
            inventStroage = (ItemDataBaseList)Resources.Load("InventoryStorage");
        }
        inventStroage.itemList.Clear(); 
        for (int i = 0; i < InventoryPannel.transform.GetChild(1).childCount; i++)
        {
            Transform par = InventoryPannel.transform.GetChild(1).GetChild(i);
            if (par.childCount != 0)
            {
                itemValue.Add(par.GetChild(0).GetComponent<ItemOnObject>().item);
                inventStroage.itemList.Add(par.GetChild(0).GetComponent<ItemOnObject>().item);
            }
        }
        SaveInventoryData();
    }
    public void SaveInventoryData()
    {
        PlayerPrefs.SetString("DataInventory", JsonHelper.ToJson(inventStroage.itemList.ToArray()));
        PlayerPrefs.Save();
    }
    public void ReturnInventoryData()
    {
        foreach (var item in JsonHelper.FromJson<Item>(PlayerPrefs.GetString("DataInventory")))
        {
            Debug.Log("Got: " + item.itemDesc);
        }
    }
    public void ResetAllCounter()
    {
        BreadCount = 0;
        woodcount = 0;
        stonecount = 0;
        ropecount = 0;
        rawhidecount = 0;
        metalcount = 0;
        leathercount = 0;
        fibercount = 0;
        thickclothecount = 0;
        woodboardcount= 0;
        screwcount = 0;
        meatcount = 0;
    }
    public void PickupItemOnGround()
    {
        dailyrewardflg = true;
        pickupitemflag = true;
    }
    public void ItemDetailOnClick(int no)
    {
        Transform par = InventoryPannel.transform.GetChild(1).GetChild(no);
        print(par.GetChild(0).GetComponent<ItemOnObject>().item.itemName);
    }
    public void EndResultNextMission()
    {
        Fadebackground.SetActive(true);
        Invoke("loadscene", 1.5f);
    }
    public void loadscene()
    {
        if (PlayerPrefs.GetInt("LastMission") == 25)
        {
            StartCoroutine(LoadingFun("MainMenu"));
        }
        else
        {
            if (EndPointsController.tutorialscenefor == 1 && PlayerPrefs.GetString("TutorialScene", "Yes") == "Yes")
            {
                StartCoroutine(LoadingFun("TutorialScene"));
                PlayerPrefs.SetString("TutorialScene", "No");
            }
            else
            {
                StartCoroutine(LoadingFun("GamePlay"));
            }
        }
    }
    IEnumerator LoadingFun(string SceneName)
    {
        HintsLoading(UnityEngine.Random.Range(1, 6));
        LoadingImage.sprite = Resources.Load<Sprite>("Loading/Loading");
        LoadingImage.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        AsyncOperation operation = SceneManager.LoadSceneAsync(SceneName);
        while (!operation.isDone)
        {
            float progress = Mathf.Clamp01(operation.progress / .9f);
            LoadingFill.fillAmount = progress;
            yield return null;
        }
    }
    public void additeminventory(int itemid, int itemvalue)
    {
        bool allreadyExits = _inventory.checkIfItemAllreadyExist(itemid, itemvalue);
        if (allreadyExits)
        {
            _inventory.updateDataBaseStroage();
        }
        else if(_inventory.ItemsInInventory.Count < _inventory.width * _inventory.height)
        {
            _inventory.addItemToInventory(itemid, itemvalue);
            _inventory.updateItemList();
            _inventory.stackableSettings();
        }
        else
        {
            InventoryFullDialoug();
        }
    }
    public void TaskDialougFun(string work)
    {
        SoundManager.Instance.ButtonSound();
        if (work == "Open")
        {
            TaskDlg.SetActive(true);
        }
        else
        {
            TaskDlg.SetActive(false);
        }
    }
    public void MissionTaskbutton()
    {
        SoundManager.Instance.ButtonSound();
        GameObject value = EventSystem.current.currentSelectedGameObject;
        if(value.name == "Mission")
        {
            value.transform.GetChild(0).gameObject.SetActive(true);
            value.transform.parent.GetChild(1).GetChild(0).gameObject.SetActive(false);
        }
        else if(value.name == "DailyTask")
        {
            value.transform.GetChild(0).gameObject.SetActive(true);
            value.transform.parent.GetChild(0).GetChild(0).gameObject.SetActive(false);
        }
    }
    public void FindDistance(List<GameObject> AllPoint, int number)
    {
        for (int j = 0; j < number; j++)
        {
            int index=0;
            float disMin = Vector3.Distance(AllPoint[0].transform.position, PlayerObj.transform.position);
            for (int i = 0; i < AllPoint.Count; i++)
            {
                if (Vector3.Distance(AllPoint[i].transform.position, PlayerObj.transform.position) < disMin)
                {
                    disMin = Vector3.Distance(AllPoint[i].transform.position, PlayerObj.transform.position);
                    index = i;
                }
            }
            distance_list.Add(AllPoint[index].transform);
            AllPoint.RemoveAt(index);
            print(disMin+na);
        }
    }
    string na;
    public void autocollection()
    {
        //Checking For Pickup in Jungle.
        CheckAllLists();
        FindDistance(WoodList, 3);
        automoveflag = true;
    }

    public void TasklistHandler()
    {
        if (PlayerPrefs.GetInt("Mission", 0) <= 25 && !testOpenWorld)
        {
            if (PlayerPrefs.GetInt("Mission", 0) == 1)
            {
                MissionTextButton.text = "找到朋友，游到岸边。";
                MissionTextDescription.text = "唉！你的船沉没了，你靠游泳存活了下来。四处寻找你的伙伴索菲娅，游到岸边救她。";
                StoryPannelText.text = MissionTextDescription.text;
                TapToContinueText.text = "教程";

            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 2)
            {
                MissionTextButton.text = "采集 (10) 水果";
                MissionTextDescription.text = "教程关卡:-采集苹果.";
                StoryPannelText.text = MissionTextDescription.text;
                TapToContinueText.text = "教程";
            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 3)
            {
                MissionTextButton.text = "采集 (4) 椰子";
                MissionTextDescription.text = "教程关卡:-采集椰子 .";
                StoryPannelText.text = MissionTextDescription.text;
                TapToContinueText.text = "教程";
            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 4)
            {
                MissionTextButton.text = "去那个岛屿";
                MissionTextDescription.text = "附近有一个充满资源和野生生物的岛屿。沿着地图上显示的（这个颜色）点，到达岛上。";
                StoryPannelText.text = MissionTextDescription.text;

            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 5)
            {
                MissionTextButton.text = "制作石斧，砍3棵树。";
                MissionTextDescription.text = "石斧用于砍伐树木。 用于制作'石斧'收集（5）木材，（3）石头和（2）植物纤维.";
                StoryPannelText.text = MissionTextDescription.text;
            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 6)
            {
                MissionTextButton.text = "制作镐，并打破3个岩石.";
                MissionTextDescription.text = "一把镐劈碎（3）岩石，“镐”用于破碎岩石，用镐收集（3）木材（5）石头和（2）植物纤维";
                StoryPannelText.text = MissionTextDescription.text;
            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 7)
            {
                MissionTextButton.text = "采集 20 水果.";
                MissionTextDescription.text = "水果是在这个废弃的岛上食物和能量的重要来源，为收集水果找到灌木，在那里你得到苹果可以慢慢地恢复你的健康.";
                StoryPannelText.text = MissionTextDescription.text;
            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 8)
            {
                MissionTextButton.text = "砍5棵树";
                MissionTextDescription.text = "嗨，幸存者！为了在岛上生存你需要树来建造小屋，砍伐树木需要制作石斧，每个石斧子可以砍伐（3）树.";
                StoryPannelText.text = MissionTextDescription.text;
            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 9)
            {
                MissionTextButton.text = "制造5条绳索";
                MissionTextDescription.text = "绳索用于绑定。制造绳索，你需要找到纤维植物。每个绳需要（3）纤维植物.";
                StoryPannelText.text = MissionTextDescription.text;
            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 10)
            {
                MissionTextButton.text = "打破10块岩石";
                MissionTextDescription.text = "为了生存在这个荒岛你需要打破一些岩石！制作“镐”打破岩石。每个“镐”可以打破（3）岩石。";
                StoryPannelText.text = MissionTextDescription.text;
            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 11)
            {
                MissionTextButton.text = "制作一个储物箱";
                MissionTextDescription.text = "幸存者！在上岛生存，你需要存储箱来储存东西。制作一个“储物箱”需要收集（5）绳索，（5）纤维植物和（10）木头。";
                StoryPannelText.text = MissionTextDescription.text;
            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 12)
            {
                MissionTextButton.text = "生一堆营火";
                MissionTextDescription.text = "你独自一人在岛上！为了煮生肉和与野生动物保持距离，你需要营火。制作营火需要收集（10）木材（10）石头（5）金属和（3）绳索.";
                StoryPannelText.text = MissionTextDescription.text;
            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 13)
            {
                MissionTextButton.text = "制作一把小刀并猎杀两只兔子";
                MissionTextDescription.text = "使用刀具来打猎是在岛上生存的关键。制作小刀需要收集（2）木头（2）金属和（2）植物种植。";
                StoryPannelText.text = MissionTextDescription.text;
            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 14)
            {
                MissionTextButton.text = "建造一个庇护所";
                MissionTextDescription.text = "没有一个庇护所你无法在这个孤岛上生存。建造庇护所你需要收集（10）绳子（10）（10）植物纤维（20）木材和（4）生皮。";
                StoryPannelText.text = MissionTextDescription.text;
            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 15)
            {
                MissionTextButton.text = "猎杀五只兔子";
                MissionTextDescription.text = "兔子肉是比较简单的能量的来源，猎杀兔子获得食物来恢复你的能量.";
                StoryPannelText.text = MissionTextDescription.text;
            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 16)
            {
                MissionTextButton.text = "从鳄鱼口中逃生";
                MissionTextDescription.text = "有时候在岛上生存很难，制作刀将会对你从鳄鱼口中逃生有很大帮助。";
                StoryPannelText.text = MissionTextDescription.text;
            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 17)
            {
                MissionTextButton.text = "制作弓箭狩猎（5）鹿";
                MissionTextDescription.text = "野生动物无处不在，你需要食物才能生存！弓和箭用于从长距离狩猎，制作弓箭需要收集（10）木材，（5）绳索和（5）金属。";
                StoryPannelText.text = MissionTextDescription.text;
            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 18)
            {
                MissionTextButton.text = "做一个制革机架和（5）皮革。";
                MissionTextDescription.text = "你在岛上生存皮革是必不可少的！制革架用于制革。制作制革架你需要收集（10）木头和（10）绳索。";
                StoryPannelText.text = MissionTextDescription.text;
            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 19)
            {
                MissionTextButton.text = "猎杀十只鹿.";
                MissionTextDescription.text = "狩猎鹿，你应该有一把弓箭或刀，马上制作一个吧。";
                StoryPannelText.text = MissionTextDescription.text;
            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 20)
            {
                MissionTextButton.text = "制作十张皮革";
                MissionTextDescription.text = "皮革被用来做布，你需要收集生皮，把它放到制革架上.";
                StoryPannelText.text = MissionTextDescription.text;
            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 21)
            {
                MissionTextButton.text = "制作（5）布。";
                MissionTextDescription.text = "布用于制作衣服，制作布需要收集（3）皮革和植物（3）纤维。";
                StoryPannelText.text = MissionTextDescription.text;
            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 22)
            {
                MissionTextButton.text = "为艾瑞克制作衣服";
                MissionTextDescription.text = "虫子无处不在! 保护你的皮肤需要衣服,制作衣服需要收集（20）植物纤维，（10），皮革和（20）布。.";
                StoryPannelText.text = MissionTextDescription.text;
            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 23)
            {
                MissionTextButton.text = "为索非亚制作衣服";
                MissionTextDescription.text = "你发现了索菲娅，你的伙伴！通过收集（20）纤维，（10），皮革和（20）布为她做衣服。";
                StoryPannelText.text = MissionTextDescription.text;
            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 24)
            {
                MissionTextButton.text = "从狼群口中逃生";
                MissionTextDescription.text = "狼群是这座孤岛真正的挑战，让他们远离你。你应该制作小刀或弓箭帮助自己逃离狼群.";
                StoryPannelText.text = MissionTextDescription.text;
            }
            else if (PlayerPrefs.GetInt("Mission", 0) == 25)
            {
                MissionTextButton.text = "收集5颗螺丝.";
                MissionTextDescription.text = "海浪把一些螺丝冲上岸了。螺丝可以用来建造一艘船。按照显示（这个颜色）点在地图上找到螺丝.";
                StoryPannelText.text = MissionTextDescription.text;
            }
        }
        else if (PlayerPrefs.GetInt("Mission", 0) > 25 || testOpenWorld)
        {
            MissionTextButton.text = "生存";
            MissionTextDescription.text = "生存在岛上尽可能长的时间。 祝好运.";
            StoryPannelText.text = MissionTextDescription.text;
        }
    }
    public void DetailTaskHandler()
    {
        SoundManager.Instance.ButtonSound();
        GameObject value = EventSystem.current.currentSelectedGameObject;
        if (value.name == "Mission")
        {
            value.transform.GetChild(1).gameObject.SetActive(true);
            TaskTextDescription.transform.parent.gameObject.SetActive(false);
        }
        else if (value.name == "Apple")
        {
            for (int i = 1; i < value.transform.parent.childCount; i++)
            {
                value.transform.parent.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
            value.transform.GetChild(1).gameObject.SetActive(true);
            TaskTextDescription.text = "苹果！如果你在岛上感到饥饿，就吃苹果。你可以在地上的绿色灌木下找到苹果.";
            HelpDialoug.SetActive(true);
            HelpImage.sprite = Resources.Load<Sprite>("Hints/" + value.name);
            HelpText.text = TaskTextDescription.text;
        }
        else if (value.name == "Coconut")
        {
            for (int i = 1; i < value.transform.parent.childCount; i++)
            {
                value.transform.parent.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
            value.transform.GetChild(1).gameObject.SetActive(true);
            TaskTextDescription.text = "椰子！喝椰子来解渴。你可以通过砍伐椰子树来获得椰子。";
            HelpDialoug.SetActive(true);
            HelpImage.sprite = Resources.Load<Sprite>("Hints/" + value.name);
            HelpText.text = TaskTextDescription.text;
        }
        else if (value.name == "Fiber")
        {
            for (int i = 1; i < value.transform.parent.childCount; i++)
            {
                value.transform.parent.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
            value.transform.GetChild(1).gameObject.SetActive(true);
            TaskTextDescription.text = "纤维！它有助于制造绳索。在开阔的地面上比较容易找到纤维。";
            HelpDialoug.SetActive(true);
            HelpImage.sprite = Resources.Load<Sprite>("Hints/" + value.name);
            HelpText.text = TaskTextDescription.text;
        }
        else if (value.name == "Metal")
        {
            for (int i = 1; i < value.transform.parent.childCount; i++)
            {
                value.transform.parent.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
            value.transform.GetChild(1).gameObject.SetActive(true);
            TaskTextDescription.text = "金属！为了生存，你需要金属来制造刀、篝火、弓和箭。金属存在于岩石下和山脉附近。";
            HelpDialoug.SetActive(true);
            HelpImage.sprite = Resources.Load<Sprite>("Hints/" + value.name);
            HelpText.text = TaskTextDescription.text;
        }
        else if (value.name == "Stone")
        {
            for (int i = 1; i < value.transform.parent.childCount; i++)
            {
                value.transform.parent.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
            value.transform.GetChild(1).gameObject.SetActive(true);
            TaskTextDescription.text = "石头！用石头你可以做木斧、镐和箱子。通常在地面和岩石破碎后可以发现石头。";
            HelpDialoug.SetActive(true);
            HelpImage.sprite = Resources.Load<Sprite>("Hints/" + value.name);
            HelpText.text = TaskTextDescription.text;
        }
        else if (value.name == "Wood")
        {
            for (int i = 1; i < value.transform.parent.childCount; i++)
            {
                value.transform.parent.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
            value.transform.GetChild(1).gameObject.SetActive(true);
            TaskTextDescription.text = "木头！在制造营火和储物箱时木头能起到关键作用。你可以在地上或通过伐树找到木材。";
            HelpDialoug.SetActive(true);
            HelpImage.sprite = Resources.Load<Sprite>("Hints/" + value.name);
            HelpText.text = TaskTextDescription.text;
        }
    }
    public void SpinItemsAdd()
    {
        print(PlayerPrefs.GetInt("SpinValue"));
        if (PlayerPrefs.GetInt("SpinValue") == 1)
        {
            dailyrewardflg = false;
            additeminventory(36, 1);
        }
        else if (PlayerPrefs.GetInt("SpinValue") == 2)
        {
            dailyrewardflg = false;
            additeminventory(46, 1);
        }
        else if (PlayerPrefs.GetInt("SpinValue") == 3)
        {
            dailyrewardflg = false;
            additeminventory(37, 1);
        }
        else if (PlayerPrefs.GetInt("SpinValue") == 4)
        {
            dailyrewardflg = false;
            additeminventory(45, 1);
        }
        else if (PlayerPrefs.GetInt("SpinValue") == 5)
        {
            dailyrewardflg = false;
            additeminventory(43, 1);
        }
        else if (PlayerPrefs.GetInt("SpinValue") == 6)
        {
            dailyrewardflg = false;
            additeminventory(40, 1);
        }
        PlayerPrefs.DeleteKey("SpinValue");
    }
    public void GernericFun(string action)
    {
        SoundManager.Instance.ButtonSound();
        if (action == "Skip")
        {
            StoryPannel.SetActive(false);
            Time.timeScale = 1f;
        }
        else if (action == "Pause")
        {
            PasueDlg.SetActive(true);
            if (AdsHandler.Instance)
            {
                AdsHandler.Instance.ShowUnityAd();
            }
        }
        else if (action == "MainMenu")
        {
            StartCoroutine(LoadingFun("MainMenu"));
        }
        else if (action == "TaskDone")
        {
            TaskDoneDlg.SetActive(false);
            EndResultNextMission();
            if (AdsHandler.Instance)
            {
                AdsHandler.Instance.ShowUnityAd();
            }
        }
        else
        {
            PasueDlg.SetActive(false);
            Time.timeScale = 1f;
        }
    }
    public void OpenTaskDone()
    {
        PlayerPrefs.SetInt("Mission", PlayerPrefs.GetInt("Mission") + 1);
        print("mission number "+ PlayerPrefs.GetInt("Mission"));
        TaskDoneDlg.SetActive(true);
    }
    public void AutoPickItemHandler()
    {
        SoundManager.Instance.ButtonSound();
        if (PlayerPrefs.GetString("PickItemMode", "Mannual") == "Mannual")
        {
            PlayerPrefs.SetString("PickItemMode", "Auto");
            AutoImage.color = Color.green;
        }
        else if (PlayerPrefs.GetString("PickItemMode") == "Auto")
        {
            PlayerPrefs.SetString("PickItemMode", "Mannual");
            AutoImage.color = Color.white;
        }
    }
    public void BarController()
    {
        SoundManager.Instance.ButtonSound();
        if (OpenBarFlag)
        {
            OpenBar.Play("OpenBar");
            OpenBarFlag = false;
            OpenBar.gameObject.transform.GetChild(1).GetChild(0).localScale = new Vector3(-1, 1, 1);
        }
        else if(OpenBarFlag == false)
        {
            OpenBar.Play("CloseBar");
            OpenBarFlag = true;
            OpenBar.gameObject.transform.GetChild(1).GetChild(0).localScale = new Vector3(1, 1, 1);
        }
    }
    public void ButtonSounds()
    {
        SoundManager.Instance.ButtonSound();
    }
    public void InventoryFullDialoug()
    {
        ItemCraftNotificationdlg.SetActive(true);
        ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
        NotifcationText.text = "库存满...!";
        Invoke("ErrorDlg", 2f);
    }
    public void RateUsHandler(int val)
    {
        SoundManager.Instance.ButtonSound();
        if (val == 1)
        {
            RateusFill.fillAmount = .21f;
        }
        else if (val == 2)
        {
            RateusFill.fillAmount = .4f;
        }
        else if (val == 3)
        {
            RateusFill.fillAmount = .6f;
        }
        else if (val == 4)
        {
            RateusFill.fillAmount = .79f;
        }
        else if (val == 5)
        {
            RateusFill.fillAmount = 1f;
            PlayerPrefs.SetString("RateUS", "Yes");
#if UNITY_ANDROID
            Application.OpenURL("https://play.google.com/store/apps/details?id=" +
                                   Application.identifier);
#endif
        }
        Invoke("Rate", 0.25f);
    }
    public void Rate()
    {
        RateUsDialoug.SetActive(false);
    }
    public void HintsLoading(int val)
    {
        if (val == 1)
        {
            HintTextLoading.text = "提示:- 苹果！如果你在岛上感到饥饿，就吃苹果。你可以在地上的绿色灌木下找到苹果。";
        }
        else if (val == 2)
        {
            HintTextLoading.text = "提示:- 椰子！喝椰子来解渴。你可以通过砍伐椰子树来获得椰子。";
        }
        else if (val == 3)
        {
            HintTextLoading.text = "提示:- 木头！在制造营火和储物箱时木头能起到关键作用。你可以在地上或通过伐树找到木材。";
        }
        else if (val == 4)
        {
            HintTextLoading.text = "提示:- 石头！用石头你可以做木斧、镐和箱子。通常在地面和岩石破碎后可以发现石头.";
        }
        else if (val == 5)
        {
            HintTextLoading.text = "提示:- 纤维！它有助于制造绳索。在开阔的地面上比较容易找到纤维.";
        }
    }

    public void InAppHandler(string act)
    {
        SoundManager.Instance.ButtonSound();
        if (act == "Open")
        {
            InventoryPannel.gameObject.SetActive(false);
            CraftDlg.SetActive(false);
            flaghandlebuttons = true;
            InappDialoug.SetActive(true);
        }
        else
        {
            InappDialoug.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).gameObject.SetActive(false);
        }
    }


    public void WatchVideoAdded(string actions)
    {
        SoundManager.Instance.ButtonSound();
        if (LoadPlayAreaADs.ADTestMode || Application.internetReachability != NetworkReachability.NotReachable && LoadPlayAreaADs.toogle)
        {
            if (LoadPlayAreaADs.ADTestMode || AdsHandler.Instance)
            {
                if (LoadPlayAreaADs.ADTestMode)
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                    NotifcationText.text = "未接入广告,直接发放奖励!";
                    Invoke("ErrorDlg", 2f);
                }
                else
                {
                    AdsHandler.Instance.ShowUnityAd();
                }
                  
                if (actions == "Thirst")
                {
                    if (fps.thirstPoints - 2 > 0)
                    {
                        fps.UpdateThirst(-20);
                    }
                    else
                    {
                        fps.UpdateThirst(-fps.thirstPoints);
                    }
                }
                else if (actions == "Hunger")
                {
                    if (fps.hungerPoints - 2 > 0)
                    {
                        fps.UpdateHunger(-20);
                    }
                    else
                    {
                        fps.UpdateHunger(-fps.hungerPoints);
                    }
                }
                else if (actions == "Health")
                {
                    if (fps.hitPoints < 100)
                    {
                        fps.HealPlayer(10, false);
                    }
                }
                else if (actions == "Rawhide")
                {
                    additeminventory(41, 1);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "广告未准备好";
                Invoke("ErrorDlg", 2f);
            }
        }
        else
        {
            ItemCraftNotificationdlg.SetActive(true);
            ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
            NotifcationText.text = "当前网络不可用";
            Invoke("ErrorDlg", 2f);
        }
    }

    public void InappAdded(string names)
    {
        if (names == "Apples")// for the apples products
        {
            additeminventory(36, 20);
        }
        else if(names == "Coconut1") // coconut product number 1 
        {
            additeminventory(37, 20);
        }
        else if(names == "Coconut2")// coconut product number 2
        {
            additeminventory(37, 50);
        }
        else if (names == "Pack1")// for the pack1
        {
           
            additeminventory(36, 20);
            additeminventory(37, 30);
            additeminventory(49, 4);
        }
        else if(names == "Woods")// for the wood
        {
            additeminventory(45, 20);
        }
        else if(names == "Stones")// for the stone
        {
            additeminventory(43, 20);
        }
        else if(names == "Fibers")// for the the fiber
        {
            additeminventory(38, 20);
        }
        else if(names == "Pack2")// for the pack 2 these are the multiple items added here.
        {
            additeminventory(45, 20);
            additeminventory(43, 20);
            additeminventory(38, 30);
            additeminventory(40, 20);
        }
        else if(names == "Metals") // for the metal
        {
            additeminventory(40, 10);
        }
        else if(names == "CookedMeats")// for the cooked meat
        {
            additeminventory(49, 5);
        }
        else if(names == "RawHides") // for the raw hide
        {
            additeminventory(41, 10);
        }
        else if (names == "Pack3")// for the pack 3 
        {
            additeminventory(40, 10);
            additeminventory(49, 10);
            additeminventory(41, 10);
            additeminventory(39, 5);
        }
    }
}
