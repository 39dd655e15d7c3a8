using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using pocket.tencent.com;

/// <summary>
/// The gold lying in the Luck25 table's pool: spawns coins for the pool (one per coin of the pool
/// amount, at most MAX_POOL_GOLD) and at the end of a round flies them to the winners' heads, the
/// biggest winner first, then fades them out.
/// </summary>
public class Luck25TableGoldMgr : MonoBehaviour
{
    private const int MAX_POOL_GOLD = 40;

    public GameObject goldBasePrefab;

    float flyTime = 0.7f;
    float alphaTime = 0.6f;

    /// <summary>
    /// Removes the coins of the last round; an inactive template under this transform stays.
    /// </summary>
    public void ResetTableGold()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                Destroy(child.gameObject);
            }
        }
    }

    public void RandCreatePoolGold(Luck25Model model)
    {
        ResetTableGold();
        int goldNum = Mathf.Min(model.MainPoolGoldNum + model.SubPoolGoldNum, MAX_POOL_GOLD);
        for (int i = 0; i < goldNum; i++)
        {
            CreateGold(i);
        }
    }

    /// <summary>
    /// dataList comes sorted by won gold, largest first; each winner gets a share of the coins in
    /// proportion to what they won (at least one).
    /// </summary>
    public void GoldFlyToWiner(List<WinAniData> dataList)
    {
        if (dataList == null || dataList.Count == 0)
        {
            return;
        }
        List<Transform> golds = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                golds.Add(child);
            }
        }
        if (golds.Count == 0)
        {
            for (int i = 0; i < dataList.Count * 5; i++)
            {
                golds.Add(CreateGold(i).transform);
            }
        }

        long total = 0;
        for (int i = 0; i < dataList.Count; i++)
        {
            total += dataList[i].nWinGold;
        }

        int next = 0;
        float delay = 0f;
        for (int i = 0; i < dataList.Count && next < golds.Count; i++)
        {
            int share = total > 0 ? (int)(golds.Count * (long)dataList[i].nWinGold / total) : 1;
            if (share < 1 || i == dataList.Count - 1)
            {
                share = i == dataList.Count - 1 ? golds.Count - next : 1;
            }
            for (int j = 0; j < share && next < golds.Count; j++, next++)
            {
                if (dataList[i].dstPos != null)
                {
                    FlyTo(golds[next], dataList[i].dstPos.position, delay);
                }
                delay += Random.Range(0.01f, 0.03f);
            }
        }
        GameSound.Instance.Play("21_Gold.mp3", 1, false, SoundType.Type_Sound);
    }

    private GameObject CreateGold(int i)
    {
        GameObject goldGO = (GameObject)GameObject.Instantiate(goldBasePrefab);
        goldGO.SetActive(true);
        goldGO.name = "Gold_" + i;
        goldGO.transform.parent = this.transform;
        goldGO.transform.localScale = new Vector3(0.8f, 0.8f);
        goldGO.transform.localPosition = new Vector3(Random.Range(-60, 60), Random.Range(-30, 30), 0);
        goldGO.transform.localRotation = Quaternion.Euler(0, 0, Random.Range(-35, 35));
        return goldGO;
    }

    private void FlyTo(Transform gold, Vector3 end, float delay)
    {
        Sequence flySeq = DOTween.Sequence();
        flySeq.Append(gold.DOMove(gold.position, delay));
        flySeq.Append(gold.DOMove(end, flyTime));
        flySeq.AppendCallback(delegate()
        {
            Destroy(gold.gameObject);
        });
        TweenAlpha ta = gold.gameObject.AddComponent<TweenAlpha>();
        ta.to = 0;
        ta.delay = alphaTime + delay;
        ta.duration = 0.5f;
        ta.method = UITweener.Method.EaseOut;
        ta.PlayForward();
    }
}
