using UnityEngine;

namespace Flux
{
    /// <summary>
    /// Abstract base for motion events: MotionIsValid returns false for any target, and
    /// LimitInBattleRange returns the zero vector for any position.
    /// </summary>
    public abstract class FMotionEvent : FEvent
    {
        #region Constructors

        protected FMotionEvent()
            :base()
        {
        }

        #endregion

        #region Public methods

        public static bool MotionIsValid(Transform target)
        {
            return false;
        }

        public Vector3 LimitInBattleRange(Vector3 pos)
        {
            return Vector3.zero;
        }

        #endregion
    }
}
