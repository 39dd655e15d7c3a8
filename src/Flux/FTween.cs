/*
 * Serializable tweens for four-component values. Each constructor stores the start and end values.
 * GetValue eases every component independently by passing it through FEasing.Tween with the shared
 * easing type at progress t.
 */
using System;

namespace Flux
{
    [Serializable]
    public class FTweenVector4 : FTween<UnityEngine.Vector4>
    {
        public FTweenVector4(UnityEngine.Vector4 from, UnityEngine.Vector4 to)
        {
            _from = from;
            _to = to;
        }

        public override UnityEngine.Vector4 GetValue(float t)
        {
            // The struct local has each of its four fields assigned before it is returned, which
            // C# definite assignment requires.
            UnityEngine.Vector4 value;
            value.x = FEasing.Tween(_from.x, _to.x, t, _easingType);
            value.y = FEasing.Tween(_from.y, _to.y, t, _easingType);
            value.z = FEasing.Tween(_from.z, _to.z, t, _easingType);
            value.w = FEasing.Tween(_from.w, _to.w, t, _easingType);
            return value;
        }
    }

    [Serializable]
    public class FTweenQuaternion : FTween<UnityEngine.Quaternion>
    {
        public FTweenQuaternion(UnityEngine.Quaternion from, UnityEngine.Quaternion to)
        {
            _from = from;
            _to = to;
        }

        /// <summary>
        /// The quaternion is eased the same way as the Vector4, component by component. It is
        /// returned exactly as built, with no spherical interpolation.
        /// </summary>
        public override UnityEngine.Quaternion GetValue(float t)
        {
            UnityEngine.Quaternion value;
            value.x = FEasing.Tween(_from.x, _to.x, t, _easingType);
            value.y = FEasing.Tween(_from.y, _to.y, t, _easingType);
            value.z = FEasing.Tween(_from.z, _to.z, t, _easingType);
            value.w = FEasing.Tween(_from.w, _to.w, t, _easingType);
            return value;
        }
    }
}
