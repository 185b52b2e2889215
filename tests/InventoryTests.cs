/*
 * Exercises the inventory panel: adding items by id, stacking up to each item's limit and refusing
 * new items once all twenty slots are taken. It also covers consuming food against the player's
 * hunger, thirst and health, and deleting a stack. The panel's contents reach the DataInventory
 * pref and the InventoryStorage asset only after a one-second wait.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InventoryTests : GameTest
{
    const string Panel = "Canvas - Inventory(Clone)/Inventory/";

    [Fact]
    public void OpenEatAnAppleAndTheInventoryIsSavedAndReadBack()
    {
        Start("Mission 6", "Tutorial2 Yes");
        Do("ActiveInventoryDlg");
        Assert.True(Game.InventoryPannel.activeSelf);
        Assert.True(Shown("Canvas - Inventory(Clone)/Buttons"));
        Assert.Equal("2", Game.CharacterImage.sprite.name);
        // The second apple add stacks onto the first, giving Apple 5 beside Coconut 1.
        Do("additeminventory 36 3", "additeminventory 37 1", "additeminventory 36 2", "set Player.FPSPlayer.hungerPoints 50");
        Assert.Equal("Apple 5, Coconut 1", Items());
        // Pressing the item sets DragItem.temp, which the consume command then acts on. One apple
        // lowers hunger from 50 to 45.
        Do("press Slot0/Apple", "HandleConsumeItems Consume");
        Assert.Equal("Apple 4, Coconut 1", Items());
        Assert.Equal(45f, Player.hungerPoints);
        Assert.True(Shown(Panel + "Consume") && Shown(Panel + "Delete"));
        // Saving is delayed: nothing is written until a second of play time has passed.
        Assert.False(PlayerPrefs.HasKey("DataInventory"));
        EngineHost.Run(1f);
        Assert.Contains("\"itemName\":\"Apple\",\"itemID\":36", PlayerPrefs.GetString("DataInventory"));
        Assert.Equal(new[] { "Apple", "Coconut" }, Resources.Load<ItemDataBaseList>("InventoryStorage").itemList.Select(i => i.itemName));
        EngineHost.Log.Clear();
        Do("ReturnInventoryData");
        Assert.Contains("Got: 椰子！喝椰子来解渴。", EngineHost.Log);
    }

    [Fact]
    public void ItemsStackWhileTheirStackHasRoomAndAFullInventoryRefuses()
    {
        Start("Mission 6", "Tutorial2 Yes");
        // 60 and 40 stack into Wood 100. The last 1 would exceed the stack limit, so it starts a
        // second stack.
        Do("additeminventory 45 60", "additeminventory 45 40", "additeminventory 45 1");
        Assert.Equal("Wood 100, Wood 1", Items());
        // Eighteen full stone stacks fill the remaining slots: 2 + 18 = 20, the 4 by 5 grid.
        for (int i = 0; i < 18; i++) Do("additeminventory 43 100");
        Assert.Equal(20, Game.InventoryPannel.GetComponent<Inventory>().ItemsInInventory.Count);
        // 99 still fits on Wood 1 and makes it 100, so no notification shows. The fiber then finds
        // neither a stack nor a free slot.
        Do("additeminventory 45 99");
        Assert.StartsWith("Wood 100, Wood 100, Stone 100", Items());
        Assert.False(Game.ItemCraftNotificationdlg.activeSelf);
        Do("additeminventory 38 1");
        Assert.True(Game.ItemCraftNotificationdlg.transform.GetChild(7).gameObject.activeSelf);
        Assert.Equal("库存满...!", Game.NotifcationText.text);
        Assert.DoesNotContain("Fiber", Items());
    }

    [Fact]
    public void EachFoodChangesHungerThirstAndHealthByItsRule()
    {
        Start("Mission 6", "Tutorial2 Yes");
        Do("additeminventory 36 2", "additeminventory 37 2", "additeminventory 49 2");
        // At the starting hunger of 0 the apple is refused and the count stays 2. At hunger 2 it
        // clamps hunger to 0, heals 60 to 65 and is used.
        Do("press Slot0/Apple", "HandleConsumeItems Consume");
        Assert.Equal("Apple 2, Coconut 2, CookedMeat 2", Items());
        Do("set Player.FPSPlayer.hungerPoints 2", "set Player.FPSPlayer.hitPoints 60", "HandleConsumeItems Consume");
        Assert.Equal((0f, 65f), (Player.hungerPoints, Player.hitPoints));
        Assert.StartsWith("Apple 1,", Items());
        Do("set Player.FPSPlayer.thirstPoints 30", "press Slot1/Coconut", "HandleConsumeItems Consume");
        Assert.Equal(25f, Player.thirstPoints);
        // Cooked meat cuts hunger from 80 to 30, clamps thirst at 0 and clamps health at 100.
        Do("set Player.FPSPlayer.hungerPoints 80", "set Player.FPSPlayer.thirstPoints 10", "press Slot2/CookedMeat", "HandleConsumeItems Consume");
        Assert.Equal((30f, 0f, 100f), (Player.hungerPoints, Player.thirstPoints, Player.hitPoints));
        Assert.Equal("Apple 1, Coconut 1, CookedMeat 1", Items());
    }

    [Fact]
    public void DeleteRemovesTheWholeStackAndHidesItsButtons()
    {
        Start("Mission 6", "Tutorial2 Yes");
        // Delete drops all 7 wood, not one, and the saved inventory is then an empty Items list.
        Do("additeminventory 45 7", "ActiveInventoryDlg", "press Slot0/Wood", "HandleConsumeItems Delete");
        Assert.Equal("", Items());
        Assert.False(Shown(Panel + "Consume") || Shown(Panel + "Delete"));
        EngineHost.Run(1f);
        Assert.Equal("{\"Items\":[]}", PlayerPrefs.GetString("DataInventory"));
    }
}
