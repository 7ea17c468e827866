/*
 * Asset, created from the Undying menu, that holds FloatConstant combat values. Each of normal,
 * iron, flour, scrap and snowball shots has a damage and push-back force in a plain and a charged
 * variant, along with blind, slow-down and explode-radius values. The fields are public
 * references, so callers read each constant through them.
 */
using UnityAtoms.BaseAtoms;
using UnityEngine;

[CreateAssetMenu(menuName = "Undying/CodyCombatConfig")]
public class CodyCombatConfig: ScriptableObject
{

    public FloatConstant normalDamage;
    public FloatConstant normalPushBackForce;

    public FloatConstant normalChargedDamage;
    public FloatConstant normalChargedPushBackForce;

    public FloatConstant ironAmmoDamage;
    public FloatConstant ironAmmoPushBackForce;

    public FloatConstant ironAmmoChargedDamage;
    public FloatConstant ironAmmoChargedPushBackForce;

    public FloatConstant flourAmmoDamage;
    public FloatConstant flourAmmoPushBackForce;

    /// <summary>
    /// Blind, slow-down and explode-radius values come in two sets: the normal-prefixed set here
    /// and an unprefixed set after the flour charged values.
    /// </summary>
    public FloatConstant normalBlindTime;
    public FloatConstant normalSlowDownTime;
    public FloatConstant normalSlowDownRate;
    public FloatConstant normalExplodeRadius;

    public FloatConstant flourAmmoChargedDamage;
    public FloatConstant flourAmmoChargedPushBackForce;

    public FloatConstant blindTime;
    public FloatConstant slowDownTime;
    public FloatConstant slowDownRate;
    public FloatConstant chargeExplodeRadius;

    public FloatConstant scrapAmmoDamage;
    public FloatConstant scrapAmmoPushBackForce;

    public FloatConstant scrapAmmoChargedDamage;
    public FloatConstant scrapAmmoChargedPushBackForce;

    public FloatConstant snowballDamage;
    public FloatConstant snowballPushBackForce;

    public FloatConstant snowballChargedDamage;
    public FloatConstant snowballChargedPushBackForce;
}
