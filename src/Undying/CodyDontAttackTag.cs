using SF;
using UnityEngine;

namespace Undying
{
    /// <summary>
    /// A marker component with no members. Its presence on an object is what other code checks for.
    /// </summary>
    public class CodyDontAttackTag : MonoBehaviour
    {
    }
}
