using UnityEngine;

/// <summary>
/// Tells the agent's AI the target of the goal it pursues. The agent binds itself in when it starts.
/// </summary>
public abstract class GoalTargetSensorBase : MonoBehaviour, IDataBind<Agent>
{
    protected Agent Agent { get; private set; }

    public object GoalTarget => GetGoalTarget();

    public void Bind(Agent context)
    {
        Agent = context;
    }

    protected abstract object GetGoalTarget();
}
