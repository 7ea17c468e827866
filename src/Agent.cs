using UnityEngine;

/// <summary>
/// An AI agent: it pursues one goal at a time, given by its target object.
/// </summary>
public class Agent : MonoBehaviour
{
    object _goalTarget;

    public void Pursue(object goalTarget)
    {
        _goalTarget = goalTarget;
    }

    public object GetCurrentGoalTarget()
    {
        return _goalTarget;
    }

    void Start()
    {
        foreach (var component in GetComponents<IDataBind<Agent>>())
            component.Bind(this);
    }
}
