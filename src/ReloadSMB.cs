using UnityEngine;

public class ReloadSMB : StateMachineBehaviour
{
    /// <summary>
    /// Runs when the animator leaves the state this behaviour is attached to. The IPartnerCody lookup
    /// finds it only on the animator's own GameObject.
    /// </summary>
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Undying.GameCharacter.IPartnerCody cody = animator.gameObject.GetComponent<Undying.GameCharacter.IPartnerCody>();
    }
}
