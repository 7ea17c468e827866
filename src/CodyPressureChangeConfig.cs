/*
 * Asset, created from the Undying/Configs menu, that stores eight private serialized FloatConstant
 * references named for situations such as danger, damage, hide and safe.
 */
using UnityAtoms.BaseAtoms;
using UnityEngine;

[CreateAssetMenu(menuName = "Undying/Configs/CodyPressureChangeConfig")]
public class CodyPressureChangeConfig: ScriptableObject
{
    [SerializeField] FloatConstant danger;
    [SerializeField] FloatConstant damage;
    [SerializeField] FloatConstant maxDistance;
    [SerializeField] FloatConstant tooFar;
    [SerializeField] FloatConstant care;
    [SerializeField] FloatConstant holdHands;
    [SerializeField] FloatConstant hide;
    [SerializeField] FloatConstant safe;
}
