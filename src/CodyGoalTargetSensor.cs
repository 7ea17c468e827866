/*
 * Answers the base sensor's goal-target query with the inherited Agent's current goal target; Bind
 * stores an ObstacleAvoidanceAgent.
 */
using UnityEngine;

public class CodyGoalTargetSensor : GoalTargetSensorBase, IDataBind<ObstacleAvoidanceAgent>
{
    ObstacleAvoidanceAgent _avoidanceAgent;
    public void Bind(ObstacleAvoidanceAgent context)
    {
        _avoidanceAgent = context;
    }

    protected override object GetGoalTarget()
    {
        return Agent.GetCurrentGoalTarget();
    }
}
