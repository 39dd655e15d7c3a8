/*
 * Static helpers for device vibration, bold text markup, sound playback and moving a transform
 * under a new parent, plus three instance helpers that play, stop and query arrays of UITweener.
 * The sound helper fills placeholders in a file name template: {0} with a random number and {1}
 * with a gender word. It plays at once when no player uin is given, or after an asynchronous
 * profile lookup when one is given.
 */
using com.tencent.branevik.happy28;
using System;
using UnityEngine;
using DG.Tweening;
using LitJson;

using pocket.tencent.com;


public class GameUtil
{
    #region Vibrater

    public static void Vibrate()
    {
        Handheld.Vibrate();
    }

    #endregion

    #region Tween

    /// <summary>
    /// With reset, each tweener restarts from its start before playing forward; an empty array
    /// returns at once.
    /// </summary>
    void PlayTweens(UITweener[] tws, bool reset = false)
    {
        if (tws.Length <= 0)
        {
            return;
        }

        for (int i = 0; i < tws.Length; ++i)
        {
            if (reset)
            {
                tws[i].ResetToBeginning();
            }
            tws[i].PlayForward();
        }
    }

    /// <summary>
    /// Stops by disabling each tweener component, leaving it at its current point rather than
    /// resetting it.
    /// </summary>
    void StopTweens(UITweener[] tws)
    {
        if (tws.Length <= 0)
        {
            return;
        }

        for (int i = 0; i < tws.Length; ++i)
        {
            tws[i].enabled = false;
        }
    }

    /// <summary>
    /// True if any tweener in the array is still enabled; false for an empty array.
    /// </summary>
    bool IsPlayingTweens(UITweener[] tws)
    {
        if (tws.Length <= 0)
        {
            return false;
        }

        for (int i = 0; i < tws.Length; ++i)
        {
            if (tws[i].enabled)
            {
                return true;
            }
        }

        return false;
    }

    public static string Text2Bold(string str)
    {
        if (null == str)
        {
            return null;
        }
        // Wraps the text in [b]...[/b] markup; null stays null rather than becoming markup.
        return string.Format("[b]{0}[/b]", str);
    }


    #endregion

    #region Sound


    /// <summary>
    /// 播放音效
    /// </summary>
    /// <param name="soundFileName">音效文件名（不含扩展名。如果有随机化，则含"{0}"参数位）</param>
    /// <param name="randomMin">随机数最小值。为负则不做随机化</param>
    /// <param name="randomMax">随机数最大值。为负则不做随机化</param>
    public static void PlaySoundInGame(string soundFileName, int randomMin, int randomMax, UInt32 uin = 0)
    {
        Log.D(ELogTag.SoundPlay, "GameUti->PlaySoundInGame() fileName={0} min={1} max={2} uin={3}", soundFileName, randomMin, randomMax, uin);
        string fileName = soundFileName;
        // Randomization runs only when both bounds are zero or more; reversed bounds are swapped
        // first, so 5 and 2 become 2 and 5.
        if (randomMin >= 0 && randomMax >= 0)
        {
            // 给予随机值。
            if (randomMin > randomMax)
            {
                // 确保传参合理化。
                int temp = randomMin;
                randomMin = randomMax;
                randomMax = temp;
            }

            // Unity's integer Random.Range excludes its upper bound, so adding one makes max
            // reachable: min 1, max 3 gives 1 to 3, and "hit_{0}" becomes "hit_2" for a roll of 2.
            int val = UnityEngine.Random.Range(randomMin, randomMax + 1);
            if (val == (randomMax + 1))
            {
                val = randomMax;
            }
            fileName = fileName.Replace("{0}", val.ToString());
        }


        // With a uin, playback waits for the profile callback; if the profile is null the {1}
        // placeholder is left unreplaced in the name.
        if (uin > 0)
        {
            DataReader.GetInstance().GetPlayerProfile(uin, (getPlayer) =>
            {
                if (null != getPlayer)
                {
                    // Gender value 2 picks the "famale" token; any other value picks "male".
                    if (getPlayer.iGender == 2)
                    {
                        fileName = fileName.Replace("{1}", "famale");
                    }
                    else
                    {
                        fileName = fileName.Replace("{1}", "male");
                    }
                }

                pocket.tencent.com.GameSound.Instance.Play(fileName, 1.0f, false, SoundType.Type_Sound);
            }
            , false);
        }
        else
        {
            pocket.tencent.com.GameSound.Instance.Play(fileName, 1.0f, false, SoundType.Type_Sound);
        }
    }
    #endregion

    #region Transform

    /// <summary>
    /// 切换父节点
    /// </summary>
    /// <param name="target"></param>
    /// <param name="parent"></param>
    /// <param name="resetTrsm"></param>
    public static void ChangeParent(Transform target, Transform parent, bool resetTrsm = true)
    {
        // A null target or parent makes this a no-op.
        if (target == null || parent == null)
        {
            return;
        }

        // The layer is copied from the parent so the moved object renders with the same camera
        // layer; resetTrsm then zeroes the local rotation and position and sets the scale to one.
        target.gameObject.layer = parent.gameObject.layer;
        target.parent = parent;
        if (resetTrsm)
        {
            target.localScale = Vector3.one;
            target.localEulerAngles = Vector3.zero;
            target.localPosition = Vector3.zero;
        }
    }

    #endregion
}
