/*
 * Checks the level's hazards around a Player that has a Rigidbody2D and a solid collider: the
 * water's DeathZone, the Dead spikes, the MoveLevel1_1 exit and the Win goal. Most tests add the
 * script, run a frame so its Start has run, send a contact with Engine.Touch, then read the scene
 * name, body type, positions, sounds or console output. Delays are counted in frames of 0.02 s.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
    readonly GameObject player;

    public LevelTests()
    {
        player = Make("Player", "Player");
        player.AddComponent<Rigidbody2D>();
    }

    DeathZone Water()
    {
        var water = Make("Water", trigger: true).AddComponent<DeathZone>();
        water.GameOverScreen = new GameObject("GameOverScreen");
        water.player = player;
        water.tornillo = new GameObject("Tornillo");
        // The screw starts hidden and yellow so the respawn can be seen to show it again in white.
        water.tornillo.AddComponent<SpriteRenderer>().color = new Color(0.79f, 0.81f, 0.34f, 1f);
        water.tornillo.SetActive(false);
        water.cajita = new GameObject("Box");
        water.splash = new GameObject("splash").AddComponent<AudioSource>();
        Engine.Frame();
        return water;
    }

    [Fact]
    public void ThePlayerFallingInTheWaterRespawns2SecondsLater()
    {
        var water = Water();
        Assert.False(water.GameOverScreen.activeSelf);
        Engine.Touch(water.gameObject, player);
        Assert.True(water.splash.isPlaying);
        // 99 frames are 1.98 s, short of the 2 s delay; the next frame reaches it.
        Frames(99);
        Assert.False(water.tornillo.activeSelf);
        Engine.Frame();
        Assert.Equal((-8.39f, -0.474f, 0f), (player.transform.position.x, player.transform.position.y, player.transform.position.z));
        Assert.Equal((7.602f, -0.72f), (water.cajita.transform.position.x, water.cajita.transform.position.y));
        Assert.True(water.tornillo.activeSelf);
        Assert.Equal(new Color(1f, 1f, 1f, 1f), water.tornillo.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void ANonPlayerEnteringDoesNothing()
    {
        var water = Water();
        var spikes = Make("Spikes").AddComponent<Dead>().gameObject;
        var box = Make("Box", "Box");
        Engine.Touch(water.gameObject, box);
        Engine.Touch(spikes, box);
        // 100 frames pass the 2 s the water waits after a player falls in, yet a box must set off
        // nothing.
        Frames(100);
        Assert.False(water.splash.isPlaying || water.tornillo.activeSelf);
        Assert.Equal("Test", Engine.scene);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TouchingTheHazardReloadsLevel1_1(bool trigger)
    {
        // Runs with both a solid and a trigger collider: Engine.Contact sends OnCollisionEnter2D
        // or OnTriggerEnter2D, and both must reload Level1_1.
        var spikes = Make("Spikes", trigger: trigger);
        spikes.AddComponent<Dead>();
        Engine.Frame();
        Engine.Touch(spikes, player);
        Assert.Equal("Level1_1", Engine.scene);
    }

    [Fact]
    public void TheExitLoadsLevel1_1()
    {
        var exit = Make("Exit", trigger: true).AddComponent<MoveLevel1_1>();
        exit.player = player;
        Engine.Frame();
        Engine.Touch(exit.gameObject, player);
        Assert.Equal(RigidbodyType2D.Kinematic, player.GetComponent<Rigidbody2D>().bodyType);
        Assert.Equal("Level1_1", Engine.scene);
    }

    [Fact]
    public void TheGoalLoadsTheComic3SecondsLaterNotBefore()
    {
        var anim = player.AddComponent<Animator>();
        var goal = Make("Goal", trigger: true).AddComponent<Win>();
        goal.player = player;
        Engine.Frame();
        Engine.Touch(goal.gameObject, player);
        Assert.True(anim.GetBool("victory"));
        Assert.Equal(RigidbodyType2D.Kinematic, player.GetComponent<Rigidbody2D>().bodyType);
        // 149 frames are 2.98 s, so the scene is still Test; the 150th frame reaches 3 s, prints
        // Victoria and loads Comic.
        Frames(149);
        Assert.Equal("Test", Engine.scene);
        Assert.Equal("Victoria", Output(() => Engine.Frame()).Trim());
        Assert.Equal("Comic", Engine.scene);
    }
}
