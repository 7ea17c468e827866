using UnityEngine;

namespace Undying.GameCharacter
{
    /// <summary>
    /// An object the lock-on sensor can lock. Among the targets found, the highest AimPriority is locked.
    /// </summary>
    public interface IAimTarget
    {
        bool Aimable { get; }
        int AimPriority { get; }
        Transform Transform { get; }
    }

    public interface ICharacter
    {
        float Hp { get; }
    }
}
