/*
 * Each test builds its own GameObjects, steps frames with Engine.RunFrame and a frame duration,
 * and then checks transforms, callbacks or whether an object still exists.
 */
using System;
using UnityEngine;
using Xunit;

public class SceneTests
{
    static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Vector3 d = expected - actual;
        // Passes when the absolute component differences sum to under 1e-4, and reports the actual
        // vector on failure.
        Assert.True(Math.Abs(d.x) + Math.Abs(d.y) + Math.Abs(d.z) < 1e-4, actual.ToString());
    }

    [Fact]
    public void AnimEventReachesTheListenersCallback()
    {
        var model = new GameObject("model");
        string heard = null;
        model.AddComponent<AnimEventListener>().animEventFun = s => heard = s;
        model.SendMessage("onAnimEvent", "hit");
        Assert.Equal("hit", heard);
    }

    [Fact]
    public void AutoDestroyRemovesItsObjectOnceLifeTimeHasPassed()
    {
        var effect = new GameObject("effect");
        effect.AddComponent<AutoDestroy>().lifeTime = 1;
        // Three frames of 0.3 total 0.9, which is below lifeTime 1, so the object must still
        // exist; the fourth frame brings the total to 1.2.
        for (int i = 0; i < 3; i++)
            Engine.RunFrame(0.3f);
        // Unity's bool conversion is false once an object is destroyed.
        Assert.True(effect);
        Engine.RunFrame(0.3f);
        Assert.False(effect);
    }

    [Fact]
    public void BloodLookAtTurnsAboutXTowardALiveCamera()
    {
        var camera = new GameObject("camera").AddComponent<Camera>();
        camera.transform.position = new Vector3(5, 10, -10);
        var bar = new GameObject("bar").AddComponent<BloodLookAt>();
        Engine.RunFrame(0.1f);
        Assert.Equal(Quaternion.identity, bar.transform.rotation);

        bar.lookCamera = camera;
        Engine.RunFrame(0.1f);
        Quaternion q = bar.transform.rotation;
        // Relative to the bar at the origin, the camera sits 10 up and 10 back, a 45-degree pitch
        // about X; sin and cos of 22.5 degrees give x and w.
        Assert.Equal(new[] { 0.3827, 0, 0, 0.9239 }, new double[] { q.x, q.y, q.z, q.w }, (a, b) => Math.Abs(a - b) < 1e-3);

        GameObject.Destroy(camera.gameObject);
        Engine.RunFrame(0.1f);
        // Resetting after the destroy frame shows that a later frame leaves the rotation alone.
        bar.transform.rotation = Quaternion.identity;
        Engine.RunFrame(0.1f);
        Assert.False(camera);
        Assert.Equal(Quaternion.identity, bar.transform.rotation);
    }

    [Fact]
    public void CameraFollowKeepsTheOffsetItHadAtInit()
    {
        Transform player = new GameObject("player").transform;
        var follow = new GameObject("camera").AddComponent<CameraFollow>();
        follow.transform.position = new Vector3(0, 5, -10);
        Engine.RunFrame(0.1f);
        AssertNear(new Vector3(0, 5, -10), follow.transform.position);

        follow.Init(player);
        player.position = new Vector3(10, 0, 0);
        Engine.RunFrame(0.1f);
        // Init captured the offset (0,5,-10), so the target is (10,5,-10); after 0.1 the camera is
        // halfway, and after 0.5 more it arrives.
        AssertNear(new Vector3(5, 5, -10), follow.transform.position);
        Engine.RunFrame(0.5f);
        AssertNear(new Vector3(10, 5, -10), follow.transform.position);
    }
}
