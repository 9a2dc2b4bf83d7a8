/*
 * Each test plays scene 1 through the Play helper's console commands and then reads the inventory,
 * the GUI lines or the enemy's fields. The tests cover crafting and its costs, shooting marks, the
 * enemy's hearing ranges, chase, marker, patrol and idle states, and ItemGen's result for id 7.
 * Every test loads its own scene, but all of them share the engine's static state.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on, played as in JobTests.
/// </summary>
public class RuleTests
{
    // With one material short, a page offers no Create; nor Use without its item (fire) or without a
    // target gap (bridge, one in hand); clicking where they would be spends nothing.
    [Theory]
    [InlineData(530, "give 0 2", "give 2 2", "give 4 1")]
    [InlineData(630, "give 1 4", "give 2 5", "give 3 1")]
    [InlineData(730, "give 0 3", "give 1 2", "give 2 0")]
    public void PageShortOfItsRecipeOffersNothing(int pageY, string give1, string give2, string give3)
    {
        // Key C opens the panel and the click at x 80 picks the page at pageY, so each data row
        // opens a different page.
        Play.Scene(1, give1, give2, give3, "give 6 1", "key C", "frames 1", $"click 80 {pageY}", "frames 1");
        // Snapshot the whole inventory first, so the final check catches a cost taken from any
        // slot.
        int[] before = Play.Amounts;
        // These two clicks land where Create and Use would be drawn on the page.
        Play.Type("click 440 620", "frames 1", "click 440 550", "frames 1");
        Assert.DoesNotContain(GUI.lines, line => line.EndsWith(" Create") || line.EndsWith(" Use"));
        Assert.Equal(before, Play.Amounts);
    }

    [Fact]
    public void SecondSlingshotCannotBeMade()
    {
        Play.Scene(1, "give 0 6", "give 1 4", "give 2 2", "key C", "frames 1", "click 80 730", "frames 1",
            "click 440 620", "frames 1", "click 440 620", "frames 1");
        // Six, four and two become three, two and one, and slot 7 holds one: the recipe cost
        // three, two and one, and only the first of the two clicks was charged.
        Assert.Equal(new[] { 3, 2, 1, 0, 0, 0, 0, 1 }, Play.Amounts);
    }

    [Theory]
    [InlineData("give 0 0", 0)]
    [InlineData("key C", 1)]
    public void NoShotWithoutAStickOrWhileThePanelIsOpen(string command, int sticks)
    {
        // With "give 0 0" there is no stick; with "key C" there is one stick but the panel is
        // open.
        Play.Scene(1, "give 7 1", "give 0 1", command, "frames 1", "click 1500 450", "frames 1");
        Assert.Null(GameObject.FindGameObjectWithTag("Mark"));
        // When no shot is fired, the stick count stays as given.
        Assert.Equal(sticks, Play.Inventory.inv[0].Amount);
    }

    [Fact]
    public void SecondShotReplacesTheFirstMark()
    {
        Play.Scene(1, "give 7 1", "give 0 2", "click 1500 450", "frames 1", "click 100 450", "frames 1");
        // Assert.Single fails if the first mark was left behind.
        GameObject mark = Assert.Single(Engine.Objects, o => o.tag == "Mark");
        // The mark at x -7.78 comes from the second click, at screen x 100.
        Assert.Equal(-7.78, mark.transform.position.x, 2);
    }

    // The player walks toward the enemy at a pace of each loudness until it is heard.
    [Theory]
    [InlineData(6, 8)]
    [InlineData(3, 5)]
    [InlineData(1, 3)]
    public void EnemyHearsEachLoudnessWithinItsRange(int speed, float range)
    {
        Play.Scene(1);
        MoveTo enemy = Play.Enemy;
        float before = enemy.distancePlayer;
        // The loop ends once the enemy holds a marker, meaning it heard the player, or after 1800
        // frames.
        for (int i = 0; i < 1800 && enemy.myMarker == null; i++)
        {
            // The distance from the frame before the one that heard, checked by the last
            // assertion.
            before = enemy.distancePlayer;
            Vector3 way = enemy.transform.position - GameObject.Find("Player").transform.position;
            // Normalise the direction, then scale it so the walking pace equals the loudness under
            // test.
            way = way / way.magnitude * speed;
            Play.Type(FormattableString.Invariant($"walk {way.x} {way.z}"), "frames 1");
        }
        Assert.InRange(enemy.distancePlayer, range - 0.2f, range);
        Assert.True(before > range, "heard from outside its range");
    }

    [Fact]
    public void SilentPlayerWithinTwoIsChasedEvenBesideAMark()
    {
        Play.Scene(1, "give 7 1", "give 0 1", "walk 6 0");
        MoveTo enemy = Play.Enemy;
        // Walk until the enemy is within two units, for at most 300 frames.
        for (int i = 0; i < 300 && enemy.distancePlayer > 2; i++)
            Play.Type("frames 1");
        Play.Type("walk 0 0", "frames 2");
        Assert.Equal("Chase", enemy.StateName);
        Assert.True(enemy.myMarker == null, "the marker stays");

        // A shot fired while the enemy is chasing does not pull it away from the chase.
        Play.Type("click 1500 450", "frames 2");
        Assert.Equal("Chase", enemy.StateName);
    }

    [Fact]
    public void EnemyAtItsMarkerSpawnsTheTriggerAndIdles()
    {
        Play.Scene(1, "walk 6 0");
        MoveTo enemy = Play.Enemy;
        for (int i = 0; i < 120 && enemy.myMarker == null; i++)
            Play.Type("frames 1");
        float markerX = enemy.myMarker.transform.position.x;

        // Walks away at a pace that the enemy does not hear from there.
        Play.Type("walk -3 0");
        // The spawned trigger is found by the name of its clone.
        for (int i = 0; i < 300 && GameObject.Find("Trigger_Small_Enemy(Clone)") == null; i++)
            Play.Type("frames 1");
        Assert.InRange(GameObject.Find("Trigger_Small_Enemy(Clone)").transform.position.x, markerX - 0.1f, markerX + 0.1f);
        Assert.True(enemy.myMarker == null, "the marker stays");
        // One frame after the trigger spawns, the enemy is Idle.
        Play.Type("frames 1");
        Assert.Equal("Idle", enemy.StateName);
    }

    [Fact]
    public void PatrolGoesFromTheLastWaypointBackToTheFirst()
    {
        Play.Scene(1);
        MoveTo enemy = Play.Enemy;
        bool wrapped = false;
        for (int i = 0; i < 6000 && !wrapped; i++)
        {
            int before = enemy.curWaypoint;
            Play.Type("frames 1");
            // A wrap is a change of index from 2 straight to 0 within a single frame.
            wrapped = before == 2 && enemy.curWaypoint == 0;
        }
        Assert.True(wrapped, "no wrap to the first waypoint");
        Assert.InRange(enemy.transform.position.x, 14.9f, 15);
    }

    [Theory]
    [InlineData(1500, "Mark")] // 4.2 units from the enemy
    [InlineData(100, "Idle")] // 19.8 units from it
    public void MarkWithin15UnitsDrawsTheEnemy(int clickX, string state)
    {
        Play.Scene(1, "give 7 1", "give 0 1", $"click {clickX} 450", "frames 30");
        Assert.Equal(state, Play.Enemy.StateName);
        // Only a drawn enemy moves below x 12 in 30 frames.
        Assert.Equal(state == "Mark", Play.Enemy.transform.position.x < 12);
    }

    [Fact]
    public void UnknownItemIdGivesARock()
    {
        Item item = ItemGen.CreateItem(7);
        Assert.Equal(new object[] { "Rocks", 2, 1, "Rock", "Rock" }, new object[] { item.Name, item.ID, item.Amount, item.Icon.name, item.MeshName });
    }
}
