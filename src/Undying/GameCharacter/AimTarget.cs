using UnityEngine;

namespace Undying.GameCharacter
{
    /// <summary>
    /// A character the lock-on sensor can lock, with its own transform. It needs a collider on a layer
    /// of the sensor's target mask to be found.
    /// </summary>
    public class AimTarget : MonoBehaviour, IAimTarget, ICharacter
    {
        [SerializeField] bool aimable = true;
        [SerializeField] int aimPriority;
        [SerializeField] float hp = 100;

        public bool Aimable { get => aimable; set { aimable = value; } }
        public int AimPriority { get => aimPriority; set { aimPriority = value; } }
        public float Hp { get => hp; set { hp = value; } }
        public Transform Transform => transform;
    }
}
