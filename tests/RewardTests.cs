/*
 * Checks that rewards from rewarded videos, in-app packs and the spin wheel reach the player.
 * Notice returns the notification text only while the dialog's eighth child is active, and null
 * otherwise, so a leftover text is not mistaken for a new notice. In test mode, videos grant
 * directly with a notice and no ad request; outside it, the tests walk through the network check,
 * the toggle and a destroyed ad handler.
 */
using UnityEngine;
using Xunit;

public class RewardTests : GameTest
{
    static string Notice => Game.ItemCraftNotificationdlg.transform.GetChild(7).gameObject.activeSelf ? Game.NotifcationText.text : null;

    [Fact]
    public void RewardedVideosGiveTheirRewardsInTestMode()
    {
        Start("Mission 6", "Tutorial2 Yes");
        // Starting values are set so that each reward's effect shows: thirst 50 must end at 30,
        // hunger 2 at 0 and health 95 at 100.
        Do("set Player.FPSPlayer.thirstPoints 50", "set Player.FPSPlayer.hungerPoints 2", "set Player.FPSPlayer.hitPoints 95");
        Do("WatchVideoAdded Thirst");
        Assert.Equal("未接入广告,直接发放奖励!", Notice);
        Do("WatchVideoAdded Hunger", "WatchVideoAdded Health", "WatchVideoAdded Rawhide");
        Assert.Equal((30f, 0f, 100f), (Player.thirstPoints, Player.hungerPoints, Player.hitPoints));
        Assert.Equal("Rawhide 1", Items());
        // No ad is requested in test mode.
        Assert.Equal(0, AdsHandler.Instance.adsAskedFor);
        EngineHost.Run(2f);
        Assert.False(Game.ItemCraftNotificationdlg.activeSelf);
    }

    [Fact]
    public void RewardedVideosOutsideTestModeNeedTheNetworkAndTheAdHandler()
    {
        Start("Mission 6", "Tutorial2 Yes");
        LoadPlayAreaADs.ADTestMode = false;
        Do("WatchVideoAdded Rawhide");
        Assert.Equal("当前网络不可用", Notice);
        // Network reachability alone still gives the same notice; the toggle is also needed before
        // an ad is requested.
        Do("set Application.internetReachability ReachableViaLocalAreaNetwork", "WatchVideoAdded Rawhide");
        Assert.Equal("当前网络不可用", Notice);
        Do("set LoadPlayAreaADs.toogle True", "WatchVideoAdded Rawhide");
        Assert.Equal(1, AdsHandler.Instance.adsAskedFor);
        Assert.Equal("Rawhide 1", Items());
        // Destroy takes effect at the end of the frame, so one frame is run before trying again.
        Object.Destroy(AdsHandler.Instance.gameObject);
        EngineHost.Frame();
        Do("WatchVideoAdded Rawhide");
        Assert.Equal("广告未准备好", Notice);
        // With the ad handler gone, the notice reports the ad is not ready and the count stays at
        // one.
        Assert.Equal("Rawhide 1", Items());
    }

    [Fact]
    public void InAppDialogOpensAndPurchasedPacksAreGranted()
    {
        Start("Mission 6", "Tutorial2 Yes");
        // Opening the in-app dialog from the inventory hides the inventory and crafting dialogs;
        // closing it also hides the inventory buttons.
        Do("ActiveInventoryDlg", "InAppHandler Open");
        Assert.True(Game.InappDialoug.activeSelf);
        Assert.False(Game.InventoryPannel.activeSelf || Game.CraftDlg.activeSelf);
        Do("InAppHandler Close");
        Assert.False(Game.InappDialoug.activeSelf || Shown("Canvas - Inventory(Clone)/Buttons"));
        foreach (string pack in new[] { "Apples", "Coconut1", "Coconut2", "Pack1", "Woods", "Stones", "Fibers", "Pack2", "Metals", "CookedMeats", "RawHides", "Pack3" })
        {
            Game.InappAdded(pack);
        }
        // Totals of all twelve packs added together.
        Assert.Equal("Apple 40, Coconut 100, CookedMeat 19, Wood 40, Stone 40, Fiber 50, Metal 40, Rawhide 20, Leather 5", Items());
    }

    [Fact]
    public void TheSpinWheelRewardIsAddedAtStartOnce()
    {
        // SpinValue n grants rewards[n - 1]; for example, SpinValue 3 grants Coconut 1.
        string[] rewards = { "Apple 1", "Meat 1", "Coconut 1", "Wood 1", "Stone 1", "Metal 1" };
        for (int spin = 1; spin <= 6; spin++)
        {
            EngineHost.ClearScene();
            PlayerPrefs.DeleteAll();
            Start("Mission 6", "Tutorial2 Yes", "SpinValue " + spin);
            Assert.Equal(rewards[spin - 1], Items());
            // The start consumes SpinValue and marks SpinTemp as Yes.
            Assert.Equal((false, "Yes"), (PlayerPrefs.HasKey("SpinValue"), PlayerPrefs.GetString("SpinTemp")));
        }
        EngineHost.ClearScene();
        // After the loop's last start removed SpinValue, a plain start adds nothing.
        Start();
        Assert.Equal("", Items());
    }
}
