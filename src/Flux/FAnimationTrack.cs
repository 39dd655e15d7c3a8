/*
 * Track whose Init looks for a legacy Animation component, first on the owner and then among the
 * owner's children. The base initialization runs only when an owner exists and one of those
 * lookups finds an Animation; GetAnimation returns the cached component.
 */
using UnityEngine;

namespace Flux
{
    /// <summary> 
    /// 动画片段轨道，驱动Animation动画组件
    /// </summary>
    public class FAnimationTrack : FTrack
    {
        private Animation _animation;

        public override void Init()
        {
            if(null == Owner)
            {
                return;
            }

            _animation = Owner.GetComponent<UnityEngine.Animation>();
            if (null == _animation)
            {
                _animation = Owner.GetComponentInChildren<UnityEngine.Animation>();

                if (null == _animation)
                {
                    return;
                }
            }

            base.Init();
        }

        public UnityEngine.Animation GetAnimation()
        {
            return _animation;
        }
    }
}
