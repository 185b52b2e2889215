/*
 * Checks what a start reads from saved preferences: mission texts, the active mission object,
 * spawn position and player model, music, open-world structures and tools, the spin reward and the
 * saved settings. One test starts every mission from 0 to 27 with cleared preferences and requires
 * no exceptions.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartsAtTheSavedMissionWithItsTextsSpawnModelAndMusic()
    {
        Start("Mission 6");
        Assert.Equal("制作镐，并打破3个岩石.", Game.MissionTextButton.text);
        Assert.Equal(Game.MissionTextDescription.text, Game.StoryPannelText.text);
        Assert.True(Game.Missions.GetChild(6).gameObject.activeSelf);
        // Mission 6 places the player at x 600 and shows the model at index 1.
        Assert.Equal(600f, Game.PlayerObj.transform.position.x);
        Assert.True(Game.PlayerModels[1].activeSelf);
        Assert.False(Game.PlayerModels[0].activeSelf);
        Assert.Equal(1, GameController.IndexofModel);
        Assert.True(SoundManager.Instance.audio_source.isPlaying);
        Assert.True(Game.AudioBirdVoice.activeSelf);
        Assert.Equal("Apple 1", Items());
    }

    [Fact]
    public void OpenWorldShowsSurviveWithSavedStructureToolAndSpinReward()
    {
        // Mission 26 is the open world: the survive text, a spawn at x 5000, the shelter shown but
        // not the campfire, the axe owned at full durability, and SpinValue 3 giving a coconut.
        Start("Mission 26", "Shelter Done", "AxeHave Yes", "SpinValue 3", "Tutorial2 Yes");
        Assert.Equal("生存", Game.MissionTextButton.text);
        Assert.True(Game.openWorld.activeSelf);
        Assert.Equal(5000f, Game.PlayerObj.transform.position.x);
        Assert.True(Game.Shelter.activeSelf);
        Assert.False(Game.Campfire.activeSelf);
        Assert.True(Get<WeaponBehavior>("Weapons/Axe").haveWeapon);
        Assert.Equal(1f, Get<UnityEngine.UI.Image>("Button-Fire/Axe/Durability").fillAmount);
        Assert.Equal("Coconut 1", Items());
        Assert.False(PlayerPrefs.HasKey("SpinValue"));
        Assert.Equal("Yes", PlayerPrefs.GetString("SpinTemp"));
    }

    [Fact]
    public void EveryMissionStartsWithoutAnError()
    {
        // 28 starts, each with cleared preferences and two seconds of engine time.
        for (int mission = 0; mission <= 27; mission++)
        {
            EngineHost.ClearScene();
            PlayerPrefs.DeleteAll();
            Start("Mission " + mission);
            EngineHost.Run(2f);
            Assert.Equal(0, EngineHost.Exceptions);
        }
    }

    [Fact]
    public void SavedSettingsAreReadBackAtStart()
    {
        // Each saved value is checked against its control: Mode First moves the slider to 1, sound
        // 1 mutes the music, and Auto turns the pick-up icon green.
        Start("Mission 5", "Mode First", "Volume 0.25", "Graphic 3", "sound 1", "PickItemMode Auto");
        Assert.False(Game.ChangeMode.thirdPersonActive);
        Assert.Equal(1f, Game.ControlHandler.value);
        Assert.Equal(0.25f, Game.Volumeslider.value);
        Assert.Equal(3, Game.dropdwn.value);
        Assert.False(SoundManager.Instance.audio_source.isPlaying);
        Assert.False(Game.AudioBirdVoice.activeSelf);
        Assert.Equal(Color.green, Game.AutoImage.color);
    }
}
