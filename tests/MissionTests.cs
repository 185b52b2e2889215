/*
 * Drives mission progress by setting counters through Do, then checks the Mission preference, the
 * inventory, the mission objects and the timed load of the next scene. The tests cover the apple
 * and coconut goals, the counted goals of several missions that open the task-done dialog once,
 * and how the task-done button picks a scene from the tutorial and last-mission preferences.
 */
using UnityEngine;
using Xunit;

public class MissionTests : GameTest
{
    [Fact]
    public void TenApplesFinishMission2AndLoadMission3()
    {
        Start("Mission 2", "Tutorial2 Yes");
        // Nine apples must not finish the mission; the count of 10 does, and afterwards the
        // inventory must read Apple 2.
        Do("additeminventory 36 12", "set GameController.AppleCount 9");
        Assert.Equal(2, PlayerPrefs.GetInt("Mission"));
        Do("set GameController.AppleCount 10");
        Assert.Equal("Apple 2", Items());
        Assert.False(Game.Canvess.activeSelf);
        Assert.True(Game.Missions.GetChild(2).GetChild(1).gameObject.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("Mission"));
        // Timeline from the goal: at 1 s the inventory is saved, at 5 s the fade shows, at 6.5 s
        // the loading image shows with a hint, at 7.5 s the fill is partway, and at 8.1 s the
        // second scene load has happened.
        EngineHost.Run(1f);
        Assert.Contains("\"itemValue\":2", PlayerPrefs.GetString("DataInventory"));
        EngineHost.Run(4f);
        Assert.True(Game.Fadebackground.activeSelf);
        EngineHost.Run(1.5f);
        Assert.True(Game.LoadingImage.gameObject.activeSelf);
        Assert.StartsWith("提示:- ", Game.HintTextLoading.text);
        EngineHost.Run(1f);
        Assert.InRange(Game.LoadingFill.fillAmount, 0.3f, 0.9f);
        EngineHost.Run(0.6f);
        Assert.Equal(2, Scene.Loads);
        Assert.True(Game.Missions.GetChild(3).gameObject.activeSelf);
        Assert.Equal("采集 (4) 椰子", Game.MissionTextButton.text);
    }

    [Fact]
    public void FourCoconutsFinishMission3AndPlayTheCutScenesSound()
    {
        Start("Mission 3", "Tutorial2 Yes");
        // Reaching four coconuts empties the listed inventory and advances Mission to 4.
        Do("additeminventory 37 4", "set GameController.coconucount 4");
        Assert.Equal("", Items());
        Assert.Equal(4, PlayerPrefs.GetInt("Mission"));
        var sound = Game.Missions.GetChild(3).GetChild(1).GetChild(0).GetComponent<AudioSource>();
        // The cut-scene's audio source must become enabled between 1.9 and 2.0 seconds.
        EngineHost.Run(1.9f);
        Assert.False(sound.enabled);
        EngineHost.Run(0.1f);
        Assert.True(sound.enabled);
    }

    [Fact]
    public void CountedGoalsOpenTheTaskDoneDialogOnce()
    {
        // Each pair is a mission and its counted goal; only mission 17 starts with the bow.
        foreach (var (mission, goal) in new[] { (13, 2), (15, 5), (16, 4), (17, 5), (19, 10), (24, 6) })
        {
            EngineHost.ClearScene();
            PlayerPrefs.DeleteAll();
            Start("Mission " + mission, "Tutorial2 Yes", "BowHave " + (mission == 17 ? "Yes" : "No"));
            // One below the goal must not open the dialog; reaching the goal opens it, advances
            // Mission and resets AllCounter to 0.
            Do("pref AllCounter " + (goal - 1));
            Assert.False(Game.TaskDoneDlg.activeSelf);
            Do("pref AllCounter " + goal);
            Assert.True(Game.TaskDoneDlg.activeSelf);
            Assert.Equal((mission + 1, 0), (PlayerPrefs.GetInt("Mission"), PlayerPrefs.GetInt("AllCounter")));
            // Raising the counter again after rewinding Mission must not advance it a second time.
            Do("pref AllCounter 20", "pref Mission " + mission);
            Assert.Equal(mission, PlayerPrefs.GetInt("Mission"));
        }
        EngineHost.ClearScene();
        // Without Tutorial2 and without the bow, mission 17 with its counter already at 5 does not
        // open the dialog within one second.
        Start("Mission 17", "BowHave No", "AllCounter 5");
        EngineHost.Run(1f);
        Assert.False(Game.TaskDoneDlg.activeSelf);
    }

    [Fact]
    public void TaskDoneLoadsTheNextScene()
    {
        Start("Mission 12", "Tutorial2 Yes");
        // The dialog is opened by hand so the test can see the handler close it.
        Game.TaskDoneDlg.SetActive(true);
        Do("GernericFun TaskDone");
        Assert.False(Game.TaskDoneDlg.activeSelf);
        Assert.Equal(1, AdsHandler.Instance.adsAskedFor);
        Assert.True(Game.Fadebackground.activeSelf);
        EngineHost.Run(3.2f);
        Assert.Equal(("GamePlay", 2), (Session.RequestedScene, Scene.Loads));

        foreach (var (prefs, scene) in new[] { ("TutorialScene Yes", "TutorialScene"), ("TutorialScene No", "GamePlay"), ("LastMission 25", "MainMenu") })
        {
            // Reset before each case so the value cannot carry over from the previous one.
            EndPointsController.tutorialscenefor = 1;
            Do("pref " + prefs, "GernericFun TaskDone");
            EngineHost.Run(3.2f);
            Assert.Equal(scene, Session.RequestedScene);
        }
        Assert.Equal("No", PlayerPrefs.GetString("TutorialScene"));
    }
}
