/*
 * Chooses the target to aim at. In Manual mode, each physics step casts a ray from the mouse onto
 * the PlayerTouchPanel layer, collects aimable targets in a small sphere around the hit point and
 * locks the one with the highest AimPriority. Pressing Tab switches to Auto mode and cycles
 * through targets within enemyFoundRadius, skipping those already picked until none remain, then
 * restarts the cycle; in Auto the object turns horizontally to face the lock. GetAimTarget filters
 * every collider by layer, IAimTarget component, Aimable and positive Hp.
 */
using Undying;
using UnityEngine;
using UnityAtoms.BaseAtoms;
using Undying.GameCharacter;
using System.Collections.Generic;

namespace Undying
{
    /// <summary>
    /// Manual follows the mouse; Auto is set by Tab and returns to Manual only through
    /// ResetLockOnMode.
    /// </summary>
    public enum LockOnMode
    {
        Manual,
        Auto,
    }

    /// <summary>
    /// 瞄准目标传感器
    /// </summary>
    public class LockOnTargetSensor : MonoBehaviour
    {
        /// <summary>
        /// Targets from the latest manual mouse scan; the lock is dropped once it is not among
        /// them.
        /// </summary>
        HashSet<IAimTarget> _forwardTargets;
        [SerializeField] private LayerMask targetLayerMask;
        [SerializeField] float enemyFoundRadius = 10;
        [SerializeField] float mouseEnemyFoundRadius = 3;
        [SerializeField] private GameObjectReference mainCamera;
        private LayerMask _touchPanelLayer;
        /// <summary>
        /// Targets already picked by Tab in the current cycle; cleared once every target in range
        /// has been visited.
        /// </summary>
        private HashSet<IAimTarget> _alreadyLockedTarget;
        private IAimTarget _lockOnTarget = null;
        private LockOnMode _lockOnMode = LockOnMode.Manual;
        /// <summary>
        /// Reused 16-slot buffer for the manual overlap query; colliders beyond 16 are not
        /// reported.
        /// </summary>
        private Collider[] _queryResult;
        private Vector3 _checkPos;


        public IAimTarget CurrentTarget => _lockOnTarget;

        public Vector3 CurrentDirection => transform.forward;

        public LockOnMode LockOnMode => _lockOnMode;

        /// <summary>
        /// 使用预置框触发确定瞄准
        /// </summary>
        public bool SensorEnable 
        {
            set
            {
                // Toggles the whole GameObject, so Update and FixedUpdate stop while it is off.
                if (gameObject.activeSelf != value)
                {
                    gameObject.SetActive(value);
                }
            }
        }
        
        private Transform LockOnTargetTrans => _lockOnTarget?.Transform;


        private void Awake()
        {
            _queryResult = new Collider[16];
            _touchPanelLayer = LayerMask.GetMask("PlayerTouchPanel");
            _alreadyLockedTarget = new HashSet<IAimTarget>();
        }

        private void Start()
        {
            _forwardTargets = new HashSet<IAimTarget>();
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Tab))
                OnSwitchLockOnTargetButton();
        }

        private void FixedUpdate()
        {
            // A target that became unaimable is dropped in either mode before anything else runs.
            if (_lockOnTarget is {Aimable: false})
            {
                _lockOnTarget = null;
            }
            
            if (_lockOnMode == LockOnMode.Manual)
            {
                Vector3 mousePos = Input.mousePosition;
                // The ray only hits the PlayerTouchPanel layer, within 50 units; on a miss no new
                // target is picked and _forwardTargets keeps the previous scan.
                if (Physics.Raycast(mainCamera.Value.GetComponent<Camera>().ScreenPointToRay(mousePos), out RaycastHit hit,50f,_touchPanelLayer))
                {
                    _checkPos = hit.point;
                   
                    int count = Physics.OverlapSphereNonAlloc(_checkPos, mouseEnemyFoundRadius, _queryResult, targetLayerMask);
                    _forwardTargets.Clear();
                    // Starting at -100 means a target needs AimPriority above -100 to be chosen;
                    // because the comparison is strict, the first collider found wins ties.
                    int priority = -100;
                    IAimTarget bestTarget = null;
                    for (int i = 0; i < count; i++)
                    {
                        var other = _queryResult[i];
                        IAimTarget target = GetAimTarget(other);
                        if (target != null)
                        {
                            _forwardTargets.Add(target);
                            int targetPriority = target.AimPriority;
                            if (targetPriority > priority)
                            {
                                bestTarget = target;
                                priority = targetPriority;
                            }
                        }
                    }    
                    if (bestTarget != null && bestTarget != _lockOnTarget){
                        _lockOnTarget = bestTarget;
                    }
                }
                if (_lockOnTarget != null)
                {
                    // Drops the lock once the mouse sphere no longer overlaps it; a scan that
                    // found nothing has emptied _forwardTargets, so this clears the lock.
                    if (!_forwardTargets.Contains(CurrentTarget))
                    {
                        _lockOnTarget = null;
                        return;
                    }
                } 
            }
            else if (_lockOnMode == LockOnMode.Auto && _lockOnTarget != null)
            {
                Vector3 lookPos = _lockOnTarget.Transform.position;
                // Setting the look point to this object's height keeps the rotation to yaw only.
                lookPos.y = transform.position.y;
                transform.LookAt(lookPos,Vector3.up);
            }
          
        }

        private void OnDrawGizmosSelected()
        {
            if (_lockOnTarget != null){
                Gizmos.color = Color.red;
                Gizmos.DrawSphere(_lockOnTarget.Transform.position, 0.1f);
            }
            // Shows the Tab search radius around this object and the mouse search sphere at the
            // last ray hit.
            Gizmos.DrawWireSphere(transform.position, enemyFoundRadius);
            Gizmos.DrawWireSphere(_checkPos, mouseEnemyFoundRadius);

        }

        public void ResetLockOnMode()
        {
            _lockOnMode = LockOnMode.Manual;
        }


        private void OnSwitchLockOnTargetButton()
        {
            // Auto is set even when no target is found.
            _lockOnMode = LockOnMode.Auto;

            HashSet<IAimTarget> targets = new HashSet<IAimTarget>();
            // 检查半径内的所有目标
            Collider[] queryResult = new Collider[16];
            // A local 16-slot buffer; colliders in range beyond 16 are ignored.
            int count = Physics.OverlapSphereNonAlloc(transform.position, enemyFoundRadius, queryResult,
                targetLayerMask);

            for (int i = 0; i < count; i++)
            {
                var other = queryResult[i];
                IAimTarget target = GetAimTarget(other);
                if (target != null)
                {
                    targets.Add(target);
                }
            }
            
            IAimTarget nextTarget = null;
            // The loop keeps overwriting nextTarget, so the last unvisited target in HashSet
            // enumeration order wins, not the nearest.
            foreach (var target in targets)
            {
                if (!_alreadyLockedTarget.Contains(target))
                {
                    nextTarget = target;
                }
            }
            
            // With targets A and B, Tab picks one, then the other, then finds none new, clears the
            // history and picks again. With no targets in range, nextTarget stays null and the
            // current lock is kept.
            if (nextTarget == null) // 没找到, 清空记录
            {
                Debug.Log("无法找到瞄准目标,清空记录");
                _alreadyLockedTarget.Clear();
                foreach (var target in targets)
                {
                    if (!_alreadyLockedTarget.Contains(target))
                    {
                        nextTarget = target;
                    }
                }
            }

            if (nextTarget != null)
            {
                _lockOnTarget = nextTarget;
                _alreadyLockedTarget.Add(nextTarget);
                Debug.Log($"切换目标为{_lockOnTarget.Transform.name},{_lockOnTarget.Transform.GetInstanceID()}");

            }
        }

        /// <summary>
        /// return IAimTarget when a collider contains it
        /// </summary>
        private IAimTarget GetAimTarget(Collider other)
        {
            // Layer test: a collider on layer 8 gives 1 << 8 = 256, which must be set in
            // targetLayerMask; the shift binds tighter than &.
            if ((1 << other.gameObject.layer & targetLayerMask.value) <= 0)
            {
                return null;
            }

            if (!other.TryGetComponent(out IAimTarget target))
            {
                return null;
            }

            if (!target.Aimable)
            {
                return null;
            }

            // Characters with zero or negative Hp are rejected; targets that are not characters
            // skip this check.
            if (target is ICharacter {Hp: <= 0})
                return null;


            return target;
        }
    }
}
