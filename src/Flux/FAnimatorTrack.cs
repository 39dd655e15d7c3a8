/*
 * Track holding a serialized, inspector-hidden animator controller. Its Init ensures the owner has
 * an Animator component, adding one if none is found, and then runs the base initialization.
 */
using UnityEngine;

namespace Flux
{
    /// <summary> 
    /// 动画片段轨道，驱动Animator动画组件
    /// </summary>
    public class FAnimatorTrack : FTrack
    {
        /// <summary> 动画控制器</summary>
        [HideInInspector][SerializeField]
        private RuntimeAnimatorController _animatorController;

        public RuntimeAnimatorController GetAnimatorController()
        {
            return _animatorController;
        }

        public override void Init()
        {
            // Owner must be set before Init, because it is dereferenced here without a null check.
            Animator animator = Owner.GetComponent<Animator>();
            if (null == animator)
            {
                Owner.gameObject.AddComponent<Animator>();
            }

            base.Init();
        }
    }
}
