/*
 * Drives the viewer's camera scripts through the example Scene. Each test builds and starts a
 * scene, feeds it taps, double taps or clicks, and checks the orbit's limits and values, which
 * markers and models are shown, and where the view buttons sit. AssertOverview and
 * AssertOnlyHidden describe the overview state, which both the start and every return home must
 * match. Several tests take Describe() before an input and compare it afterwards, so an ignored
 * input must leave every described line unchanged.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each job of the scripts, run through the example's scene as the engine would run it.
/// </summary>
public class CameraViewTests
{
    /// <summary>
    /// Start sends Awake, then Start, then one Update, so each test begins from the state after the
    /// first frame.
    /// </summary>
    static Scene Started()
    {
        Scene scene = new Scene();
        scene.Start();
        return scene;
    }

    static void AssertNear(Vector3 expected, Vector3 actual)
    {
        // A 0.001-unit tolerance, because positions come from float trigonometry in TBOrbit and
        // from Transform carrying children along, and rarely land exactly.
        Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected + ", got " + actual);
    }

    static void AssertOverview(Scene scene)
    {
        AssertNear(Vector3.up, scene.orbit.target.position);
        Assert.Equal((1f, 30f, 25f), (scene.orbit.minDistance, scene.orbit.maxDistance, scene.orbit.distance));
        Assert.Equal((false, 150f), (scene.orbit.clampYawAngle, scene.orbit.yaw));
        Assert.Equal((true, 30f, 88f, 35f), (scene.orbit.clampPitchAngle, scene.orbit.minPitch, scene.orbit.maxPitch, scene.orbit.pitch));
        // With distance 25, stepping 25 units along the camera's forward axis must reach the
        // target, which checks the camera's placement and its facing in one assertion.
        AssertNear(scene.orbit.target.position, scene.camera.transform.position + scene.camera.transform.forward * 25);
    }

    /// <summary>
    /// An index of -1 matches no slot, so it asserts that every marker and every model is shown.
    /// </summary>
    static void AssertOnlyHidden(Scene scene, int index)
    {
        for (int i = 0; i < scene.cameraCtrl.cameraViewPosArr.Length; i++)
        {
            Assert.Equal(i != index, scene.cameraCtrl.cameraViewPosArr[i].gameObject.activeSelf);
            Assert.Equal(i != index, scene.cameraCtrl.cameraViewModelArr[i].gameObject.activeSelf);
        }
    }

    [Fact]
    public void StartShowsTheOverviewWithEveryMarker()
    {
        Scene scene = Started();

        Assert.True(scene.cameraCtrl.isGlobalOrLocalView);
        AssertOverview(scene);
        AssertOnlyHidden(scene, -1);
    }

    [Fact]
    public void TapOnAMarkerSwitchesToItsViewAndTapOnHomeReturns()
    {
        Scene scene = Started();

        scene.Tap("btnCam2");
        scene.Frame();

        Assert.False(scene.cameraCtrl.isGlobalOrLocalView);
        // Child 0 of a marker is the pivot the Scene placed 1.5 units along that view's facing, so
        // the orbit target must have moved onto that pivot.
        AssertNear(scene.cameraCtrl.cameraViewPosArr[1].GetChild(0).position, scene.orbit.target.position);
        Assert.Equal((0.5f, 2.1f, 1f), (scene.orbit.minDistance, scene.orbit.maxDistance, scene.orbit.distance));
        Assert.Equal((true, -45f, 45f, 0f), (scene.orbit.clampYawAngle, scene.orbit.minYaw, scene.orbit.maxYaw, scene.orbit.yaw));
        Assert.Equal((true, -45f, 45f, 0f), (scene.orbit.clampPitchAngle, scene.orbit.minPitch, scene.orbit.maxPitch, scene.orbit.pitch));
        AssertNear(scene.orbit.target.position, scene.camera.transform.position + scene.camera.transform.forward);
        AssertOnlyHidden(scene, 1);

        string before = scene.Describe();
        // No world object has an empty name, so Find returns null and this is a tap on empty
        // space; Model4 is a real scene object, yet the test expects it to change nothing either.
        scene.Tap("");
        scene.Tap("Model4");
        scene.Frame();
        Assert.Equal(before, scene.Describe());

        // No Frame follows, so the return to the overview must happen inside the tap handler
        // itself.
        scene.Tap("btnHome");
        Assert.True(scene.cameraCtrl.isGlobalOrLocalView);
        AssertOverview(scene);
        AssertOnlyHidden(scene, -1);
    }

    [Fact]
    public void DoubleTapOnlyOnThePlaneReturnsToTheOverview()
    {
        Scene scene = Started();
        scene.Tap("btnCam5");
        string before = scene.Describe();

        // A double tap on a marker or on empty space must change nothing; only the plane is
        // expected to act.
        scene.DoubleTap("btnCam3");
        scene.DoubleTap("");
        Assert.Equal(before, scene.Describe());

        scene.DoubleTap("Plane_demo");
        Assert.True(scene.cameraCtrl.isGlobalOrLocalView);
        AssertOverview(scene);
        AssertOnlyHidden(scene, -1);
    }

    [Fact]
    public void ClickOnAViewButtonSwitchesTheViewThroughTheCamerasOrbit()
    {
        Scene scene = Started();

        scene.Click("btnCam6");

        Assert.False(scene.changeCameraView.isGlobalOrLocalView);
        AssertNear(scene.changeCameraView.btnPosArr[5].GetChild(0).position, scene.orbit.target.position);
        Assert.Equal((0.5f, 3f, 1f), (scene.orbit.minDistance, scene.orbit.maxDistance, scene.orbit.distance));
        Assert.Equal((true, 135f, 225f, 180f), (scene.orbit.clampYawAngle, scene.orbit.minYaw, scene.orbit.maxYaw, scene.orbit.yaw));
        AssertNear(scene.orbit.target.position, scene.camera.transform.position + scene.camera.transform.forward);

        string before = scene.Describe();
        // No button is named "none", so OnBtnClick receives null and must leave the view as it
        // was.
        scene.Click("none");
        Assert.Equal(before, scene.Describe());

        scene.Click("btnHome");
        Assert.True(scene.changeCameraView.isGlobalOrLocalView);
        AssertOverview(scene);
    }

    [Fact]
    public void CameraCtrlSkipsViewsAndMarkersItsArraysDoNotHold()
    {
        Scene scene = Started();
        // The model array is cut to 5 while the position array keeps 6, giving the arrays
        // different lengths.
        scene.cameraCtrl.cameraViewModelArr = scene.cameraCtrl.cameraViewModelArr.Take(5).ToArray();

        // Arrays of different lengths: the view switches, but no marker is toggled.
        scene.Tap("btnCam2");
        AssertNear(scene.cameraCtrl.cameraViewPosArr[1].GetChild(0).position, scene.orbit.target.position);
        Assert.True(scene.cameraCtrl.cameraViewPosArr[1].gameObject.activeSelf);

        // A view past the end of cameraViewPosArr is skipped.
        scene.cameraCtrl.cameraViewPosArr = scene.cameraCtrl.cameraViewPosArr.Take(5).ToArray();
        string before = scene.Describe();
        // btnCam6 is marker index 5, one past the end of the shortened position array.
        scene.Tap("btnCam6");
        Assert.Equal(before, scene.Describe());
    }

    [Fact]
    public void ViewButtonsFollowTheirViewpointsAndHideBesideOrBehindTheCamera()
    {
        Scene scene = Started();
        Transform[] viewpoints = scene.changeCameraView.btnPosArr;
        UnityEngine.UI.Button[] buttons = scene.changeCameraView.btnChangeViewArr;

        // WorldToScreenPoint gives pixels from the bottom left; the button is expected there, with
        // z dropped to 0.
        Vector3 screen = scene.camera.WorldToScreenPoint(viewpoints[0].position);
        AssertNear(new Vector3(screen.x, screen.y, 0), buttons[0].transform.position);
        Assert.True(buttons.All(button => button.gameObject.activeSelf));

        // From viewpoint 3, looking along -x, viewpoint 4 stands beside the camera and 1 ahead.
        scene.Tap("btnCam3");
        // Viewpoints 3 and 4 differ only in z, which lies across the -x view, so viewpoint 4 has a
        // depth near zero. Viewpoint 1 lies 16 units further along -x.
        scene.Frame();
        Assert.False(buttons[3].gameObject.activeSelf);
        Assert.True(buttons[0].gameObject.activeSelf);

        scene.Tap("btnHome");
        scene.Frame();
        Assert.True(buttons.All(button => button.gameObject.activeSelf));
    }
}
