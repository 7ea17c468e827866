/*
 * Asset of AI tuning numbers covering circle scanning, obstacle scanning, flee distances, speeds,
 * hide ranges, QTE counts, timers, intervals and avoidance distances. Code reaches the single
 * shared copy through the lazily loaded static Instance.
 */
using SF;
using UnityEngine;
namespace Undying {

    [CreateAssetMenu(menuName = "Conf/ChildAIConf")]
    public class ChildAIConf : ScriptableObject {
        static ChildAIConf _instance;
        public static ChildAIConf Instance {
            get {
                // On the first access the asset is loaded from a fixed path and WaitForCompletion
                // is called, so the load finishes before the getter returns. The result is cached
                // in _instance, and a null result makes the next access load again.
                if (_instance == null) {
                    _instance = SAssetsManager.Instance.LoadAsset<ChildAIConf>("Assets/_GameAssets/conf/ChildAIConf.asset").WaitForCompletion();
                }
                return _instance;
            }
        }
        
        [Header("precision:the value smaller and more accurate")]
        public float _circlePrecision;
        [Header("scan line count")]
        public int _circleScanLineCount;
       
        [Header("scanning obstacle")]
        public float _obstacleCount;
       
        [Header("scanning distance")]
        public float _obstacleDis;
       
        [Header("default flee away distance 0-near 1-far")]
        public float[] _default_flee; 
        [Header("nearest flee away distance 0-near 1-far")]
        public float[] _near_flee;
        public float _default_speed;
        [Header("近距离加速跑")]
        public float _nearst_speed;
        [Header("search distance")]
        public float _aiSearchPointDis;

        //temp near:_default_flee[0] far:_default_flee[1]
        [System.NonSerialized]
        public float _temp_near;
        [System.NonSerialized]
        public float _temp_far;
        /// <summary>
        /// Field initializers such as 0.75 and 135 only seed newly created assets; values saved in
        /// the asset replace them on load.
        /// </summary>
        [Header("躲避zombie的距离范围")]
        public float _codyHideZDisR = 0.75f;
        public float _codyHideZDegree = 135;
        [Header("cody预到达距离=relationDis + this value. 其中relationDis是关系值")]
        public float _codyRunArrivedFactor = 1;
        [Header("this ray is perpendicular to Anling`s horizontal")]
        public float _forwardRaydis;
        public float _focus_rate;
        public float _updateAI_DeltaFrame;
        public float _trade_rate;
        [Header("Cody与anling的视野半径")]
        public float _codySafeRadius;
        public float[] _codyHideRate;

        [Header("摆脱等级对应qte次数")]
        public int[] _qteCount;
        public float _caughtTimer;
        /// <summary>
        /// The header gives a half-open range, so this array needs two entries, the minimum first
        /// and the maximum second.
        /// </summary>
        [Header("随机等待Anling几秒后再散步,[min,max)")]
        public float[] _waitForAnlingIdleTime;

        [Header("cody落脚点[总和圆角度，间隔角度]：360/30=12个点")]
        public float[] _followEndPoint ;
        [SerializeField]  public AnimationCurve moveSpeedDistanceCurve;

        [Header("cody玩游戏的间隔")]
        public float PlayGameInterval = 25 ;
        
        [Header("cody去找沙发的间隔")]
        public float FindSofaInterval = 25 ;
        
        [Header("敏捷加成百分比")]
        public float FastWorkRate = 2;
        public float normalAvoidDistance = 1.5f;
        public float attackAvoidDistance = 4.0f;

        public float stopMoveDistance = 0.5f;
    }
}
