using UnityEngine;

/// <summary>
/// Steers its object clear of obstacles. It binds itself into the components of its object that take it.
/// </summary>
public class ObstacleAvoidanceAgent : MonoBehaviour
{
    void Start()
    {
        foreach (var component in GetComponents<IDataBind<ObstacleAvoidanceAgent>>())
            component.Bind(this);
    }
}
