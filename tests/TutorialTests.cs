/*
 * Checks the tutorial flow for missions 1 and 2: which tutorialButtons are shown, whether their
 * TutorialHandler is enabled, the skip button and arrow hints, and what skiptutorial saves.
 * Handler reports whether a button's TutorialHandler is enabled. The tests treat the first four
 * buttons as one group and those from index 4 on as a second group.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : GameTest
{
    static bool Handler(GameObject button) => button.GetComponent<TutorialHandler>().enabled;

    [Fact]
    public void Mission1TutorialShowsTheMiniMapOnlyUntilSkipped()
    {
        Start("Mission 1");
        EngineHost.Run(1f);
        Assert.True(Game.SkipTutorialButton.activeSelf && Game.MiniMapArrowTutorial.activeSelf);
        // During mission 1's tutorial only the minimap background is shown, yet every handler is
        // enabled.
        Assert.Equal(new[] { "MiniMap - BackGround" }, Game.tutorialButtons.Where(b => b.activeSelf).Select(b => b.name));
        Assert.All(Game.tutorialButtons, b => Assert.True(Handler(b)));
        Do("skiptutorial");
        Assert.Equal("Yes", PlayerPrefs.GetString("Tutorial1"));
        // After skipping, the second of the first four buttons stays hidden, and all four lose
        // their handler and first child.
        Assert.Equal(new[] { true, false, true, true }, Game.tutorialButtons.Take(4).Select(b => b.activeSelf));
        Assert.All(Game.tutorialButtons.Take(4), b => Assert.False(Handler(b) || b.transform.GetChild(0).gameObject.activeSelf));
        Assert.False(Game.SkipTutorialButton.activeSelf);
    }

    [Fact]
    public void Mission1AfterItsTutorialHidesTheSecondTutorialsButtonsAndGivesTheStartApple()
    {
        Start("Mission 1", "Tutorial1 Yes");
        EngineHost.Run(1f);
        // Once Tutorial1 is done, exactly four buttons show and no skip button appears.
        Assert.Equal(4, Game.tutorialButtons.Count(b => b.activeSelf));
        Assert.False(Game.SkipTutorialButton.activeSelf);
        Assert.Equal("Apple 1", Items());
    }

    [Fact]
    public void Mission2TutorialHoldsTheKnifeAndShowsTheJumpOnlyUntilSkipped()
    {
        Start("Mission 2", "Tutorial1 Yes");
        EngineHost.Run(1f);
        Assert.True(Game.SkipTutorialButton.activeSelf && Game.JumpArrowTutorial.activeSelf);
        Assert.True(Get<WeaponBehavior>("Weapons/Knife").haveWeapon);
        Assert.Equal(255f, Game.TaskDlg.GetComponent<Image>().color.a);
        Assert.Equal(255f, Game.InventoryPannel.GetComponent<Image>().color.a);
        // In mission 2's tutorial, only the jump button is shown from the second group.
        Assert.Equal(new[] { "Button-Jump" }, Game.tutorialButtons.Skip(4).Where(b => b.activeSelf).Select(b => b.name));
        Do("skiptutorial");
        Assert.Equal("Yes", PlayerPrefs.GetString("Tutorial2"));
        // After skipping, every button from index 4 on is shown with its handler disabled, and
        // Fire shows its icon without the highlight.
        Assert.All(Game.tutorialButtons.Skip(4), b => Assert.True(b.activeSelf && !Handler(b)));
        Assert.False(Shown("Button-Fire/Highlight"));
        Assert.True(Shown("Button-Fire/Icon"));
        Assert.False(Shown("Button-Jump/Highlight"));
        Assert.False(Game.SkipTutorialButton.activeSelf);
    }
}
