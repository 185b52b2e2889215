/*
 * Checks that tools are lost when their use counters reach a limit. On loss, the weapon's owned
 * flag is cleared, its Have preference becomes No, its Count preference and static counter go to
 * 0, and the current weapon resets to 0.
 */
using UnityEngine;
using Xunit;

public class ToolWearTests : GameTest
{
    [Fact]
    public void TheAxeWearsOutAfterFiveCuts()
    {
        // The axe limit is 5: a count of 4 keeps it, 5 removes it, and the saved AxeCount of 2 is
        // cleared too.
        Start("Mission 8", "Tutorial2 Yes", "AxeHave Yes", "AxeCount 2");
        // The current weapon is set first so the reset to 0 can be seen.
        Game.obj.currentWeapon = 1;
        Do("set TreeCut.countaxe 4");
        Assert.True(Get<WeaponBehavior>("Weapons/Axe").haveWeapon);
        Do("set TreeCut.countaxe 5");
        Assert.False(Get<WeaponBehavior>("Weapons/Axe").haveWeapon);
        Assert.Equal(("No", 0, 0, 0), (PlayerPrefs.GetString("AxeHave"), PlayerPrefs.GetInt("AxeCount"), TreeCut.countaxe, Game.obj.currentWeapon));
    }

    [Fact]
    public void PickAxeBowAndKnifeWearOutAtTheirOwnCounts()
    {
        Start("Mission 20", "Tutorial2 Yes", "PickAxeHave Yes", "BowHave Yes", "KnifeHave Yes");
        // Each counter is set one below its limit: pickaxe 5, bow 4, knife 3.
        Do("set StoneCut.pickaxecount 4", "set CharacterDamage.bowcountattack 3", "set CharacterDamage.knifecountattack 2");
        foreach (string tool in new[] { "PickAxe", "Bow", "Knife" }) Assert.True(Get<WeaponBehavior>("Weapons/" + tool).haveWeapon);
        foreach (var (line, tool) in new[] { ("set StoneCut.pickaxecount 5", "PickAxe"), ("set CharacterDamage.bowcountattack 4", "Bow"), ("set CharacterDamage.knifecountattack 3", "Knife") })
        {
            // Set again on each pass because the previous loss reset it to 0.
            Game.obj.currentWeapon = 2;
            Do(line);
            Assert.False(Get<WeaponBehavior>("Weapons/" + tool).haveWeapon);
            Assert.Equal(("No", 0, 0), (PlayerPrefs.GetString(tool + "Have"), PlayerPrefs.GetInt(tool + "Count"), Game.obj.currentWeapon));
        }
        Assert.Equal((0, 0, 0), (StoneCut.pickaxecount, CharacterDamage.bowcountattack, CharacterDamage.knifecountattack));
    }
}
