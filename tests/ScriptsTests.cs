/*
 * Tests the reusable scripts one at a time in a level holding only a camera, built by
 * Play.EmptyLevel. Objects come from Make, time moves through Engine.Frame in seconds, and input
 * comes from Engine.PressMouse, Engine.ReleaseMouse or Scene.Run commands. DemoDebug's text
 * formatting is checked without a level.
 */
using System.Collections.Generic;
using ru.evrevex.logic;
using UnityEngine;
using Xunit;

/// <summary>
/// The reusable scripts on objects of their own, run by the engine stand-in's frame loop.
/// </summary>
public class ScriptsTests
{
    /// <summary>
    /// Builds an object with this name at (x, 0, z), carrying a tk2dSprite, which brings a Renderer
    /// with it, and a T, and returns the T.
    /// </summary>
    static T Make<T>(string name, float x, float z = 0) where T : Component
    {
        var g = new GameObject(name, typeof(tk2dSprite), typeof(T));
        g.transform.position = new Vector3(x, 0, z);
        return g.GetComponent<T>();
    }

    [Fact]
    public void ButtonsBaseReportsItsButtonsAndSwitchesThemByName()
    {
        Play.EmptyLevel();
        tk2dSimpleButton a = Make<tk2dSimpleButton>("A", 0), b = Make<tk2dSimpleButton>("B", 2);
        ButtonsBase buttons = Make<ButtonsBase>("Buttons", 10);
        buttons.buttons.AddRange(new[] { a, b });
        var events = new List<string>();
        buttons.OnResult += (sender, args) => events.Add(args.EventName + " " + args[0] + " " + args[1]);
        Engine.Frame(0.1f);

        Scene.Run("click A");
        buttons.EnableBtn(false, "B");
        Scene.Run("click B");
        // Clicking an enabled button sends on_button_click with its name and 0.02. Clicking a
        // button switched off by name sends on_button_click_disable and then
        // on_button_click_not_active.
        Assert.Equal(new[] { "on_button_click A 0.02", "on_button_click_disable B 0", "on_button_click_not_active B 0.02" }, events);

        // EnableButton turns on the named buttons and off all the rest. EnableSelect switches only
        // the named ones.
        buttons.EnableButton(true, new[] { "A" });
        Assert.True(a.Enabled);
        Assert.False(b.Enabled);
        buttons.EnableSelect(true, new[] { "B" });
        buttons.EnableSelect(false, new[] { "A" });
        Assert.False(a.Enabled);
        Assert.True(b.Enabled);

        // disableKeys is static, so it is set only around UaMode. UaMode hides both buttons and
        // adds a payout button as buttons[2], which key P then clicks.
        MainSettings.disableKeys = true;
        buttons.UaMode(true);
        MainSettings.disableKeys = false;
        Assert.False(a.renderer.enabled);
        Assert.False(b.renderer.enabled);
        Engine.Frame(0.1f);
        Scene.Run("key P");
        Assert.Equal("on_button_click payout 0", events[3]);
        buttons.EnableBtn(false, "payout");
        Assert.False(buttons.buttons[2].Enabled);
    }

    [Fact]
    public void SimpleButtonIsPressedOnItsColliderOrByItsKeyAndSendsItsMessage()
    {
        Play.EmptyLevel();
        tk2dSimpleButton button = Make<tk2dSimpleButton>("button", 0);
        button.buttonDownSprite = "down";
        button.buttonUpSprite = "up";
        button.buttonDisabledSprite = "off";
        button.buttonKeyPress = KeyCode.P;
        tk2dDemoButtonController spinner = Make<tk2dDemoButtonController>("spinner", 5);
        button.targetObject = spinner.gameObject;
        button.messageName = "SpinLeft";
        int clicks = 0, disabled = 0, inactive = 0;
        button.OnClickEnable += (sender, e) => clicks++;
        button.OnClickDisable += (sender, e) => disabled++;
        button.OnClickInactive += (sender, e) => inactive++;
        Engine.Frame(0.1f);
        Assert.Equal("up", button.GetComponent<tk2dSprite>().CurrentSpriteName);

        Engine.PressMouse(Vector3.zero);
        Engine.Frame(0.1f);
        Assert.Equal("down", button.GetComponent<tk2dSprite>().CurrentSpriteName);
        Assert.Equal(0, clicks);
        // A click counts on release, not on press. It sends SpinLeft to the spinner, which then
        // turns 4 degrees about y in one second.
        Engine.ReleaseMouse(Vector3.zero);
        Engine.Frame(0.1f);
        Assert.Equal("up", button.GetComponent<tk2dSprite>().CurrentSpriteName);
        Assert.Equal(1, clicks);
        float turned = spinner.transform.eulerAngles.y;
        Engine.Frame(1f);
        Assert.Equal(4f, spinner.transform.eulerAngles.y - turned, 3);

        Scene.Run("key P");
        Assert.Equal(2, clicks);

        // A collider at z -1 sits between the level camera at z -10 and the button, so the click
        // does not count. The wall is then moved aside.
        GameObject wall = new GameObject("wall", typeof(BoxCollider));
        wall.transform.position = new Vector3(0, 0, -1);
        Scene.Run("click button");
        Assert.Equal(2, clicks);
        wall.transform.position = new Vector3(50, 0, -1);

        // With clickByDown the click counts on press and not again on release. SpinRight turns the
        // spinner -4 degrees in a second.
        button.clickByDown = true;
        button.messageName = "SpinRight";
        Engine.PressMouse(Vector3.zero);
        Engine.Frame(0.1f);
        Assert.Equal(3, clicks);
        turned = spinner.transform.eulerAngles.y;
        Engine.ReleaseMouse(Vector3.zero);
        Engine.Frame(1f);
        Assert.Equal(-4f, spinner.transform.eulerAngles.y - turned, 3);
        Assert.Equal(3, clicks);

        // A disabled button shows its disabled sprite. A click on it raises OnClickInactive and
        // OnClickDisable once each, but not OnClickEnable.
        button.Enabled = false;
        Assert.Equal("off", button.GetComponent<tk2dSprite>().CurrentSpriteName);
        Scene.Run("click button");
        Assert.Equal(3, clicks);
        Assert.Equal(1, inactive);
        Assert.Equal(1, disabled);
    }

    [Fact]
    public void SimpleButtonCastsFromTheCameraAboveIt()
    {
        Play.EmptyLevel();
        GameObject view = new GameObject("view", typeof(Camera));
        view.transform.position = new Vector3(0, 0, -30);
        // The button sits at z -20, behind the level camera at z -10, under its own camera at z
        // -30, and the click must still reach it.
        tk2dSimpleButton button = Make<tk2dSimpleButton>("button", 0, -20);
        button.transform.parent = view.transform;
        int clicks = 0;
        button.OnClickEnable += (sender, e) => clicks++;
        Scene.Run("click button");
        Assert.Equal(1, clicks);
    }

    [Fact]
    public void ButtonWithTextDimsItsLabelWhenDisabledAndShiftsItWhilePressed()
    {
        Play.EmptyLevel();
        tk2dSimpleButtonWithText button = Make<tk2dSimpleButtonWithText>("button", 0);
        button.textOnButton = new GameObject("label", typeof(tk2dTextMesh)).GetComponent<tk2dTextMesh>();
        button.dx = 0.1f;
        button.dy = 0.2f;
        Engine.Frame(0.1f);

        // While the button is pressed, the label moves left by dx and down by dy, and it returns
        // on release. Disabling drops the label's alpha to 0.7, and enabling restores 1.
        Engine.PressMouse(Vector3.zero);
        Engine.Frame(0.1f);
        Assert.Equal(-0.1f, button.textOnButton.transform.position.x, 3);
        Assert.Equal(-0.2f, button.textOnButton.transform.position.y, 3);
        Engine.ReleaseMouse(Vector3.zero);
        Engine.Frame(0.1f);
        Assert.Equal(0f, button.textOnButton.transform.position.x, 3);

        button.Enabled = false;
        Assert.Equal(0.7f, button.textOnButton.color.a, 3);
        button.Enabled = true;
        Assert.Equal(1f, button.textOnButton.color.a, 3);

        // With SaveColor, a red label stays red through a disable and enable: green remains 0 and
        // alpha returns to 1.
        button.SaveColor = true;
        button.textOnButton.color = new Color(1, 0, 0);
        button.Enabled = false;
        button.Enabled = true;
        Assert.Equal(1f, button.textOnButton.color.a, 3);
        Assert.Equal(0f, button.textOnButton.color.g);
    }

    /// <summary>
    /// Each value is the share of the way covered at t = 0.25 of the time: t, t², 1-(1-t)², t³,
    /// 1-(1-t)³ and (1-cos πt)/2. For example, 1-0.75² = 0.4375.
    /// </summary>
    [Theory]
    [InlineData(TransformMovementPosition.TypeLaw.Linearly, 0.25f)]
    [InlineData(TransformMovementPosition.TypeLaw.ParabolicAcceleration, 0.0625f)]
    [InlineData(TransformMovementPosition.TypeLaw.ParabolicBraking, 0.4375f)]
    [InlineData(TransformMovementPosition.TypeLaw.HyperbolicAcceleration, 0.015625f)]
    [InlineData(TransformMovementPosition.TypeLaw.HyperbolicBraking, 0.578125f)]
    [InlineData(TransformMovementPosition.TypeLaw.Sinusoidal, 0.1464f)]
    public void MovementFollowsItsLawPausesAndSnapsToTheFinishOnce(TransformMovementPosition.TypeLaw law, float quarter)
    {
        Play.EmptyLevel();
        TransformMovementPosition mover = Make<TransformMovementPosition>("mover", 0);
        int finished = 0;
        ((IGameComponent)mover).OnResult += (sender, args) => finished++;
        mover.typeLawDisplacement = law;
        // Moves 4 units along x in 1 second, so a quarter second covers 4 × quarter. Time passed
        // while paused does not count.
        mover.Move(new Vector3(4, 0, 0), 1f);
        Engine.Frame(0.25f);
        Assert.Equal(4 * quarter, mover.transform.position.x, 3);

        mover.Pause(true);
        Engine.Frame(0.25f);
        Assert.Equal(4 * quarter, mover.transform.position.x, 3);
        mover.Pause(false);
        // Six steps of 0.3 seconds run well past the 0.75 seconds left. The mover must stop
        // exactly on 4, report once and no longer be moving.
        for (int frame = 0; frame < 6; frame++)
            Engine.Frame(0.3f);
        Assert.Equal(4f, mover.transform.position.x);
        Assert.Equal(1, finished);
        Assert.False(mover.IsMoving);
    }

    [Fact]
    public void DemoControllersSpinOnMessagesAndReloadTheLevel()
    {
        Play.EmptyLevel();
        tk2dDemoButtonController spinner = Make<tk2dDemoButtonController>("spinner", 0);
        // A frame with no message leaves the spinner still. After SpinRight it turns -4 degrees in
        // one second, and StopSpinning holds it there.
        Engine.Frame(1f);
        spinner.gameObject.SendMessage("SpinRight");
        Engine.Frame(1f);
        Assert.Equal(-4f, spinner.transform.eulerAngles.y, 3);
        spinner.gameObject.SendMessage("StopSpinning");
        Engine.Frame(1f);
        Assert.Equal(-4f, spinner.transform.eulerAngles.y, 3);

        // After Reload the spinner is gone, and only the camera of the level set up by
        // Play.EmptyLevel remains.
        new GameObject("reload", typeof(tk2dDemoReloadController)).SendMessage("Reload");
        Assert.DoesNotContain(spinner.gameObject, Engine.Objects);
        Assert.Equal(new[] { "Camera" }, System.Linq.Enumerable.Select(Engine.Objects, g => g.name));
    }

    [Fact]
    public void ShowAndHideSwitchTheObjectAndItsDirectChildren()
    {
        Play.EmptyLevel();
        ButtonsBase panel = Make<ButtonsBase>("panel", 0);
        GameObject child = new GameObject("child", typeof(tk2dSprite)), grandchild = new GameObject("grandchild", typeof(tk2dSprite));
        child.transform.parent = panel.transform;
        grandchild.transform.parent = child.transform;
        // Hide and Show switch the renderers of the panel and its direct children only, so the
        // grandchild stays visible.
        panel.Hide();
        Assert.False(panel.renderer.enabled);
        Assert.False(child.GetComponent<Renderer>().enabled);
        Assert.True(grandchild.GetComponent<Renderer>().enabled);
        panel.Show();
        Assert.True(panel.renderer.enabled);
        Assert.True(child.GetComponent<Renderer>().enabled);
    }

    [Fact]
    public void DemoDebugWritesArraysAndEvents()
    {
        // DebugArray writes the separator after every item and ends with "; ", while nested arrays
        // put each inner array on its own line. In event text a null argument prints as Object is
        // null, and the key prints as KeyCode, not P.
        Assert.Equal("a, b, ; ", DemoDebug.DebugArray(new[] { "a", "b" }));
        Assert.Equal("a|b|; ", DemoDebug.DebugArray(new[] { "a", "b" }, "|"));
        Assert.Equal("1, 2, \n3, \n", DemoDebug.DebugArray(new[] { new[] { 1, 2 }, new[] { 3 } }));
        var args = new LogicEventArgs("click", 1, null, KeyCode.P);
        Assert.Equal("CLICK:  args.Length: 3\n\t1\n\tObject is null\n\tKeyCode\n", DemoDebug.ToStringEventGUI(args));
        Assert.Equal("=================== OnGlobalEvent: \tclick \t args.Length: 3 ===================\n1\nObject is null\nKeyCode\n", DemoDebug.ToStringEvent(args));
    }
}
