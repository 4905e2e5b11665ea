/*
 * Checks the telekinesis focus: a trigger zone with a FocusZone script and two targets, Box and
 * Tornillo, each with a body, sprite and MoveFZObject. The constructor runs one frame so every
 * Start has run, then has both targets enter the zone. Each test holds keys frame by frame and
 * reads the zone's TriggerList and the targets' tints, expecting yellow on the selected target and
 * white elsewhere. The tests expect Q to stay held, since a frame without it ends the focus and
 * clears the list.
 */
using UnityEngine;
using Xunit;

public class FocusTests : Scene
{
    static readonly Color Yellow = new Color(0.79f, 0.81f, 0.34f, 1f), White = new Color(1f, 1f, 1f, 1f);
    readonly GameObject zone, box, screw;
    readonly FocusZone focus;

    public FocusTests()
    {
        zone = Make("FocusZone", trigger: true);
        focus = zone.AddComponent<FocusZone>();
        box = Target("Box");
        screw = Target("Tornillo");
        Engine.Frame();
        Engine.Touch(zone, box);
        Engine.Touch(zone, screw);
    }

    static GameObject Target(string tag)
    {
        var obj = Make(tag, tag);
        obj.AddComponent<Rigidbody2D>();
        obj.AddComponent<SpriteRenderer>();
        obj.AddComponent<MoveFZObject>();
        return obj;
    }

    Color Tint(GameObject obj) => obj.GetComponent<SpriteRenderer>().color;

    [Fact]
    public void EnteringObjectsAreListedOnceAndTabSelectsTheNext()
    {
        Engine.Touch(zone, box);
        Assert.Equal(new[] { box, screw }, focus.TriggerList);
        Engine.Frame(KeyCode.Q);
        Assert.Equal((Yellow, White), (Tint(box), Tint(screw)));
        Engine.Frame(KeyCode.Q, KeyCode.Tab);
        Assert.Equal((White, Yellow), (Tint(box), Tint(screw)));
    }

    [Fact]
    public void AnObjectLeavingTheZoneIsDroppedAndDeselected()
    {
        Engine.Frame(KeyCode.Q, KeyCode.Tab);
        Engine.Leave(zone, screw);
        Assert.Equal(new[] { box }, focus.TriggerList);
        Engine.Frame(KeyCode.Q);
        Assert.Equal((Yellow, White), (Tint(box), Tint(screw)));
    }

    [Fact]
    public void TabWrapsAndReleasingQClearsTheList()
    {
        // Tab only counts on the frame it goes down, so the middle frame lets it go before the
        // next press, which wraps from the screw back to the box.
        Engine.Frame(KeyCode.Q, KeyCode.Tab);
        Engine.Frame(KeyCode.Q);
        Engine.Frame(KeyCode.Q, KeyCode.Tab);
        Assert.Equal((Yellow, White), (Tint(box), Tint(screw)));
        Engine.Frame(KeyCode.Q, KeyCode.Tab);
        Engine.Frame();
        Assert.Empty(focus.TriggerList);
        Assert.Equal((White, White), (Tint(box), Tint(screw)));
        Engine.Touch(zone, box);
        Engine.Touch(zone, screw);
        Engine.Frame(KeyCode.Q);
        Assert.Equal((Yellow, White), (Tint(box), Tint(screw)));
    }

    [Fact]
    public void ARemovedScrewIsSkipped()
    {
        // The screw is selected and then removed, so the E frames that follow must neither push
        // the box nor tint it.
        Engine.Frame(KeyCode.Q, KeyCode.Tab);
        Engine.Frame(KeyCode.Q, KeyCode.T);
        Frames(2, KeyCode.Q, KeyCode.E);
        Assert.Equal((false, White, 0f), (screw.activeSelf, Tint(box), box.GetComponent<Rigidbody2D>().velocity.x));
        Engine.Frame(KeyCode.Q, KeyCode.Tab);
        Assert.Equal(Yellow, Tint(box));
    }

    [Fact]
    public void EPushesTheSelectedBoxLeftAndRRight()
    {
        var body = box.GetComponent<Rigidbody2D>();
        // Two E frames leave only one landed push: -20 × 0.02 = -0.4.
        Frames(2, KeyCode.Q, KeyCode.E);
        Assert.Equal(-20 * 0.02f, body.velocity.x, 4);
        Frames(4, KeyCode.Q, KeyCode.R);
        Assert.Equal(-0.8f + 3 * 0.4f, body.velocity.x, 4); // the last E push lands, then three R pushes
        Engine.Frame();
        Assert.Equal(White, Tint(box));
    }

    [Fact]
    public void TRemovesTheSelectedScrewAndNotABox()
    {
        Engine.Frame(KeyCode.Q, KeyCode.T);
        Assert.True(box.activeSelf);
        Engine.Frame(KeyCode.Q, KeyCode.Tab);
        Engine.Frame(KeyCode.Q, KeyCode.T);
        Assert.Equal((false, White), (screw.activeSelf, Tint(screw)));
    }
}
