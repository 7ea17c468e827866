using System.Reflection;
using UnityEngine;
using Xunit;

// The engine, the input and the cached asset are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on an empty scene with no input, and sets fields as the engine's serializer does.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        GameObject.UnloadScene();
        Input.EndFrame();
    }

    protected static void Serialize(object target, string field, object value) => target.GetType()
        .GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    protected static GameObject At(string name, float x, float y, float z)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject;
    }
}
