/*
 * Drives the training scene's tutorial by feeding input through Input and Program, advancing
 * frames with Host and checking the text TutorialManager shows. The constructor loads the scene
 * and runs a frame so the manager singleton exists before a test reads it. One test walks every
 * step to completion and the scene request; the other checks that repeated presses count once and
 * that hold time adds up across separate holds.
 */
using UnityEngine;
using Xunit;

public class TrainingTests : SceneTest
{
    TutorialManager manager;

    public TrainingTests()
    {
        Scenes.Training();
        Host.Frame();
        manager = TutorialManager.Instance;
    }

    /// <summary>
    /// Either argument may be null; both are released after the given frames, and one extra frame
    /// lets the step react to the release.
    /// </summary>
    void Hold(string axis, HoldButtonTutorial button, int frames)
    {
        if (axis != null) Input.SetAxis(axis, 1);
        if (button) button.UpDown(true);
        Host.Run(frames);
        if (axis != null) Input.SetAxis(axis, 0);
        if (button) button.UpDown(false);
        Host.Frame();
    }

    [Fact]
    public void StepsRunInOrderToVehicleSelection()
    {
        Assert.Equal("Press Jump and Fire1", manager.expText.text);
        Program.Press("Jump");
        Program.Press("Fire1");
        Assert.Equal("Move the mouse to look around", manager.expText.text);
        Hold("Mouse X", null, 61);
        Assert.Equal("Hold the button", manager.expText.text);
        Assert.True(manager.indicator.gameObject.activeSelf);
        Assert.Equal(5, manager.indicator.position.x);
        // 61 frames held on the button is enough here to finish that step in one hold.
        Hold(null, Find<HoldButtonTutorial>(), 61);
        Assert.Equal("Drive into the ammo box", manager.expText.text);
        LevelManager.Instance.Game_Elements.engimeSlider.value = 20;
        // After the slider change the test polls up to 300 frames for the turret step, then checks
        // the pickup was logged and removed.
        Assert.True(Host.Until(() => manager.expText.text == "Destroy the enemy turret", 300));
        Assert.Contains("Ammo Picked", log.ToString());
        Assert.Null(Find<AmmoPickup>());
        Aim();
        Input.SetButton("Fire1", true);
        Assert.True(Host.Until(() => manager.expText.text == "You Have Completed The \n\n Training", 300));
        Assert.Equal("Training Complete", Shown(LevelManager.Instance.Game_Elements.LevelComplete));
        Assert.Equal(0, LevelManager.Instance.Objectives);
        // The scene request must come after 295 frames but within 305 of completion.
        Host.Run(295);
        Assert.Null(Host.sceneAsked);
        Host.Run(10);
        Assert.Equal("VehicleSelection", Host.sceneAsked);
    }

    [Fact]
    public void KeysNeedEachOnceAndTimesAddUpAcrossPresses()
    {
        // Two Fire1 presses leave the first step open; it needs Jump as well, not a second press.
        Program.Press("Fire1");
        Program.Press("Fire1");
        Assert.Equal("Press Jump and Fire1", manager.expText.text);
        Program.Press("Jump");
        // Ninety frames of negative Mouse X plus a 40-frame hold leave the step open, and a
        // further 25 frames on Mouse Y finish it.
        Input.SetAxis("Mouse X", -1);
        Host.Run(90);
        Hold("Mouse X", null, 40);
        Assert.Equal("Move the mouse to look around", manager.expText.text);
        Hold("Mouse Y", null, 25);
        Assert.Equal("Hold the button", manager.expText.text);
        HoldButtonTutorial button = Find<HoldButtonTutorial>();
        // The 30 idle frames don't reset the time held: 40 frames, then 25 more, complete the
        // step.
        Hold(null, button, 40);
        Host.Run(30);
        Assert.Equal("Hold the button", manager.expText.text);
        Hold(null, button, 25);
        Assert.Equal("Drive into the ammo box", manager.expText.text);
    }
}
