/*
 * Feeds scripted touches to Lean Touch components one frame at a time and checks the positions,
 * rotations, scales and lines they produce. The constructor puts a LeanTouch and a main camera in
 * every test's scene. Each Frame call hands the touches to EngineHost and then runs one frame, so
 * the components see that frame's fingers. Targets are unit boxes with both a 2D and a 3D
 * collider, and the coordinates passed to At are compared directly with world positions.
 */
using Lean.Touch;
using UnityEngine;
using Xunit;

public class LeanTouchTests : SceneTest
{
    /// <summary>The scene's LeanTouch first (it updates the fingers before the components read them), then its camera.</summary>
    public LeanTouchTests()
    {
        new GameObject("LeanTouch").AddComponent<LeanTouch>();
        MainCamera();
    }

    private static Touch At(float x, float y, TouchPhase phase = TouchPhase.Moved, int finger = 0) =>
        TouchAt(new Vector3(x, y), phase, finger);

    /// <summary>
    /// With no touches it runs a frame with no finger down.
    /// </summary>
    private static void Frame(params Touch[] touches)
    {
        EngineHost.Touches(touches);
        EngineHost.Frame();
    }

    private static GameObject Box(string name, Vector3 position)
    {
        var box = new GameObject(name);
        box.transform.position = position;
        box.AddComponent<BoxCollider2D>();
        // Both colliders go on each box, so either Physics2D.OverlapPoint or Physics.Raycast can
        // find it.
        box.AddComponent<BoxCollider>();
        return box;
    }

    [Fact]
    public void Draggable2DFollowsTheFingerThatWentDownOnItUntilLifted()
    {
        var player = Box("Player", Vector3.zero);
        player.AddComponent<LeanDraggable2D>();
        // The finger goes down at (3, 3), outside the unit box at the origin, so its drag must not
        // move the player.
        Frame(At(3, 3, TouchPhase.Began));
        Frame(At(4, 1));
        Frame(At(4, 1, TouchPhase.Ended));
        Assert.Equal(Vector3.zero, player.transform.position);

        Frame(At(0.2f, 0, TouchPhase.Began));
        // Worked: the finger lands at (0.2, 0), inside the box, and moves by (1, 2), so the player
        // moves by the same (1, 2) from the origin.
        Frame(At(1.2f, 2));
        Assert.Equal(new Vector3(1, 2), player.transform.position);
        Frame(At(1.2f, 3, TouchPhase.Ended));
        var lifted = player.transform.position;
        // After a frame with no finger, a new finger that goes down off the player must leave it
        // where it was lifted.
        Frame();
        Frame(At(3, 3, TouchPhase.Began));
        Frame(At(4, 4));
        Assert.Equal(lifted, player.transform.position);
    }

    [Fact]
    public void Draggable3DFollowsItsFingerAndSmoothCatchesUpOverFrames()
    {
        var sharp = Box("Sharp", Vector3.zero);
        sharp.AddComponent<LeanDraggable3D>();
        var smooth = Box("Smooth", new Vector3(3, 0));
        smooth.AddComponent<LeanDraggable3DSmooth>();
        Frame(At(0, 0, TouchPhase.Began, 0), At(3, 0, TouchPhase.Began, 1), At(-3, 3, TouchPhase.Began, 2));
        Frame(At(1, 1, finger: 0), At(4, 1, finger: 1), At(-3, -2, finger: 2));
        Assert.Equal(new Vector3(1, 1), sharp.transform.position);
        // share is 1 - e^(-10/60), about 0.154, the fraction of the remaining gap the smooth box
        // is expected to cover in one frame. Its finger moved from (3, 0) to (4, 1), so the box
        // should be at about (3.154, 0.154), while finger 2 started on nothing.
        var share = 1 - Mathf.Exp(-10f / 60f);
        Assert.Equal(new Vector3(3 + share, share), smooth.transform.position);

        for (var i = 0; i < 60; i++) Frame(At(1, 1, TouchPhase.Stationary, 0), At(4, 1, TouchPhase.Stationary, 1));
        Assert.Equal(new Vector3(1, 1), sharp.transform.position);
        // After 61 frames the gap left is e^(-61/6) of (1, 1), about 4e-5, well inside the 1e-3
        // tolerance.
        Assert.True((smooth.transform.position - new Vector3(4, 1)).magnitude < 1e-3f);
    }

    [Fact]
    public void SelectedObjectDragsTwistsAndPinchesAboutTheFingersCentre()
    {
        new GameObject("Select").AddComponent<LeanSelect2DTransformRelative>();
        var target = Box("Target", Vector3.zero);
        Frame(At(0, 0, TouchPhase.Began));
        Frame(At(1, 0));
        Assert.Equal(new Vector3(1, 0), target.transform.position);

        // A second finger lands beside it; both turn a quarter turn counter-clockwise about (2, 0), then spread twice as far.
        Frame(At(1, 0, TouchPhase.Stationary, 0), At(3, 0, TouchPhase.Began, 1));
        Frame(At(2, -1, finger: 0), At(2, 1, finger: 1));
        // Worked: the centre stays at (2, 0), and the target at (1, 0), where finger 0 is, turns
        // with the fingers to (2, -1).
        Assert.True((target.transform.position - new Vector3(2, -1)).magnitude < 1e-4f);
        Assert.Equal(90f, target.transform.eulerAngles.z, 3);
        Frame(At(2, -2, finger: 0), At(2, 2, finger: 1));
        Assert.True((target.transform.position - new Vector3(2, -2)).magnitude < 1e-4f);
        // The fingers' distance goes from 2 to 4, so the scale doubles, and the target's offset
        // from the centre doubles from (0, -1) to (0, -2).
        Assert.Equal(new Vector3(2, 2, 2), target.transform.localScale);

        // Lifted, then a lone finger on nothing: nothing is selected, and its drag moves nothing.
        Frame(At(2, -2, TouchPhase.Ended, 0), At(2, 2, TouchPhase.Ended, 1));
        var before = target.transform.position;
        Frame(At(-4, 4, TouchPhase.Began));
        Frame(At(-3, 3));
        Assert.Equal(before, target.transform.position);
    }

    [Fact]
    public void DragLineRunsFromWhereTheFingerWentDownToWhereItIs()
    {
        var trail = new GameObject("Trail").AddComponent<LeanDragLine>();
        trail.Distance = 4;
        Frame(At(1, 1, TouchPhase.Began));
        Frame(At(2, 3));
        var line = trail.transform.GetChild(0).GetComponent<LineRenderer>();
        Assert.Equal(2, line.positionCount);
        // Both points are expected at z -6, which is 4 in front of z -10, the main camera depth
        // implied by the snapshot test below (-7 at distance 3).
        Assert.Equal(new Vector3(1, 1, -6), line.GetPosition(0));
        Assert.Equal(new Vector3(2, 3, -6), line.GetPosition(1));
        Frame(At(2, 3, TouchPhase.Ended));
        // Lifting the finger must remove the line's child object.
        Assert.Equal(0, trail.transform.childCount);
    }

    [Fact]
    public void OpenUrlHandsTheUrlToTheDevice()
    {
        new GameObject("Link").AddComponent<LeanOpenUrl>().Open("https://example.org/party");
        // Calls must hold exactly this one entry, so Open records nothing else.
        Assert.Equal(new[] { "Application.OpenURL https://example.org/party" }, EngineHost.Calls);
    }

    [Fact]
    public void SnapshotPopReusesThePoolAndProjectsThroughTheGivenOrMainCamera()
    {
        // InactiveSnapshots is static and shared, so it is cleared first. Pop must take the pooled
        // snapshot while there is one and make a new one once the pool is empty.
        LeanSnapshot.InactiveSnapshots.Clear();
        var pooled = new LeanSnapshot();
        LeanSnapshot.InactiveSnapshots.Add(pooled);
        Assert.Same(pooled, LeanSnapshot.Pop());
        var snapshot = LeanSnapshot.Pop();
        Assert.NotSame(pooled, snapshot);

        snapshot.ScreenPosition = Camera.main.WorldToScreenPoint(new Vector3(1, 2));
        var other = new GameObject("Other").AddComponent<Camera>();
        other.transform.position = new Vector3(10, 0, -20);
        Assert.Equal(new Vector3(1, 2, -7), snapshot.GetWorldPosition(3));
        // Worked: through the camera at (10, 0, -20), x 1 becomes 11 and z becomes -20 + 3 = -17.
        // The screen point maps through that camera's position, and the distance counts from its
        // z.
        Assert.Equal(new Vector3(11, 2, -17), snapshot.GetWorldPosition(3, other));
    }
}
