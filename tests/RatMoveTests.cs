/*
 * Checks RatMove on a player built as in Program's level, but with only the focus zone, the floor,
 * the two sounds and one numbered rope body. The constructor runs a frame so Start has run. Tests
 * then hold keys over frames or send contacts, and read the body's velocity, flipX, animator
 * parameters and the joint, rope and sound state. Speeds follow from a force times the 0.02 s
 * step, since the stub physics has no gravity or drag.
 */
using UnityEngine;
using Xunit;

public class RatMoveTests : Scene
{
    readonly GameObject player, zone, floor;
    readonly Rigidbody2D body;
    readonly Animator anim;
    readonly RatMove rat;

    public RatMoveTests()
    {
        (player, zone, floor) = (Make("Player", "Player"), Make("FocusZone", trigger: true), Make("Floor", "floor"));
        body = player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>();
        anim = player.AddComponent<Animator>();
        rat = player.AddComponent<RatMove>();
        rat.joint = player.AddComponent<Joint2D>();
        rat.FocusZone = zone;
        rat.cadena = new GameObject("cadena").AddComponent<AudioSource>();
        rat.OndasTelekinesis = new GameObject("OndasTelekinesis").AddComponent<AudioSource>();
        rat.cuerda2 = new GameObject("Rope2").AddComponent<Rigidbody2D>();
        Engine.Frame();
    }

    bool FlipX => player.GetComponent<SpriteRenderer>().flipX;

    [Fact]
    public void AxisPushesTheRatAndSetsFacing()
    {
        Engine.Frame(KeyCode.RightArrow);
        Assert.Equal(30 * 0.02f, body.velocity.x, 4);
        Assert.True(anim.GetBool("walk"));
        Assert.False(FlipX);
        Frames(2, KeyCode.LeftArrow);
        Assert.True(FlipX);
    }

    [Fact]
    public void SpeedIsCappedAtThreeAndStopsAtRest()
    {
        Frames(100, KeyCode.RightArrow);
        // The range allows up to one 0.6 push past the cap of 3.
        Assert.InRange(body.velocity.x, 3f, 3.61f);
        Frames(100, KeyCode.LeftArrow);
        Assert.InRange(body.velocity.x, -3.61f, -3f);
        // One frame with no arrow key must stop the rat dead, while flipX keeps the last facing.
        Engine.Frame();
        Assert.Equal(0, body.velocity.x);
        Assert.False(anim.GetBool("walk"));
        Assert.True(FlipX);
    }

    [Fact]
    public void SpaceJumpsFromTheFloor()
    {
        Engine.Touch(player, floor);
        Assert.True(anim.GetBool("on_floor_jump"));
        // The press must still count when the frame that sees it runs no physics step; the jump
        // lands in the next frame as 300 × 0.02 = 6.
        Engine.Frame(0, KeyCode.Space); // a short frame, with no physics step
        Engine.Frame();
        Assert.Equal(300 * 0.02f, body.velocity.y, 4);
        Assert.True(anim.GetBool("jump"));
    }

    [Fact]
    public void NoJumpAfterLeavingTheFloorUntilLanding()
    {
        Engine.Leave(player, floor);
        Engine.Frame(KeyCode.Space);
        Engine.Frame();
        Assert.Equal(0, body.velocity.y);
        Assert.False(anim.GetBool("on_floor_jump"));
        Engine.Touch(player, floor);
        Engine.Frame(KeyCode.Space);
        Engine.Frame();
        Assert.Equal(6, body.velocity.y, 4);
    }

    [Fact]
    public void RopeContactAttaches()
    {
        // The rope carries no script, so every effect checked here comes from RatMove.
        Engine.Touch(player, Make("Rope", "rope"));
        Assert.True(rat.joint.enabled);
        Assert.True(rat.atached && anim.GetBool("atached") && rat.cadena.isPlaying);
        Assert.Equal(7, rat.maxSpeed);
    }

    [Fact]
    public void NumberedRopeSwitchesTheBodyPlainRopeKeepsItSpaceAndFloorLetGo()
    {
        // A numbered rope selects its body, rope2 giving cuerda2; a plain rope leaves the
        // connected body as it was.
        Engine.Touch(player, Make("Rope2", "rope2"));
        Assert.Same(rat.cuerda2, rat.joint.connectedBody);
        Engine.Touch(player, Make("Rope", "rope"));
        Assert.Same(rat.cuerda2, rat.joint.connectedBody);
        Engine.Frame(KeyCode.Space);
        Assert.False(rat.joint.enabled || rat.atached || anim.GetBool("atached") || rat.cadena.isPlaying);
        Assert.Equal(3, rat.maxSpeed);
        Engine.Touch(player, Make("Rope", "rope"));
        // Touching the floor while hanging also lets go, and the speed cap returns from 7 to 3.
        Engine.Touch(player, floor);
        Assert.False(rat.joint.enabled || rat.atached || anim.GetBool("atached"));
        Assert.Equal(3, rat.maxSpeed);
    }

    [Fact]
    public void Rope7LoadsCredits()
    {
        Engine.Touch(player, Make("Rope7", "rope7", trigger: true));
        Assert.Equal("Credits", Engine.scene);
    }

    [Fact]
    public void HoldingQFocusesAndReleaseEndsIt()
    {
        Frames(15, KeyCode.Q);
        Assert.True(zone.activeSelf && anim.GetBool("focus") && rat.OndasTelekinesis.isPlaying);
        Engine.Frame();
        Assert.False(anim.GetBool("focus") || rat.OndasTelekinesis.isPlaying);
        // The release frame plus 9 more make 10 frames, 0.2 s, after which the zone is off.
        Frames(9);
        Assert.False(zone.activeSelf);
        Engine.Frame(KeyCode.RightArrow);
        Assert.True(body.velocity.x > 0);
    }

    [Fact]
    public void JumpingIsBlockedWhileFocusingAndTheZoneStaysFor02Seconds()
    {
        Frames(15, KeyCode.Q);
        Frames(1, KeyCode.Q, KeyCode.Space);
        Frames(1, KeyCode.Q, KeyCode.RightArrow);
        Assert.Equal((0f, 0f), (body.velocity.x, body.velocity.y));
        Assert.False(anim.GetBool("jump"));
        // The first of these frames releases Q; the zone outlasts 9 of them and goes off on the
        // 10th.
        Frames(9);
        Assert.True(zone.activeSelf);
        Engine.Frame();
        Assert.False(zone.activeSelf);
    }
}
