/*
 * Drives the crafting dialog through typed commands and checks what each recipe takes, what it
 * grants and which notification child it shows. Message(child) reads one child of the notification
 * dialog. In the traced cases child 3 follows a success, child 0 follows short materials, child 1
 * a tool already held, child 2 a structure already built, and children 6 and 7 refusals tied to
 * the mission. Waits of about two seconds let each notification close before the next craft.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CraftingTests : GameTest
{
    const string Recipes = "CraftDlg/Recipes/";

    /// <summary>
    /// Opens the panel, selects the recipe with its object under CraftDlg/Recipes given after the
    /// @, then crafts it.
    /// </summary>
    static void Craft(string recipe) => Do("CraftPanelActive", "CraftItemDesicion " + recipe + " @" + Recipes + recipe, "CraftingItems");
    static bool Message(int child) => Game.ItemCraftNotificationdlg.activeSelf && Game.ItemCraftNotificationdlg.transform.GetChild(child).gameObject.activeSelf;

    [Fact]
    public void CraftingAnAxeTakesItsMaterialsAndHoldsTheAxe()
    {
        Start("Mission 5", "Tutorial2 Yes");
        Do("additeminventory 45 7", "additeminventory 43 3", "additeminventory 38 2", "CraftPanelActive", "CraftItemDesicion Axe @" + Recipes + "Axe");
        Assert.True(Shown(Recipes + "Axe/Highlight"));
        Assert.True(Shown(Recipes + "Details/Axe"));
        // Each label shows how many of one material the player holds: 7 wood, 3 of id 43 and 2
        // fiber. The fourth label stays empty.
        Assert.Equal(new[] { "7", "3", "2", "" }, System.Array.ConvertAll(Game.ItemAvail, t => t.text));
        Do("CraftingItems");
        // Trace: 7 wood less 5 leaves Wood 2, and ids 43 and 38 are used up entirely.
        Assert.Equal("Wood 2", Items());
        Assert.True(Get<WeaponBehavior>("Weapons/Axe").haveWeapon);
        Assert.Equal("Yes", PlayerPrefs.GetString("AxeHave"));
        Assert.Equal(1f, Get<Image>("Button-Fire/Axe/Durability").fillAmount);
        // The craft button's fill restarts below half and is back to full after half a second. The
        // success message (child 3) shows then and is gone two seconds later.
        Assert.True(Get<Image>(Recipes + "CraftItemButton").fillAmount < 0.5f);
        EngineHost.Run(0.5f);
        Assert.Equal(1f, Get<Image>(Recipes + "CraftItemButton").fillAmount);
        Assert.True(Message(3));
        EngineHost.Run(2f);
        Assert.False(Game.ItemCraftNotificationdlg.activeSelf);
    }

    [Fact]
    public void ToolRefusalsShowTheirMessageAndTakeNothing()
    {
        Start("Mission 12", "Tutorial2 Yes", "KnifeHave Yes");
        Do("additeminventory 45 2", "additeminventory 40 2", "additeminventory 38 2");
        Craft("Knife");
        Assert.True(Message(7));
        Assert.Equal("先提升等级再制作手工艺！", Game.NotifcationText.text);
        EngineHost.Run(2f);
        Assert.False(Game.ItemCraftNotificationdlg.activeSelf);
        // The pref line moves the mission on without restarting the scene. With KnifeHave set, the
        // knife now fails on child 1 instead.
        Do("pref Mission 13", "CraftingItems");
        Assert.True(Message(1));
        EngineHost.Run(2f);
        Craft("Bow");
        Assert.True(Message(7));
        EngineHost.Run(2f);
        // At Mission 17 the bow gets past the mission check, but 2 of each material falls short,
        // so child 0 shows and nothing is removed.
        Do("pref Mission 17", "CraftingItems");
        Assert.True(Message(0));
        Assert.Equal("Wood 2, Metal 2, Fiber 2", Items());
        Assert.False(Get<WeaponBehavior>("Weapons/Bow").haveWeapon);
    }

    [Fact]
    public void MaterialsAreAddedAndTheFifthRopeFinishesMission9()
    {
        Start("Mission 9", "Tutorial2 Yes");
        Do("additeminventory 42 4", "additeminventory 38 2");
        Craft("Axe");
        EngineHost.Run(2f);
        // With 2 fiber the rope fails on child 0. After 2 more fiber the craft leaves Rope 4 + 1 =
        // 5 and Fiber 4 - 3 = 1.
        Craft("Rope");
        Assert.True(Message(0));
        EngineHost.Run(2f);
        Assert.Equal((9, false), (PlayerPrefs.GetInt("Mission"), Game.TaskDoneDlg.activeSelf));
        Do("additeminventory 38 2", "CraftingItems");
        Assert.Equal("Rope 5, Fiber 1", Items());
        // The mission-complete dialog comes after a delay, not at once. The structure test below
        // narrows that delay to between 1.6 and 1.8 seconds.
        EngineHost.Run(1.7f);
        Assert.True(Game.TaskDoneDlg.activeSelf);
        Assert.Equal(10, PlayerPrefs.GetInt("Mission"));
        Craft("WoodBoard");
        Assert.True(Message(7));
        EngineHost.Run(2f);
        // At Mission 27 the board takes all 5 wood and adds WoodBoard 1.
        Do("pref Mission 27", "additeminventory 45 5", "CraftingItems");
        Assert.Equal("Rope 5, Fiber 1, WoodBoard 1", Items());
    }

    [Fact]
    public void AStructureIsBuiltOnceAndFinishesItsMission()
    {
        Start("Mission 11", "Tutorial2 Yes");
        Do("additeminventory 45 20", "additeminventory 42 10", "additeminventory 38 10");
        Craft("StorageBox");
        Assert.True(Game.StorageBox.activeSelf);
        Assert.Equal("Done", PlayerPrefs.GetString("Storagebox"));
        // Trace: 20 wood, 10 rope and 10 fiber lose 10, 5 and 5.
        Assert.Equal("Wood 10, Rope 5, Fiber 5", Items());
        EngineHost.Run(1.6f);
        Assert.False(Game.TaskDoneDlg.activeSelf);
        EngineHost.Run(0.2f);
        Assert.True(Game.TaskDoneDlg.activeSelf);
        Assert.Equal(12, PlayerPrefs.GetInt("Mission"));
        EngineHost.Run(1f);
        // A second build of the same structure shows child 2 and leaves the inventory unchanged.
        Do("CraftingItems");
        Assert.True(Message(2));
        Assert.Equal("Wood 10, Rope 5, Fiber 5", Items());
    }

    [Fact]
    public void ClothesNeedMission22AndAreSavedForEachCharacterInTurn()
    {
        Start("Mission 21", "Tutorial2 Yes");
        Do("additeminventory 39 20", "additeminventory 38 40", "additeminventory 44 40");
        Craft("Clothes");
        Assert.True(Message(6));
        EngineHost.Run(2f);
        Do("pref Mission 22", "CraftingItems");
        // The Mission 22 craft saves Clothes1 only, and the Mission 23 craft saves Clothes. Each
        // takes half of the 20, 40 and 40 added, so the inventory ends empty.
        Assert.Equal("Done", PlayerPrefs.GetString("Clothes1"));
        Assert.False(PlayerPrefs.HasKey("Clothes"));
        EngineHost.Run(2f);
        Do("pref Mission 23", "CraftingItems");
        Assert.Equal("Done", PlayerPrefs.GetString("Clothes"));
        Assert.Equal("", Items());
        EngineHost.Run(2f);
        Assert.Equal(24, PlayerPrefs.GetInt("Mission"));
    }

    [Fact]
    public void TheFifthClothFinishesMission21()
    {
        Start("Mission 21", "Tutorial2 Yes");
        Do("additeminventory 44 4", "additeminventory 39 2", "additeminventory 38 2");
        Craft("ThickClothes");
        EngineHost.Run(2f);
        Assert.Equal((21, false), (PlayerPrefs.GetInt("Mission"), Game.TaskDoneDlg.activeSelf));
        // One more of id 39 lets the second craft run and brings Thickclothes to 5, which finishes
        // Mission 21 after the delay.
        Do("additeminventory 39 1", "CraftingItems");
        Assert.Equal("Thickclothes 5", Items());
        EngineHost.Run(1.7f);
        Assert.True(Game.TaskDoneDlg.activeSelf);
        Assert.Equal(22, PlayerPrefs.GetInt("Mission"));
    }
}
