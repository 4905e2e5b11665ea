/*
 * Checks the menu's Button script, wired to five objects as the Inicio scene is in Program, along
 * with Comic's timed load, NextLevel's state exit and movimientos' animator parameters. Clicks are
 * sent with SendMessage under the method names the buttons call. After a scene load the test keeps
 * using the held references, which still work because Engine.Load only empties the engine's list
 * of objects.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
    readonly GameObject controls, back, start, credit, control, menu;

    public MenuTests()
    {
        (controls, back, start, credit, control, menu) = (new GameObject("Controls"), new GameObject("BackButton"),
            new GameObject("StartButton"), new GameObject("CreditButton"), new GameObject("ControlButton"), new GameObject("Menu"));
        var button = menu.AddComponent<Button>();
        (button.Controls, button.BackButton, button.StartButton, button.CreditButton, button.ControlButton) = (controls, back, start, credit, control);
        Engine.Frame();
    }

    void Shown(bool controls, bool back, bool start, bool credit, bool control) =>
        Assert.Equal((controls, back, start, credit, control), (this.controls.activeSelf, this.back.activeSelf, this.start.activeSelf, this.credit.activeSelf, this.control.activeSelf));

    [Fact]
    public void MenuShowsControlsGoesBackAndLoadsScenes()
    {
        // New objects start active, so this is the state the menu's Start leaves: only BackButton
        // hidden.
        Shown(true, false, true, true, true);
        menu.SendMessage("ShowControls");
        Shown(true, true, false, false, false);
        menu.SendMessage("StartGameScene");
        Assert.Equal("Tutorial", Engine.scene);
        menu.SendMessage("StartCreditScene");
        Assert.Equal("Credits", Engine.scene);
        menu.SendMessage("BackHome");
        Assert.Equal("Inicio", Engine.scene);
    }

    [Fact]
    public void BackLeavesControlsAndControlButtonWhereBackMenuRestoresThem()
    {
        menu.SendMessage("ShowControls");
        menu.SendMessage("Back");
        // After Back, Controls stays shown and ControlButton hidden; BackMenu then hides Controls
        // and shows ControlButton again.
        Shown(true, false, true, true, false);
        menu.SendMessage("BackMenu");
        Shown(false, false, true, true, true);
    }

    [Fact]
    public void ComicLoadsLevel1After17SecondsNotBefore()
    {
        new GameObject("Comic").AddComponent<Comic>();
        // 849 frames are 16.98 s; the 850th reaches 17 s.
        Frames(849);
        Assert.Equal("Test", Engine.scene);
        Engine.Frame();
        Assert.Equal("Level1", Engine.scene);
    }

    [Fact]
    public void LeavingTheStateLoadsLevel1()
    {
        var animator = new GameObject("Comic").AddComponent<Animator>();
        Assert.Equal("Victoria", Output(() => new NextLevel().OnStateExit(animator, default, 0)).Trim());
        Assert.Equal("Level1", Engine.scene);
    }

    [Fact]
    public void KeysSetTheRatsAnimatorParameters()
    {
        var rat = new GameObject("Rat");
        var anim = rat.AddComponent<Animator>();
        rat.AddComponent<movimientos>();
        Engine.Frame(KeyCode.RightArrow, KeyCode.Space, KeyCode.Q);
        Assert.Equal((true, true, true), (anim.GetBool("walk"), anim.GetBool("jump"), anim.GetBool("focus")));
        // Only walk and focus are checked once the keys are released.
        Engine.Frame();
        Assert.Equal((false, false), (anim.GetBool("walk"), anim.GetBool("focus")));
    }
}
