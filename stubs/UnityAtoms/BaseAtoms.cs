// Small replacement for the Unity Atoms types the scripts use: a float constant asset and a
// reference to a game object.
using UnityEngine;

namespace UnityAtoms.BaseAtoms
{
    /// <summary>An asset holding one float, set in the inspector (the serializer) and read through Value.</summary>
    public class FloatConstant : ScriptableObject
    {
        [SerializeField] float _value;

        public float Value => _value;
    }

    public class GameObjectReference
    {
        public GameObject Value { get; set; }
    }
}
