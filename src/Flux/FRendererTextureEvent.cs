using UnityEngine;

/// <summary>
/// 设置渲染的贴图（不要频繁使用！）
/// </summary>
namespace Flux
{
    /// <summary>
    /// Writes a fixed texture into the named shader property through the renderer event's material
    /// property block on every property update.
    /// </summary>
    [FEvent("Renderer/Set Texture", typeof(FRendererTrack))]
    public class FRendererTextureEvent : FRendererEvent
    {
        [SerializeField]
        private Texture _texture;

        protected override void ApplyProperty(float t)
        {
            // t is ignored, so each update writes the same texture.
            _matPropertyBlock.AddTexture(PropertyName, _texture);
        }
    }
}
