/*
 * Each test starts a scene with Play.Scene and a list of host commands, may go on with Play.Type,
 * and then checks scene objects, inventory amounts, the time scale or the GUI lines of the last
 * frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing the game does for its player. Screen points are on the 1600 x 900
/// screen, where a grid cell of the menu and the panel is 100 x 100 pixels.
/// </summary>
public class JobTests
{
    [Fact]
    public void MenuStartsTheGameOrQuits()
    {
        Play.Scene(0, "click 300 750", "frames 1");
        Assert.NotNull(GameObject.Find("Player"));

        // The menu scene has no Player, so the Player's absence shows that the quit click did not
        // start the game.
        Play.Scene(0, "click 1300 750", "frames 1");
        Assert.True(Engine.Quitting);
        Assert.Null(GameObject.Find("Player"));
    }

    [Fact]
    public void PanelPausesTheGameAndClosesOnItsDefaultPage()
    {
        Play.Scene(1, "walk 3 0", "frames 20", "walk 0 0", "key C", "frames 1");
        Inventory inventory = Play.Inventory;
        MouseClick mouseClick = GameObject.Find("Camera").GetComponent<MouseClick>();
        Assert.True(inventory.showInv);
        Assert.Equal(0, Time.timeScale);
        Assert.False(mouseClick.enabled);
        // Walking at 3 units a second for 20 frames of 1/60 s puts the Player at x = 1, and the
        // panel records that position when it opens.
        Assert.Equal(1, inventory.playerPos.x, 3);
        Assert.Equal(0.01f, inventory.playerPos.y);

        // The fire page opens in the frame of its click.
        Play.Type("click 80 530", "frames 1");
        Assert.Contains("Texture (392, 675, 75 x 75) Grass", GUI.lines);

        Play.Type("key C", "frames 1");
        Assert.False(inventory.showInv || inventory.fire);
        Assert.Equal(1, Time.timeScale);
        Assert.True(mouseClick.enabled);
    }

    [Fact]
    public void HotbarShowsTheMaterialsAndTheirAmounts()
    {
        Play.Scene(1, "give 2 4", "frames 1");
        string[] icons = { "Stick", "Vine", "Rock", "Log", "Grass" };
        for (int i = 0; i < icons.Length; i++)
        {
            // Slot i sits at x = 50 + 100i, so Rock, in slot 2, has its box at x 250 showing the 4
            // given.
            Assert.Contains($"Texture ({50 + 100 * i}, 800, 75 x 75) {icons[i]}", GUI.lines);
            Assert.Contains($"Box ({50 + 100 * i}, 800, 75 x 75) {(i == 2 ? 4 : 0)}", GUI.lines);
        }
    }

    [Fact]
    public void FireIsCraftedAndPlacedWhereThePanelOpened()
    {
        Play.Scene(1, "give 0 3", "give 2 2", "give 4 1", "walk 3 0", "frames 20", "walk 0 0",
            "key C", "frames 1", "click 80 530", "frames 1", "click 440 620", "frames 1");
        // The three sticks, two rocks and one grass given are all used up for one fire in slot 5.
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 1, 0, 0 }, Play.Amounts);

        Play.Type("click 440 550", "frames 1");
        Assert.Equal(0, Play.Inventory.inv[5].Amount);
        Vector3 fire = GameObject.Find("Fire(Clone)").transform.position;
        Assert.Equal(1, fire.x, 3);
        Assert.Equal(0.01f, fire.y);
    }

    [Fact]
    public void BridgeIsCraftedAndBuildsTheGapBesideThePlayer()
    {
        Play.Scene(1, "give 1 4", "give 2 5", "give 3 2", "walk 0 -3", "frames 60", "walk 0 0",
            "key C", "frames 1", "click 80 630", "frames 1", "click 440 620", "frames 1");
        // Walking at 3 units a second for 60 frames ends at z = -3, one unit from the gap at z =
        // -4 and so within its 2-unit reach.
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 1, 0 }, Play.Amounts);
        Assert.Equal("Gap", Play.Inventory.targetBridge.name);

        // Two frames are needed: the click reaches the buttons in OnGUI, while Bridge builds its
        // mesh in Update, which the next frame runs before OnGUI.
        Play.Type("click 440 550", "frames 2");
        Assert.Equal(0, Play.Inventory.inv[6].Amount);
        Assert.True(GameObject.Find("Gap").GetComponent<Bridge>().bridge);
        Assert.Equal(-4, GameObject.Find("Bridge(Clone)").transform.position.z);
    }

    [Fact]
    public void SlingshotIsCraftedAndShootsAStickAsAMark()
    {
        Play.Scene(1, "give 0 4", "give 1 2", "give 2 1", "key C", "frames 1", "click 80 730", "frames 1",
            "click 440 620", "frames 2");
        // Three of the four sticks go into the slingshot, and the stick left over is what the
        // later shot uses.
        Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0, 1 }, Play.Amounts);
        Assert.Contains("Box (50, 400, 475 x 75) Left Click to Use in Game", GUI.lines);

        Play.Type("key C", "frames 1", "click 1500 450", "frames 1");
        Assert.Equal(0, Play.Inventory.inv[0].Amount);
        // The click is 700 pixels right of centre, at 10/900 world units a pixel for a camera of
        // orthographic size 5 on a 900-pixel screen, so the ray lands at x = 7000/900 ≈ 7.78.
        Assert.Equal(7.78, GameObject.FindGameObjectWithTag("Mark").transform.position.x, 2);
    }

    [Fact]
    public void EnemyIdlesFacingThePlayerThenPatrols()
    {
        Play.Scene(1, "frames 170");
        MoveTo enemy = Play.Enemy;
        Assert.Equal("Idle", enemy.StateName);
        Assert.Equal(12, enemy.transform.position.x);
        Assert.True(enemy.transform.forward.x < -0.99f); // toward the player at the origin

        for (int i = 0; i < 1000 && enemy.StateName != "Patrol"; i++)
            Play.Type("frames 1");
        Assert.Equal("Patrol", enemy.StateName);
    }

    [Theory]
    [InlineData(0, "")]
    [InlineData(1, "Quiet")]
    [InlineData(3, "Medium")]
    [InlineData(6, "Loud")]
    public void PlayerNoiseFollowsItsSpeed(int speed, string loudness)
    {
        // The first frame runs MakePing's Start after the Player has already moved, so its Update
        // sees no movement. The second frame measures speed/60 over 1/60 s, which is the walking
        // speed itself.
        Play.Scene(1, $"walk 0 {-speed}", "frames 2");
        Assert.Equal(loudness, GameObject.Find("Player").GetComponentInChildren<MakePing>().Loudness);
    }

    [Fact]
    public void CatalogueGivesEachItemWithItsIcon()
    {
        Play.Scene(1);
        Inventory inventory = Play.Inventory;
        Assert.Equal(new[] { "Sticks", "Vines", "Rocks", "Logs", "Grass", "Fire", "Bridge", "Sling Shot" }, inventory.inv.Select(item => item.Name));
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 100, 101, 102 }, inventory.inv.Select(item => item.ID));
        Assert.Equal(new[] { "Stick", "Vine", "Rock", "Log", "Grass", "Fire", "Bridge", "Slingshot" }, inventory.inv.Select(item => item.Icon.name));
    }
}
