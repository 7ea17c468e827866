/*
 * Drives the lock-on sensor through a hand-built scene with a top-down camera over a touch panel.
 * Each test places boxed enemies, sets the mouse by ground coordinates or presses Tab, runs frames
 * of Update then FixedUpdate, and checks the locked target, the mode, the facing or the gizmo
 * output.
 */
using System;
using System.IO;
using System.Linq;
using Undying;
using Undying.GameCharacter;
using UnityAtoms.BaseAtoms;
using UnityEngine;
using Xunit;

public class LockOnTargetSensorTests : SceneTest
{
    const int Enemy = 9;
    readonly LockOnTargetSensor sensor;

    /// <summary>
    /// A top-down camera 20 units over a 20 by 20 touch panel, and the sensor 1 unit over its centre.
    /// </summary>
    public LockOnTargetSensorTests()
    {
        LayerMask.SetLayerName(8, "PlayerTouchPanel");
        LayerMask.SetLayerName(Enemy, "Enemy");
        var camera = At("Camera", 0, 20, 0);
        // Looking straight down with up (0, 0, 1) makes screen right world +x and screen up world
        // +z, which MouseAt relies on.
        camera.transform.LookAt(Vector3.zero, Vector3.forward);
        camera.AddComponent<Camera>();
        var panel = new GameObject("Panel") { layer = 8 }.AddComponent<BoxCollider>();
        panel.center = new Vector3(0, -0.05f, 0);
        panel.size = new Vector3(20, 0.1f, 20);

        sensor = At("Sensor", 0, 1, 0).AddComponent<LockOnTargetSensor>();
        Serialize(sensor, "targetLayerMask", (LayerMask)LayerMask.GetMask("Enemy"));
        Serialize(sensor, "mainCamera", new GameObjectReference { Value = camera });
        // Start runs only after the serialized fields are set, as in a loaded scene.
        sensor.gameObject.SendMessage("Start");
    }

    static AimTarget Target(string name, float x, float z, int priority = 0, float hp = 100, bool aimable = true,
        int layer = Enemy)
    {
        var gameObject = At(name, x, 0, z);
        gameObject.layer = layer;
        var box = gameObject.AddComponent<BoxCollider>();
        box.center = new Vector3(0, 1, 0);
        box.size = new Vector3(1, 2, 1);
        var target = gameObject.AddComponent<AimTarget>();
        (target.AimPriority, target.Hp, target.Aimable) = (priority, hp, aimable);
        return target;
    }

    static void MouseAt(float x, float z)
    {
        // A 60° camera 20 units above the panel covers 20·tan 30° ≈ 11.55 units with 300 pixels,
        // about 25.98 pixels per unit. So MouseAt(5, 0) gives pixel (529.9, 300).
        var pixelsPerUnit = 300 / (20 * MathF.Tan(MathF.PI / 6));
        Input.mousePosition = new Vector3(400 + x * pixelsPerUnit, 300 + z * pixelsPerUnit, 0);
    }

    void Frame(bool tab = false)
    {
        if (tab)
            Input.PressKey(KeyCode.Tab);
        sensor.gameObject.SendMessage("Update");
        sensor.gameObject.SendMessage("FixedUpdate");
        Input.EndFrame();
    }

    [Fact]
    public void MouseLocksTheHighestPriorityAimableTargetInTheMouseSphere()
    {
        // Each priority-9 target is ruled out by one thing: its layer, Aimable, zero hp, or lying
        // 5 units from the mouse point. That leaves priority 5 over priority 1.
        Target("low", 6, 0, priority: 1);
        var high = Target("high", 4, 0, priority: 5);
        Target("otherLayer", 5, 1, priority: 9, layer: 0);
        Target("notAimable", 5, -1, priority: 9, aimable: false);
        Target("dead", 6, 1, priority: 9, hp: 0);
        Target("outside", 0, 0, priority: 9);
        MouseAt(5, 0);

        Frame();

        Assert.Same(high, sensor.CurrentTarget);
        Assert.Equal(LockOnMode.Manual, sensor.LockOnMode);
    }

    [Fact]
    public void MouseLockIsKeptWhenTheRayMissesAndDroppedWhenItsTargetLeavesTheSphere()
    {
        var target = Target("target", 0, 0);
        MouseAt(0, 0);
        Frame();
        Assert.Same(target, sensor.CurrentTarget);

        // Pixel (0, 0) aims at about (-15.4, 0, -11.5), past the panel's ±10 edge. The ray misses,
        // and the lock stays although the target has moved to x = 8.
        Input.mousePosition = Vector3.zero;
        target.transform.position = new Vector3(8, 0, 0);
        Frame();
        Assert.Same(target, sensor.CurrentTarget);

        // With the mouse back at the origin, the target is 8 units away, outside the radius-3
        // mouse sphere the gizmo test shows.
        MouseAt(0, 0);
        Frame();
        Assert.Null(sensor.CurrentTarget);
    }

    [Fact]
    public void TabCyclesThroughTheTargetsInRadiusAndFacesEachFlat()
    {
        // a and b lie 3 and 4 units out, within the sensor's radius of 10, while far at 12 is
        // outside it.
        var near = new[] { Target("a", 3, 0), Target("b", 0, 4) };
        Target("far", 12, 0);

        var locked = Enumerable.Range(0, 3).Select(_ =>
        {
            Frame(tab: true);
            var target = sensor.CurrentTarget;
            var toTarget = target.Transform.position - sensor.transform.position;
            toTarget.y = 0;
            Assert.Equal(0, sensor.CurrentDirection.y, 4);
            Assert.Equal(1, Vector3.Dot(sensor.CurrentDirection, toTarget.normalized), 4);
            return target;
        }).ToList();

        Assert.Equal(LockOnMode.Auto, sensor.LockOnMode);
        Assert.Equal(near.OrderBy(t => t.name), locked.Take(2).Cast<AimTarget>().OrderBy(t => t.name));
        // Three Tab presses over two targets wrap back to the first.
        Assert.Same(locked[0], locked[2]);

        ((AimTarget)locked[2]).Aimable = false;
        Frame();
        Assert.Null(sensor.CurrentTarget);
    }

    [Fact]
    public void ResetReturnsToManualAndSensorEnableHidesTheSensor()
    {
        Frame(tab: true);
        Assert.Equal(LockOnMode.Auto, sensor.LockOnMode);

        sensor.ResetLockOnMode();
        sensor.SensorEnable = false;

        Assert.Equal(LockOnMode.Manual, sensor.LockOnMode);
        Assert.False(sensor.gameObject.activeSelf);
        sensor.SensorEnable = true;
        Assert.True(sensor.gameObject.activeSelf);
    }

    [Fact]
    public void GizmosDrawTheLockedTargetTheSensorRadiusAndTheMouseSphere()
    {
        // The mouse sphere centres on (2, 0, 0) and the target stands 1 unit from it, so a mouse
        // frame locks it before the gizmos are drawn.
        Target("target", 2, 1);
        MouseAt(2, 0);
        Frame();
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);

        sensor.gameObject.SendMessage("OnDrawGizmosSelected");

        Console.SetOut(console);
        Assert.Equal(new[]
        {
            "Gizmos.DrawSphere (2.00, 0.00, 1.00) radius 0.1 RGBA(1.000, 0.000, 0.000, 1.000)",
            "Gizmos.DrawWireSphere (0.00, 1.00, 0.00) radius 10 RGBA(1.000, 0.000, 0.000, 1.000)",
            "Gizmos.DrawWireSphere (2.00, 0.00, 0.00) radius 3 RGBA(1.000, 0.000, 0.000, 1.000)",
        }, output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }
}
