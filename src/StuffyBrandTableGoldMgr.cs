/*
 * Animates a burst of coins from one world position to another. CoinFly spawns coinNum clones of
 * goldBasePrefab as children, then gives each child a DOTween sequence: a wait, then a curved
 * three-point path, with an alpha fade that starts after a delay. The sequence for child 0 ends by
 * destroying the active children and calling the stored callback. onCallBack is a single field, so
 * a CoinFly started before the previous one ends replaces its callback.
 */
using UnityEngine;
using DG.Tweening;
using pocket.tencent.com;

public class StuffyBrandTableGoldMgr : MonoBehaviour
{
    //翻牌前后飞的耗时
    private float flyTime = 0.7f;

    private float AlphaTime = 0.6f;

    public GameObject goldBasePrefab;
    /// <summary>
    /// Wait before the first coin moves; each later coin adds 0.01 to 0.03 s on top of it.
    /// </summary>
    private float DelayDealerTime;
    private onFlyFinish onCallBack;
    public delegate void onFlyFinish();

    public void ResetTableGold()
    {
        // Only active children are destroyed. Destroy is deferred until the end of the frame, so
        // childCount and GetChild stay valid during the loop.
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform subTrans = transform.GetChild(i);
            if (subTrans.gameObject.activeSelf)
            {
                GameObject.Destroy(subTrans.gameObject);
            }
        }
    }

    private void SubTransTweenAlpha(Transform subTrans, float delay)
    {
        // Adds a new TweenAlpha on every call and fades the coin to 0 over 0.5 s after the given
        // delay.
        TweenAlpha MyTweenA = subTrans.gameObject.AddComponent<TweenAlpha>();
        MyTweenA.to = 0;
        MyTweenA.delay = delay;
        MyTweenA.duration = 0.5f;
        MyTweenA.method = UITweener.Method.EaseOut;
        MyTweenA.PlayForward();
    }

    public void RandCreatePoolGold(int nGoldNum)
    {
        for (int i = 0; i < nGoldNum; i++)
        {
            GameObject goldGameObject = Instantiate(goldBasePrefab) as GameObject;
            goldGameObject.SetActive(true);
            goldGameObject.transform.name = "Gold_" + i;
            goldGameObject.transform.parent = transform;
            goldGameObject.transform.localScale = new Vector3(0.8f, 0.8f);
            goldGameObject.transform.localPosition = new Vector3(0, 0);
            // The int overload of Random.Range excludes the maximum, so the tilt is a whole number
            // of degrees from -35 to 34.
            float rot = UnityEngine.Random.Range(-35, 35);

            Vector3 end = new Vector3(0, 0, 0);
            goldGameObject.transform.localPosition = end;
            goldGameObject.transform.localRotation = Quaternion.Euler(0, 0, rot);
        }
    }

    // COIN飞到中间点 DOPath
    //-------------------------------------------
    public void CoinFly(Vector3 start, Vector3 end, int coinNum = 40, onFlyFinish callback = null)
    {
        //筹码数量
        RandCreatePoolGold(coinNum);
        onCallBack = callback;

        //起点
        Vector3 startPos = start;
        //终点
        Vector3 endPosBase = end;

        float delayCoin = DelayDealerTime;

        float randomEndPos = 0.08f;//飞的终点范围
        float randomStartPos = 0.015f;//飞的起始点范围

        // The loop runs from the last child down, and the delay grows each step. Child 0 therefore
        // waits longest and, since every flight lasts flyTime, lands last.
        for (int i = this.transform.childCount - 1; i >= 0; i--)
        {
            Transform subTransRand = this.transform.GetChild(i);
            float randomX = UnityEngine.Random.Range(-randomStartPos, randomStartPos);
            float randomY = UnityEngine.Random.Range(-randomStartPos, randomStartPos);
            subTransRand.position = startPos;

            float randomEndPosX = UnityEngine.Random.Range(-randomEndPos, randomEndPos);
            float randomEndPosY = UnityEngine.Random.Range(-randomEndPos, randomEndPos);

            endPosBase = end + new Vector3(randomEndPosX, randomEndPosY, 0);//终点
            Vector3 dPos = endPosBase - startPos;
            // The curve's middle point is pushed perpendicular to the start-to-end line, flipped
            // when start lies right of end. The push is the distance divided by a random int of 9
            // or 10; for a distance of 1 and divisor 10, the middle shifts 0.1 sideways from the
            // midpoint.
            Vector3 mid = new Vector3(-dPos.y, dPos.x);
            mid = mid.normalized;
            if (startPos.x > endPosBase.x)
            {
                mid = -mid;
            }
            Vector3 medim = mid * Vector3.Distance(startPos, endPosBase) / UnityEngine.Random.Range(9, 11);
            Vector3 middle = medim + (endPosBase + startPos) / 2.0f;
            Vector3[] pathArr = { startPos, middle, endPosBase };


            Sequence subTransSeq = DOTween.Sequence();
            // Child 0 lands last, so its end callback clears all coins only after every coin has
            // arrived.
            if (i == 0)
            {
                // Moving to the coin's own position for delayCoin seconds acts as a pure wait
                // before the path starts.
                subTransSeq.Append(subTransRand.DOMove(subTransRand.position, delayCoin));
                subTransSeq.Append(subTransRand.DOPath(pathArr, flyTime, PathType.CatmullRom, PathMode.Full3D));

                subTransSeq.AppendCallback(OnCoinFlyEnd);

                // The fade starts AlphaTime (0.6 s) after the coin's wait, near the end of its 0.7
                // s flight, and its 0.5 s length runs past landing.
                SubTransTweenAlpha(subTransRand, AlphaTime + delayCoin);
            }
            else if (i == this.transform.childCount - 1)
            {
                subTransSeq.Append(subTransRand.DOMove(subTransRand.position, delayCoin));
                subTransSeq.Append(subTransRand.DOPath(pathArr, flyTime, PathType.CatmullRom, PathMode.Full3D));

                subTransSeq.AppendCallback(OnCoinFlyStart);

                SubTransTweenAlpha(subTransRand, AlphaTime + delayCoin);
            }
            else
            {
                subTransSeq.Append(subTransRand.DOMove(subTransRand.position, delayCoin));
                subTransSeq.Append(subTransRand.DOPath(pathArr, flyTime, PathType.CatmullRom, PathMode.Full3D));
                SubTransTweenAlpha(subTransRand, AlphaTime + delayCoin);
            }


            delayCoin += UnityEngine.Random.Range(0.01f, 0.03f);
        }

        //播放筹码掉落声音
        GameSound.Instance.Play("21_Gold.mp3", 1.0f);
    }

    private void OnCoinFlyEnd()
    {
        ResetTableGold();
        if (onCallBack != null)
        {
            onCallBack();
        }
    }

    void OnCoinFlyStart()
    {
    }
}
