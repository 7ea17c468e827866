/*
 * Checks the smaller scripts one by one: where the slingshot band sits between its sources, the
 * child AI config's shipped values and caching, the goal sensor's binding to its agent, the reload
 * state's exit, and the data assets and tag.
 */
using System.Reflection;
using Undying;
using UnityAtoms.BaseAtoms;
using UnityEngine;
using Xunit;

public class ScriptTests : SceneTest
{
    [Fact]
    public void SlingshotBandSitsProgressUnitsFromSource1TowardsSource2()
    {
        var source1 = At("Source1", 1, 0, 0);
        var source2 = At("Source2", 5, 0, 0);
        var band = At("Band", 0, 9, 0);
        var slingshot = new GameObject("Slingshot").AddComponent<SlingshotController>();
        Serialize(slingshot, "target", band.transform);
        Serialize(slingshot, "source1", source1.transform);
        slingshot.Progress = 0.5f;

        // Unassigned source2: the band stays where it is.
        slingshot.gameObject.SendMessage("Update");
        Assert.Equal(9, band.transform.position.y);

        Serialize(slingshot, "source2", source2.transform);
        slingshot.gameObject.SendMessage("Update");
        // Progress is a distance, not a fraction: 0.5 units from x = 1 towards x = 5 gives 1.5,
        // not the midpoint 3.
        Assert.Equal(1.5f, band.transform.position.x, 4);
        Assert.Equal(0, band.transform.position.y);

        // Coinciding sources: the band stays on source1.
        source2.transform.position = source1.transform.position;
        slingshot.gameObject.SendMessage("Update");
        Assert.Equal(1, band.transform.position.x);
    }

    [Fact]
    public void ChildAIConfLoadsTheShippedAssetOnce()
    {
        var conf = ChildAIConf.Instance;

        // These values come from the asset file shipped beside the tests. The Same check below
        // shows a second Instance call returns the cached object.
        Assert.Equal(3.5f, conf._default_speed);
        Assert.Equal(new[] { 360f, 30f }, conf._followEndPoint);
        Assert.Equal(new[] { 3, 5, 8 }, conf._qteCount);
        Assert.Same(conf, ChildAIConf.Instance);
    }

    [Fact]
    public void GoalSensorReportsTheGoalTargetOfTheAgentBoundIntoIt()
    {
        var cody = new GameObject("Cody");
        var agent = cody.AddComponent<Agent>();
        var sensor = cody.AddComponent<CodyGoalTargetSensor>();
        var avoidance = cody.AddComponent<ObstacleAvoidanceAgent>();
        var sofa = new GameObject("Sofa");
        // Start on every component lets Agent and ObstacleAvoidanceAgent each bind into the
        // components that take them.
        cody.SendMessage("Start");

        agent.Pursue(sofa);

        Assert.Same(sofa, sensor.GoalTarget);
        // The avoidance agent is private to the sensor, so reflection reads it.
        Assert.Same(avoidance, typeof(CodyGoalTargetSensor)
            .GetField("_avoidanceAgent", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sensor));
    }

    [Fact]
    public void LeavingTheReloadStateLooksUpTheCompanionOnTheAnimatorsObject()
    {
        var animator = new GameObject("Cody").AddComponent<Animator>();

        // Passes as long as no exception is thrown, though the object holds only an Animator.
        ScriptableObject.CreateInstance<ReloadSMB>().OnStateExit(animator, default, 0);
    }

    [Fact]
    public void DataAssetsHoldTheirValuesAndTheTagMarksItsObject()
    {
        var damage = ScriptableObject.CreateInstance<FloatConstant>();
        // The private field is set as the inspector's serializer would set it.
        Serialize(damage, "_value", 12f);
        var combat = ScriptableObject.CreateInstance<CodyCombatConfig>();
        combat.normalDamage = damage;
        var throwable = ScriptableObject.CreateInstance<ThrowableItemConfig>();
        var zombie = new GameObject("Zombie");
        zombie.AddComponent<CodyDontAttackTag>();

        Assert.Equal(12f, combat.normalDamage.Value);
        // A fresh asset holds an empty collection, not null, or Assert.Empty would fail.
        Assert.Empty(throwable.ThrowableItem);
        Assert.True(zombie.TryGetComponent(out CodyDontAttackTag _));
        Assert.False(new GameObject("Cat").TryGetComponent(out CodyDontAttackTag _));
    }
}
