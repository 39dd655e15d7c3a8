using UnityEngine;

/// <summary>
/// 设置渲染的浮点数据（不要频繁使用！）
/// </summary>
namespace Flux
{
    /// <summary>
    /// Tweens a float shader property through the renderer event's material property block, using
    /// _Alpha as the property when none is set.
    /// </summary>
    [FEvent("Renderer/Tween Float", typeof(FRendererTrack))]
    public class FRendererFloatEvent : FRendererEvent
    {
        [SerializeField]
        private FTweenFloat _tween;

        protected override void SetDefaultValues()
        {
            // Defaults are filled only when missing, so values that were already serialized
            // survive this call.
            if (PropertyName == null)
                PropertyName = "_Alpha";
            if (_tween == null)
                _tween = new FTweenFloat(0, 1);
        }

        protected override void ApplyProperty(float t)
        {
            // t is the normalized event time supplied by the base event, so the tween value
            // follows the event's progress.
            _matPropertyBlock.AddFloat(PropertyName, _tween.GetValue(t));
        }
    }
}
