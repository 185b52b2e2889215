/*
 * Drives the in-game menu handlers with command strings passed to Do, then checks both the UI
 * state and the values written to PlayerPrefs. Restart clears the scene and starts again with no
 * arguments, so the settings test can see whether saved preferences are read back on the next
 * start. The tests cover control mode and sound, volume, graphics and automatic pick-up, the pause
 * menu, the task dialog tabs, the rate-us stars and the side bar. Each test begins with a mission
 * start with Tutorial2 set to Yes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Starts again with no arguments after clearing the scene, so anything checked afterwards can
    /// only come from state that outlived the scene, such as PlayerPrefs.
    /// </summary>
    static void Restart()
    {
        EngineHost.ClearScene();
        Start();
    }

    [Fact]
    public void ControlModeAndSoundAreSavedAndFollowedAtTheNextStart()
    {
        Start("Mission 6", "Tutorial2 Yes");
        // Slider value 1 selects first-person control: the handler must store Mode as First and
        // turn third-person off.
        Do("set PauseDlg/Bg/ControlSlider.Slider.value 1", "OnControlSetting");
        Assert.Equal("First", PlayerPrefs.GetString("Mode"));
        Assert.False(Game.ChangeMode.thirdPersonActive);
        // Turning sound off must stop both the music source and the bird voice, and it stores the
        // sound flag as 1, so 1 means muted.
        Do("SoundControl Off");
        Assert.False(SoundManager.Instance.audio_source.isPlaying || Game.AudioBirdVoice.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        // After the restart, the slider and the music must match the saved values without any
        // handler being called again.
        Restart();
        Assert.Equal(1f, Game.ControlHandler.value);
        Assert.False(SoundManager.Instance.audio_source.isPlaying);
        Do("set PauseDlg/Bg/ControlSlider.Slider.value 0", "OnControlSetting", "SoundControl On");
        Assert.True(Game.ChangeMode.thirdPersonActive);
        Assert.True(SoundManager.Instance.audio_source.isPlaying && Game.AudioBirdVoice.activeSelf);
        Restart();
        // Switching back to value 0 with sound on must persist Second and slider 0 across another
        // restart.
        Assert.Equal(("Second", 0f), (PlayerPrefs.GetString("Mode"), Game.ControlHandler.value));
        Assert.True(SoundManager.Instance.audio_source.isPlaying);
    }

    [Fact]
    public void VolumeGraphicsAndAutomaticPickUp()
    {
        Start("Mission 5", "Tutorial2 Yes", "Graphic 2");
        // Volume 0 silences the source, saves 0 and hides the bird voice; the default of 1f in
        // GetFloat makes the check fail if nothing was saved.
        Do("set PauseDlg/Bg/VolumeSlider.Slider.value 0", "SoundControl Volume");
        Assert.Equal(0f, SoundManager.Instance.audio_source.volume);
        Assert.Equal(0f, PlayerPrefs.GetFloat("Volume", 1f));
        Assert.False(Game.AudioBirdVoice.activeSelf);
        Do("set PauseDlg/Bg/VolumeSlider.Slider.value 0.5", "SoundControl Volume");
        Assert.True(Game.AudioBirdVoice.activeSelf);
        // With Mission set to 4, dropping the volume to 0 leaves the bird voice active, so in that
        // mission the volume handler does not hide it.
        Do("pref Mission 4", "set PauseDlg/Bg/VolumeSlider.Slider.value 0", "SoundControl Volume");
        Assert.True(Game.AudioBirdVoice.activeSelf);

        Do("OnGraphicSetting @Item 5: Fantastic");
        Assert.Equal((2, 2, 0), (PlayerPrefs.GetInt("Graphic"), Game.dropdwn.value, QualitySettings.GetQualityLevel()));

        // Each call toggles the pick-up mode: the first gives Auto with a green icon, the second
        // gives the stored string Mannual with a white one.
        Do("AutoPickItemHandler");
        Assert.Equal(("Auto", Color.green), (PlayerPrefs.GetString("PickItemMode"), Game.AutoImage.color));
        Do("AutoPickItemHandler");
        Assert.Equal(("Mannual", Color.white), (PlayerPrefs.GetString("PickItemMode"), Game.AutoImage.color));
    }

    [Fact]
    public void PauseMenuPausesResumesSkipsAndGoesToTheMainMenu()
    {
        Start("Mission 6", "Tutorial2 Yes");
        Do("GernericFun Pause");
        Assert.True(Game.PasueDlg.activeSelf);
        // Pausing also counts one ad request.
        Assert.Equal(1, AdsHandler.Instance.adsAskedFor);
        // Time scale is zeroed by hand, so the next check proves that Resume restores it to 1.
        Time.timeScale = 0f;
        Do("GernericFun Resume");
        Assert.False(Game.PasueDlg.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // The story panel is still shown after resuming, which gives Skip something to hide.
        Assert.True(Game.StoryPannel.activeSelf);
        Do("GernericFun Skip");
        Assert.False(Game.StoryPannel.activeSelf);
        Do("GernericFun MainMenu");
        Assert.True(Game.LoadingImage.gameObject.activeSelf);
        // Only the loading image appears at once; the scene request is checked after 1.6 seconds
        // of engine time.
        EngineHost.Run(1.6f);
        Assert.Equal("MainMenu", Session.RequestedScene);
    }

    [Fact]
    public void TaskDialogTabsAndResourceHelp()
    {
        Start("Mission 6", "Tutorial2 Yes");
        Do("TaskDialougFun Open");
        Assert.True(Game.TaskDlg.activeSelf);
        // The two tab highlights are exclusive: selecting one tab hides the other tab's highlight.
        Do("MissionTaskbutton @bg/DailyTask");
        Assert.Equal((false, true), (Shown("bg/Mission/Highlight"), Shown("bg/DailyTask/Highlight")));
        Do("MissionTaskbutton @bg/Mission");
        Assert.Equal((true, false), (Shown("bg/Mission/Highlight"), Shown("bg/DailyTask/Highlight")));
        Do("DetailTaskHandler @Selector/Stone", "DetailTaskHandler @Selector/Metal");
        // Selecting Stone and then Metal must leave only Metal highlighted among the six
        // resources, so each selection clears the previous highlight.
        Assert.Equal(new[] { "Metal" }, new[] { "Apple", "Coconut", "Fiber", "Metal", "Stone", "Wood" }.Where(n => Shown("Selector/" + n + "/Highlight")));
        Assert.StartsWith("金属！", Game.TaskTextDescription.text);
        // The help dialog mirrors the task description and shows the sprite named for the chosen
        // resource.
        Assert.Equal(Game.TaskTextDescription.text, Game.HelpText.text);
        Assert.True(Game.HelpDialoug.activeSelf);
        Assert.Equal("Metal", Game.HelpImage.sprite.name);
        Do("DetailTaskHandler @Selector/Mission");
        Assert.True(Shown("Selector/Mission/Selecter"));
        Do("TaskDialougFun Close");
        Assert.False(Game.TaskDlg.activeSelf);
    }

    [Fact]
    public void RateUsStarsFillAndTheDialogCloses()
    {
        Start("Mission 6", "Tutorial2 Yes");
        // Expected fill for each star count, indexed by stars - 1; for example, 3 stars gives .6.
        float[] fills = { .21f, .4f, .6f, .79f, 1f };
        for (int stars = 1; stars <= 5; stars++)
        {
            // The dialog is reopened on every pass because the previous pass closed it.
            Game.RateUsDialoug.SetActive(true);
            Do("RateUsHandler " + stars);
            Assert.Equal(fills[stars - 1], Game.RateusFill.fillAmount);
            // The RateUS key appears only at five stars.
            Assert.Equal(stars == 5, PlayerPrefs.HasKey("RateUS"));
            // The dialog must still be open at 0.2 seconds and closed by 0.25, which pins the
            // close delay between the two.
            EngineHost.Run(0.2f);
            Assert.True(Game.RateUsDialoug.activeSelf);
            EngineHost.Run(0.05f);
            Assert.False(Game.RateUsDialoug.activeSelf);
        }
    }

    [Fact]
    public void SideBarClosesAndOpensInTurn()
    {
        Start("Mission 6", "Tutorial2 Yes");
        // The arrow is the first child of the bar's second child; its x scale flips sign with the
        // bar state.
        var arrow = Game.OpenBar.transform.GetChild(1).GetChild(0);
        // The first call closes the bar, the second opens it with the arrow mirrored to -1, and
        // the third closes it again.
        Do("BarController");
        Assert.Equal(("CloseBar", 1f), (Game.OpenBar.StateName, arrow.localScale.x));
        Do("BarController");
        Assert.Equal(("OpenBar", -1f), (Game.OpenBar.StateName, arrow.localScale.x));
        Do("BarController");
        Assert.Equal("CloseBar", Game.OpenBar.StateName);
    }
}
