using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a cleared scene, cleared PlayerPrefs (in memory) and the statics a new run has.</summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        EngineHost.ClearScene();
        PlayerPrefs.DeleteAll();
        TreeCut.countaxe = StoneCut.pickaxecount = CharacterDamage.bowcountattack = CharacterDamage.knifecountattack = 0;
        GameController.AppleCount = GameController.coconucount = EndPointsController.tutorialscenefor = 0;
        GameController.automoveflag = GameController.pickupitemflag = false;
        LoadPlayAreaADs.ADTestMode = true;
        LoadPlayAreaADs.toogle = false;
        Application.internetReachability = NetworkReachability.NotReachable;
        Time.timeScale = 1f;
        DragItem.temp = null;
        Session.RequestedScene = null;
        Scene.Loads = 0;
        EngineHost.Exceptions = 0;
    }

    public void Dispose() => Assert.Equal(0, EngineHost.Exceptions);

    protected static GameController Game => Scene.Controller;
    protected static FPSPlayer Player => Game.PlayerObj.GetComponent<FPSPlayer>();

    /// <summary>Starts GamePlay with these prefs ("key value", as the example's pref line) and runs its first frame.</summary>
    protected static void Start(params string[] prefs)
    {
        foreach (string pref in prefs) EngineHost.SetPref(pref.Split(' ', 2)[0], pref.Split(' ', 2)[1]);
        Session.Start();
        EngineHost.Frame();
    }

    /// <summary>Typed lines, as in the example.</summary>
    protected static void Do(params string[] lines)
    {
        foreach (string line in lines) Session.Do(line);
    }

    protected static bool Shown(string path) => Scene.Find(path).activeSelf;
    protected static T Get<T>(string path) => Scene.Find(path).GetComponent<T>();
    protected static string Items() =>
        string.Join(", ", Game.InventoryPannel.transform.GetChild(1).GetComponentsInChildren<ItemOnObject>(true).Where(i => i).Select(i => i.item.itemName + " " + i.item.itemValue));
}
