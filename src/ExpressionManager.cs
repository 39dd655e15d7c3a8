/*
 * Tracks every expression effect that is playing, keyed by a running id, and advances each one
 * every frame. Effects that report they have ended are destroyed and dropped. PlayExpression
 * registers an effect only when its Play call succeeds. It records the effect's id under the
 * destination uin and, by default, also under the source uin. Those per-uin id lists are only
 * appended to here and are emptied in OnDestroy, so they can still hold ids that GetEffect now
 * resolves to null.
 */
using DG.Tweening;
using pocket.tencent.com;
using System.Collections.Generic;
using UnityEngine;
using com.tencent.branevik.happy28;

public class ExpressionManager : MonoBehaviour {
    //表情播放根节点
    public UIWidget RootWidget;
    /// <summary>
    /// Set in Awake and reset to null in OnDestroy, so callers only reach a live manager.
    /// </summary>
    public static ExpressionManager Instance;
    
    //魔法表情配置Id
    public int ChatCfgId = 301;

    private Dictionary<uint, ExpressionEffect> _effects = new Dictionary<uint, ExpressionEffect>();
    private Dictionary<uint, List<uint>> _dicUinToEffects = new Dictionary<uint, List<uint>>();
    /// <summary>
    /// Incremented on every PlayExpression call, even when Play fails, so a failed effect still
    /// uses up an id.
    /// </summary>
    private uint _effectIdBase = 1;
    /// <summary>
    /// Reused scratch buffer: ended effects are collected here first because removing from _effects
    /// while enumerating it would throw.
    /// </summary>
    private List<ExpressionEffect> _tempEffects = new List<ExpressionEffect>();

    public Dictionary<uint, List<uint>> GetEffects() {
        return _dicUinToEffects;
    }

    void Awake() {
        Instance = this;
    }

    public void PlayExpression(TChatCfg chatCfg, uint srcUin, Vector2 srcPos, uint destUin, Vector2 destPos, bool hasTwoDir = false, bool AddSrc = true) {
        ExpressionEffect effect = new ExpressionEffect(_effectIdBase++, chatCfg, srcPos, destPos, this.transform, hasTwoDir);
        if (effect.Play()) {
            _effects.Add(effect.EffectId, effect);
            List<uint> effectIds = null;
            if (AddSrc) {
                if (!_dicUinToEffects.TryGetValue(srcUin, out effectIds)) {
                    effectIds = new List<uint>();
                    _dicUinToEffects.Add(srcUin, effectIds);
                }
                effectIds.Add(effect.EffectId);
            }
            // When srcUin equals destUin and AddSrc is true, the same id is appended twice to that
            // uin's list.
            if (!_dicUinToEffects.TryGetValue(destUin, out effectIds)) {
                effectIds = new List<uint>();
                _dicUinToEffects.Add(destUin, effectIds);
            }
            effectIds.Add(effect.EffectId);
        }
    }

    public ExpressionEffect GetEffect(uint id) {
        ExpressionEffect effect = null;
        _effects.TryGetValue(id, out effect);
        return effect;
    }

    void Update() {
        _tempEffects.Clear();
        var enumerator = _effects.GetEnumerator();
        while (enumerator.MoveNext()) {
            var pair = enumerator.Current;
            var effect = pair.Value;
            effect.Update();
            if (effect.IsEnd()) {
                _tempEffects.Add(effect);
            }
        }

        // Destroy runs before the entry is removed, so each ended effect is torn down exactly
        // once.
        for (int i = 0; i < _tempEffects.Count; i++) {
            _tempEffects[i].Destroy();
            _effects.Remove(_tempEffects[i].EffectId);
        }
    }

    void OnDestroy() {
        var enumerator = _effects.GetEnumerator();
        while (enumerator.MoveNext()) {
            var pair = enumerator.Current;
            var effect = pair.Value;
            effect.Destroy();
        }
        _effects.Clear();
        _dicUinToEffects.Clear();
        Instance = null;
    }
}
