/*
 * Checks that the Bezier and effect helper scripts work when they are simply added to new objects
 * and driven by the Host frame loop, with no scene built around them.
 */
using UnityEngine;
using Xunit;

// Bezier and the effect helpers on bare objects, as a user adds them.
public class EffectTests : SceneTest
{
    [Fact]
    public void BezierLineSamplesTheCubicCurve()
    {
        GameObject go = new GameObject("Curve");
        Bezier curve = go.AddComponent<Bezier>();
        curve.line = go.AddComponent<LineRenderer>();
        curve.numOfPoints = 4;
        Transform[] points = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            points[i] = new GameObject("Point" + i).transform;
            // The control points are (0,0), (2,4), (4,0) and (6,4). Their x values are evenly
            // spaced, so the curve's x is 6t. Sample 1 landing at x=2 therefore means the samples
            // fall at t = i/(n-1), which is t = 1/3 here. The last sample sits on the end point,
            // where y is 4.
            points[i].position = new Vector3(i * 2, i % 2 * 4, 0);
        }
        curve.point0 = points[0];
        curve.point1 = points[1];
        curve.point2 = points[2];
        curve.point3 = points[3];
        Host.Frame();
        Assert.Equal(4, curve.line.positionCount);
        Assert.Equal(Vector3.zero, curve.line.GetPosition(0));
        Assert.Equal(2, curve.line.GetPosition(1).x, 3);
        Assert.Equal(4, curve.line.GetPosition(3).y, 3);
    }

    [Fact]
    public void HelpersStopTurnMoveAndDelete()
    {
        GameObject fx = new GameObject("Effect");
        // AddComponent also adds each type named in a RequireComponent attribute on the helper,
        // and the test relies on that to find a ParticleSystem beside it.
        ParticleSystem particles = fx.AddComponent<CFX_AutoStopLoopedEffect>().GetComponent<ParticleSystem>();
        CFX_Demo_Translate move = fx.AddComponent<CFX_Demo_Translate>();
        move.rotation = Vector3.zero;
        particles.Play();
        Transform turned = new GameObject("Turned").transform;
        turned.gameObject.AddComponent<CFX_Demo_RandomDir>();
        CFX_Demo_RotateCamera orbit = new GameObject("Orbit").AddComponent<CFX_Demo_RotateCamera>();
        orbit.rotationCenter = turned;
        orbit.transform.position = new Vector3(10, 0, 0);
        GameObject temporary = new GameObject("Temporary");
        temporary.AddComponent<WFX_Demo_DeleteAfterDelay>();

        Host.Run(60);
        Assert.Equal(30, fx.transform.position.z, 2);
        // `temporary` is read through Object's bool conversion, which turns false once the object
        // has been destroyed.
        Assert.True(particles.isPlaying && temporary);
        Assert.Equal(-5, orbit.transform.position.z, 2);
        Assert.Equal(0, turned.forward.y, 3);
        Assert.NotEqual(1, turned.forward.z, 3);
        Host.Run(100);
        Assert.False(particles.isPlaying || move.enabled || temporary);
    }
}
