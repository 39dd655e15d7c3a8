/*
 * Plays a two-stage expression effect: an object flies from a source point to a destination, then
 * an impact animation plays there. The constructor stores the config and positions. Play loads and
 * instantiates the effect asset, ties its render queues to the manager's root widget, and shows
 * the first stage. A coroutine then switches the status to FirstStage after 0.2 seconds and plays
 * the first sound. The class is not a MonoBehaviour, so its owner must call Update every frame;
 * Update moves the object, switches to the second stage on arrival, and sets the end flag once the
 * second clip has run its length.
 */
using pocket.tencent.com;
using System.Collections;
using UnityEngine;
/// <summary>
/// 单元表情基类.
/// </summary>
public class ExpressionEffect
{
    public uint EffectId;
    private com.tencent.branevik.happy28.TChatCfg _chatCfg;

    private Asset _asset;
    private const float MoveTime = 0.5f;

    private Vector2 _srcPosition;
    private Vector2 _destPosition;
    private Transform _rootTransform;

    private Transform _topTransform;
    private Transform _firstTransform;
    private Transform _moveTransform;
    private Transform _secondTransform;

    private Animation _secondAnim;

    /// <summary>
    /// Starts true, so an effect whose Play failed or never ran reports as ended; Play clears it
    /// only after every setup step has succeeded.
    /// </summary>
    private bool _isEnd = true;
    /// <summary>
    /// Stays Inited during the 0.2 second delay, so Update does not move anything until
    /// DelayMoveCoroutine sets FirstStage.
    /// </summary>
    private EffectStatus _status;
    /// <summary>
    /// Time.time when the second stage began; Update compares the elapsed time with the second
    /// clip's length.
    /// </summary>
    private float _secondStartTime;

    private bool _hasTwoDir = false;

    private string _firstSound;
    private string _secondSound;

    private float _moveSpeed = 1800; // 飞行状态的速度为1800.

    public ExpressionEffect(uint id, com.tencent.branevik.happy28.TChatCfg chatCfg, Vector2 srcPos, Vector2 destPos, Transform parent, bool hasTwoDir = false)
    {
        EffectId = id;

        _chatCfg = chatCfg;
        _srcPosition = srcPos;
        _destPosition = destPos;
        _rootTransform = parent;
        // A content name containing _twodir has that marker replaced with _L or _R in Play,
        // depending on which way the effect flies.
        if (chatCfg.Content.Contains("_twodir"))
        {
            _hasTwoDir = true;
        }
        else { _hasTwoDir = false; }

        // Config key 399 flies at 1000 units per second instead of the default 1800.
        if (chatCfg.Key == 399)
        {
            _moveSpeed = 1000f;
        }
    }

    public bool Play()
    {
        // Every failure returns false before _isEnd is cleared, so a caller polling IsEnd sees the
        // effect as already finished.
        if (_chatCfg == null)
        {
            Log.E(ELogTag.Luck25, "TChatCfg is null.");
            return false;
        }

        // The voice field is read as "first,second" and used only when it has exactly two comma
        // parts; a part equal to "none" in any case means silence. For example, "a.wav,NONE" gives
        // first sound a.wav and no second sound, while a value without a comma leaves both sounds
        // unset.
        string sound = _chatCfg.VoiceFamale; 
        if (!string.IsNullOrEmpty(sound))
        {
            string[] sounds = sound.Split(new char[1] { ',' });
            if (sounds.Length == 2)
            {
                _firstSound = sounds[0];
                if (_firstSound.ToLower().Equals("none"))
                {
                    _firstSound = string.Empty;
                }
                _secondSound = sounds[1];
                if (_secondSound.ToLower().Equals("none"))
                {
                    _secondSound = string.Empty;
                }
            }
        }
        
        // 判断是否存在左右两个方向
        string res = _chatCfg.Content;
        if (_hasTwoDir)
        {
            // A destination left of the source (negative x difference) picks _L; otherwise _R is
            // used, including a purely vertical flight where the x difference is zero.
            Vector2 dir = _destPosition - _srcPosition;
            if (dir.x < 0)
            {
                res = res.Replace("_twodir", "_L");
            }
            else
            {
                res = res.Replace("_twodir", "_R");
            }
        }
        if (ExpressionManager.Instance == null || ExpressionManager.Instance.RootWidget == null)
        {
            Log.E(ELogTag.Luck25, "ExpressionManager.Instance is null. or RootWidget?");
            return false;
        }
        _asset = AssetManager.GetInstance().LoadAsset(res, eAssetType.Effect, null);
        if (_asset == null || _asset.Value == null)
        {
            return false;
        }

        GameObject goEffect = _asset.Instantiate() as GameObject;
        if (goEffect == null)
        {
            return false;
        }
        // Inited means the instance exists and is positioned but not yet moving.
        _status = EffectStatus.Inited;
        _topTransform = goEffect.transform;
        _topTransform.parent = _rootTransform;
        _topTransform.localPosition = Vector3.zero;
        _topTransform.localScale = Vector3.one;
        _topTransform.rotation = Quaternion.identity;

        // The prefab must contain "first", "first/MoveObj" and "second"; if any one is missing,
        // the effect does not start.
        _firstTransform = _topTransform.FindChild("first");
        _moveTransform = _topTransform.Find("first/MoveObj");
        _secondTransform = _topTransform.FindChild("second");
        if (_firstTransform == null
            || _secondTransform == null
            || _moveTransform == null)
        {
            Log.E(ELogTag.Luck25, "ExpressionEffect.Play");
            return false;
        }

        // The Animation on the second stage's first child supplies the clip whose length decides
        // when Update ends the effect.
        Transform tParticle = _secondTransform.GetChild(0);
        if (tParticle == null)
        {
            return false;
        }

        _secondAnim = tParticle.GetComponent<Animation>();
        if (_secondAnim == null)
        {
            Log.E(ELogTag.Luck25, "ExpressionEffect.Play, Animation not found");
            return false;
        }

        // 挂载下层特效.
        var baseWidget = ExpressionManager.Instance.RootWidget;

        // Each RenderQueueToWidget in the instance is bound to the root widget and its offset is
        // raised by 150. The offset is added rather than set, so this step runs once per instance.
        var q2w = _topTransform.GetComponentsInChildren<RenderQueueToWidget>();
        if (q2w != null)
        {
            for (int i = 0; i < q2w.Length; i++)
            {
                q2w[i].Widget = baseWidget;
                q2w[i].RendererQ_Offset += 150;
            }
        }
            
        // The first stage becomes visible at the source immediately, although movement waits for
        // the coroutine.
        SwitchFirstStage();
        _isEnd = false;

        CoroutineManager.Instance.StartCoroutine(DelayMoveCoroutine(0.2f));
        return true;
    }

    /// <summary>
    /// After the delay, plays the first sound at volume 0.3 and moves the status to FirstStage,
    /// which lets Update start the flight.
    /// </summary>
    private IEnumerator DelayMoveCoroutine(float time)
    {
        yield return new WaitForSeconds(time);
        if (!string.IsNullOrEmpty(_firstSound))
        {
            GameSound.Instance.Play(_firstSound, 0.3f, false, SoundType.Type_Sound, true);
        }
        _status = EffectStatus.FirstStage;
    }

    // 切换动画阶段
    private void SwitchFirstStage()
    {
        // Restarts the first stage's visuals, hides the second stage, places MoveObj at the
        // source, and places an optional TargetObj child at the destination.
        _firstTransform.gameObject.SetActive(true);
        PlayEffect(_firstTransform);
        _secondTransform.gameObject.SetActive(false);
        _moveTransform.position = _srcPosition;

        Transform t = _firstTransform.FindChild("TargetObj");
        if(t)
        {
            t.position = _destPosition;
        }
    }
    private void SwitchSecondStage()
    {
        // The status is set before anything else, so the next Update runs the clip timer instead
        // of the movement code.
        _status = EffectStatus.SecondStage;

        _firstTransform.gameObject.SetActive(false);
        _secondTransform.gameObject.SetActive(true);
        _secondTransform.position = _destPosition;
        PlayEffect(_secondTransform);

        _secondAnim.Play();
        _secondStartTime =  Time.time;
        if (!string.IsNullOrEmpty(_secondSound))
        {
            GameSound.Instance.Play(_secondSound, 1, false, SoundType.Type_Sound, true);
        }
    }

    /// <summary>
    /// Walks the subtree depth-first and restarts every renderer, animation and particle system it
    /// finds from time zero, so a reused stage replays from the start.
    /// </summary>
    public void PlayEffect(Transform particleTransform)
    {
        if (particleTransform == null)
            return;

        particleTransform.gameObject.SetActive(true);

        Renderer render = particleTransform.gameObject.GetComponent<Renderer>();

        if (render is MeshRenderer)
        {
            render.enabled = true;

            if (particleTransform.gameObject.GetComponent<NcSpriteAnimation>() != null)
                particleTransform.gameObject.GetComponent<NcSpriteAnimation>().ResetAnimation();
        }

        if (render is SkinnedMeshRenderer)
            render.enabled = true;

        if (render is TrailRenderer)
            render.enabled = true;

        Animation goAnimation = particleTransform.gameObject.GetComponent<Animation>();
        if (goAnimation != null)
        {
            goAnimation.Stop();
            AnimationClip curClip = goAnimation.clip;
            if (curClip != null)
            {
                // Registers the clip under its own name when the animation lacks a state for it,
                // so the Play call by name can find it.
                if (goAnimation[curClip.name] == null)
                    goAnimation.AddClip(curClip, curClip.name);

                // Outside play mode, only the clip's first frame is sampled instead.
                if (Application.isPlaying)
                    goAnimation.Play(curClip.name);
                else
                    particleTransform.gameObject.SampleAnimation(curClip, 0);
            }
        }

        ParticleSystem particle = particleTransform.gameObject.GetComponent<ParticleSystem>();
        if (particle != null)
        {
            ParticleSystemRenderer particleRenderer = (ParticleSystemRenderer)particle.renderer;
            // Mesh-mode particle renderers are re-enabled, and so are stretched ones simulated in
            // local space.
            if ((particleRenderer.renderMode == ParticleSystemRenderMode.Mesh)
                || (particle.simulationSpace == ParticleSystemSimulationSpace.Local && particleRenderer.renderMode == ParticleSystemRenderMode.Stretch))
                particle.renderer.enabled = true;

            // Stopping and clearing the children as well, then resetting time, makes the whole
            // particle tree restart from an empty state.
            particle.Stop(true);
            particle.Clear(true);
            particle.time = 0;
            particle.enableEmission = true;
            particle.Play(true);
        }

        int nChildCount = particleTransform.childCount;
        if (nChildCount != 0)
        {
            for (int i = 0; i < nChildCount; i++)
            {
                PlayEffect(particleTransform.GetChild(i));
            }
        }
    }

    public void Update()
    {
        // If the instance was destroyed elsewhere while the effect was active, the effect ends
        // here instead of touching a missing transform.
        if (_status != EffectStatus.None && _topTransform == null)
        {
            SetEnd();
            return;
        }
        switch (_status)
        {
            case EffectStatus.FirstStage:
                {
                    // 朝终点不断前行,直到与目标点距离小于一定距离
                    var v2cur = (Vector2)_moveTransform.localPosition;
                    // The destination is converted into the first stage's local space so it can be
                    // compared with MoveObj's local position.
                    var v2dest = (Vector2)_firstTransform.InverseTransformPoint(_destPosition);
                    var diff = v2dest - v2cur;
                    // Step length is speed times frame time; for example, 1800 × 0.016 s moves
                    // 28.8 units along the direction to the target.
                    var v2posCur = v2cur + diff.normalized * _moveSpeed * Time.deltaTime;

                    var toolong = v2dest - v2posCur;
                    // Arrival is when less than 5 units remain or the step overshot; a negative
                    // dot product means the remaining vector now points against the original
                    // direction. The object then snaps to the destination.
                    if (toolong.magnitude < 5 || Vector2.Dot(diff, toolong) < 0)
                    {
                        _moveTransform.position = _destPosition;

                        SwitchSecondStage();
                    }
                    else
                    {
                        _moveTransform.localPosition = v2posCur;
                    }
                    break;
                }
            case EffectStatus.SecondStage:

                // The effect ends once more seconds than the clip length have passed since the
                // second stage started.
                if ((Time.time - _secondStartTime) > _secondAnim.clip.length)
                {
                    _status = EffectStatus.None;
                    _isEnd = true;
                }
                break;
            default:
                break;
        }
    }
    public void Destroy()
    {
        if (CoroutineManager.Instance)
        {
            CoroutineManager.Instance.StopCoroutine(DelayMoveCoroutine(MoveTime));
        }
        // 释放特效内容，卸载渲染对象下的GameObject以及贴图等.
        if (_asset != null && _topTransform != null)
        {
            AssetManager.GetInstance().DisposeAssetInstance(_asset, _topTransform.gameObject, true);
        }
    }

    /// <summary>
    /// Forces the end state, after which Update does nothing.
    /// </summary>
    public void SetEnd()
    {
        _status = EffectStatus.None;
        _isEnd = true;
    }
    public bool IsEnd()
    {
        return _isEnd;
    }

    public enum EffectStatus
    {
        None = 0,
        Inited = 1,
        FirstStage = 2,
        SecondStage = 3,
    }
}
