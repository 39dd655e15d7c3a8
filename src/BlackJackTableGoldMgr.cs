/*
 * Plays a coin-flight effect. CoinFly clones the coin prefab under this object, puts each clone at
 * the start point and sends it along a curved path to a jittered end point, staggering start times
 * and fading each coin out. When the coin at child index 0, which gets the longest delay, arrives,
 * every active child is destroyed and the stored callback runs. Only one callback is held, so a
 * new CoinFly replaces a pending one.
 */
using UnityEngine;
using DG.Tweening;
using pocket.tencent.com;

public class BlackJackTableGoldMgr : MonoBehaviour {
    public GameObject goldBasePrefab;
    //当庄家翻完牌后，会有个延迟，再飞筹码
    private float DelayDealerTime = 0.0f;

    float flyTime = 0.7f;
    float AlphaTime = 0.6f;
    onFlyFinish onCallBack = null;

    //使用后的回收操作
    public void ResetTableGold()
    {
        for(int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                // Inactive children are kept. Destroy takes effect after the current frame, so the
                // child count stays stable while the loop walks it.
                Destroy(child.gameObject);
            }

        }
    }

    private void SubTransTweenAlpha(Transform subTrans,float delay)
    {
        // Adds a new fade-to-transparent tween that starts after the given delay and lasts 0.5
        // seconds.
        TweenAlpha ta = subTrans.gameObject.AddComponent<TweenAlpha>();
        ta.to = 0;
        ta.delay = delay ;
        ta.duration = 0.5f;
        ta.method = UITweener.Method.EaseOut;
        ta.PlayForward();
    }
    //随机生成金币到Local Plane中
   public void RandCreatePoolGold(int nGoldNum)
    {
        for(int i = 0; i < nGoldNum; i++)
        {
            
            GameObject goldGO = (GameObject)GameObject.Instantiate(goldBasePrefab);
            goldGO.SetActive(true);
            goldGO.name = "Gold_" + i;

            goldGO.transform.parent = this.transform;
            goldGO.transform.localScale = new Vector3(0.8f, 0.8f);

            //重置位置到中心点
            goldGO.transform.localPosition = Vector3.zero;

                                   
            // The integer overload of Random.Range gives a whole-number tilt from -35 to 34
            // degrees.
            float nAngle = Random.Range(-35, 35); 


            Vector3 pos = new Vector3(0, 0, 0);
            goldGO.transform.localPosition = pos;
            goldGO.transform.localRotation = Quaternion.Euler(0, 0, nAngle);

        }
    }

    public void CoinFly( Vector3 start, Vector3 end, int coinNum = 40, onFlyFinish callback = null)
    {
        //创建相应的筹码，设置位置信息
        RandCreatePoolGold(coinNum);

        onCallBack = callback;
        Vector3 selectPos = start;
        Vector3 targetPos = end;

        float delayTime = DelayDealerTime;

        float disx = 0.08f;
        float disy = 0.015f;

        //位置偏移
        for (int i = transform.childCount - 1; i >= 0;i--)
        {
            Transform child = transform.GetChild(i);
            float offx = Random.Range(-disy, disy);
            float offy = Random.Range(-disy, disy);

            child.position = selectPos;

            float offxx = Random.Range(-disx, disx);
            float offyy = Random.Range(-disx, disx);
            // Each coin lands within 0.08 of the end point on x and y, so the coins spread out.
            targetPos = end + new Vector3(offxx, offyy, 0);

            Vector3 temp = targetPos - selectPos;

            // The control point sits off the midpoint along the perpendicular to the flight. It is
            // flipped when the coin moves left so the arc bows the same way, and its offset is the
            // distance divided by 9 or 10. A flight from (0,0) to (1,0) gives (0.5,0.1).
            Vector3 aSide = new Vector3(-temp.y, temp.x);
            aSide = aSide.normalized;

            if (selectPos.x > targetPos.x)
            {
                aSide = -aSide;
            }

            Vector3 center = aSide * Vector3.Distance(selectPos, targetPos) / Random.Range(9, 11);
            aSide = center + (targetPos + selectPos) / 2;

            Vector3[] routeToEnd = { targetPos, aSide, aSide };

            Sequence goldFlySeq = DOTween.Sequence();

            if (i == 0)
            {
                // A move to the coin's own position acts as a pause of delayTime before the
                // flight. The fade begins 0.6 seconds after that pause, so it starts during the
                // 0.7-second flight.
                goldFlySeq.Append(child.DOMove(child.position, delayTime));
                goldFlySeq.Append(child.DOPath(routeToEnd, flyTime, PathType.CubicBezier, PathMode.Sidescroller2D));
                goldFlySeq.AppendCallback(this.OnCoinFlyEnd);
                SubTransTweenAlpha(child, AlphaTime + delayTime);
            }
            else if (i == transform.childCount - 1)
            {
                goldFlySeq.Append(child.DOMove(child.position, delayTime));
                goldFlySeq.Append(child.DOPath(routeToEnd, flyTime, PathType.CubicBezier, PathMode.Sidescroller2D));
                goldFlySeq.AppendCallback(this.OnCoinFlyStart);

                SubTransTweenAlpha(child, AlphaTime + delayTime);
            }
            else
            {
                goldFlySeq.Append(child.DOMove(child.position, delayTime));
                goldFlySeq.Append(child.DOPath(routeToEnd, flyTime, PathType.CubicBezier, PathMode.Sidescroller2D));
                
                SubTransTweenAlpha(child, AlphaTime + delayTime);
 
            }

            delayTime += Random.Range(0.01f, 0.03f);

        }
        GameSound.Instance.Play("21_Gold.mp3", 1, false, SoundType.Type_Sound);

    }

    #region 协程相关
    void OnCoinFlyEnd()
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
    #endregion
    public delegate void onFlyFinish();
}
