/*
 * Checks automatic wood collection. The command fills distance_list with the three woods nearest
 * the player and leaves the rest in WoodList. It also raises the move, pickup and daily-reward
 * flags. The second test places the woods at known distances to check the order of the picks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CollectionTests : GameTest
{
    [Fact]
    public void AutomaticCollectionGoesToTheThreeNearestWoods()
    {
        Start("Mission 6", "Tutorial2 Yes");
        Do("autocollection");
        Assert.Equal(new[] { "Wood1", "Wood4", "Wood0" }, Game.distance_list.Select(t => t.name));
        Assert.Equal(new[] { "Wood2", "Wood3" }, Game.WoodList.Select(w => w.name));
        Assert.True(GameController.automoveflag);
        Do("PickupItemOnGround");
        Assert.True(GameController.pickupitemflag && GameController.dailyrewardflg);
    }

    [Fact]
    public void EachPickIsTheNearestOfTheWoodsLeft()
    {
        Start("Mission 6", "Tutorial2 Yes");
        Game.PlayerObj.transform.position = new Vector3(0, 0, 0);
        // WoodList[i] is placed at x = distances[i], so the picks nearest first are Wood1 (1),
        // Wood2 (3) and Wood0 (5). Wood4 (7) and Wood3 (9) are left out.
        float[] distances = { 5, 1, 3, 9, 7 };
        for (int i = 0; i < 5; i++) Game.WoodList[i].transform.position = new Vector3(distances[i], 0, 0);
        Do("autocollection");
        Assert.Equal(new[] { 1f, 3f, 5f }, Game.distance_list.Select(t => t.position.x));

        // The list is cleared so that the direct FindDistance call is checked against its own
        // three picks only.
        Game.distance_list.Clear();
        var woods = new[] { 5f, 1f, 3f }.Select(x => { var g = new GameObject("Wood"); g.transform.position = new Vector3(x, 0, 0); return g; }).ToList();
        Game.FindDistance(woods, 3);
        Assert.Equal(new[] { 1f, 3f, 5f }, Game.distance_list.Select(t => t.position.x));
    }
}
