/*
 * Animates betting chips on the table. The idle chips wait under the "remove" child, which acts as
 * a pool; when it is empty, new chips are instantiated from goldRenderBasePrefab. Chips are
 * parented under a named pool child such as index0_big and flown along a three-point DOTween path.
 * Betting, settlement and moving all go through RandCreatePoolGold and FlyCoin, and any chip that
 * leaves a pool is reparented to "remove" first so it can be reused. GetCoinNumByCount turns a
 * money amount into a visual chip count, using a table chosen by CoinConverType. Awake must run
 * before the other calls, because it resolves the remove transform that most methods rely on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using pocket.tencent.com;

public class HundredGameGoldMgr : MonoBehaviour
{
    /// <summary>
    /// Seconds added to a coin's start delay before its fade-out begins; FlyCoin passes AlphaTime
    /// plus delayTime to SubTransTweenAlpha.
    /// </summary>
    private float AlphaTime = 0.6f;

    public delegate void OnFlyFinish();

	private const int BaseDepth = 20;
    /// <summary>
    /// Sorting order for the next batch of bet chips. BettingCoin post-increments it, so later bets
    /// draw above earlier ones, and ResetTableGold sets it back to BaseDepth.
    /// </summary>
    private int depth = BaseDepth;
    /// <summary>
    /// Bounds of the extra stagger added between consecutive coins, so a batch leaves one coin
    /// after another instead of all together.
    /// </summary>
    private float randomTimeStart = 0.03f;
    private float randomTimeEnd = 0.07f;
    /// <summary>
    /// Half-widths of the random scatter around a pool centre: wide in X and narrow in Y, so the
    /// chips spread into a flat band.
    /// </summary>
    private float randSizeX = 0.3f;   
    private float randSizeY = 0.055f;

    public UIWidget Widget;
    public int RendererQ_Offset = 0;
    
    private int _currentWidgetRendererQ = -1;

    public List<Renderer> renderCache;
    
    public GameObject goldBasePrefab;
    public GameObject goldRenderBasePrefab;

    /// <summary>
    /// Start delay of the first coin in BettingCoin; each later coin adds GetRandomDelayTime on top
    /// of it.
    /// </summary>
    private float DelayDealerTime;

    float GetRandomDelayTime()
    {
        return Random.Range(randomTimeStart, randomTimeEnd);
    }

    /// <summary>
    /// Shared result buffer for RandCreatePoolGold. It is cleared on every call, so a list returned
    /// earlier changes when the method runs again.
    /// </summary>
    private List<GameObject> goldObjects = new List<GameObject>();

    //随机中选取
    public enum CoinConverType
    {
        /// <summary>
        /// Selects which threshold table GetCoinNumByCount uses.
        /// </summary>
        XiaZhu = 0,
        AutoXiaZhu,       // 自动下注
        JieSuan,        // 结算时定位点
        JinFang,        // 进场时定位点
    }

    /// <summary>
    /// Holds the callback from the latest BettingCoin call. A newer bet overwrites it before the
    /// earlier coins land, so OnCoinFlyEnd calls whichever callback was set last.
    /// </summary>
    private OnFlyFinish onFinishCallBack = null;

    private void Awake()
    {
        // Resolves a sibling widget by path under the parent; if that path is missing,
        // GetComponent on the null result throws.
        Widget = transform.parent.Find("index0_big/bg").GetComponent<UIWidget>();
        // The remove child is the idle-chip pool: RandCreatePoolGold takes chips from it, and
        // every removal path puts chips back into it.
        remove = this.transform.Find("remove");
    }
    Transform remove;

    /// <summary>
    /// 清桌面
    /// </summary>
    public void ResetTableGold(bool checkRemove = true)
    {
        // Walks each pool child and moves its active chips into remove, hiding them with zero
        // alpha. GetChild(0) is read each time because reparenting shifts the remaining children
        // down, and num is captured first so the loop stops after the original count. With
        // checkRemove set, the remove child itself is skipped.
        for (int i = 0; i < this.transform.childCount; i++)
        {
            Transform point = this.transform.GetChild(i);
            int num = point.childCount;
            if (checkRemove)
            {
                for (int j = 0; j < num && point != this.remove; j++)
                {
                    Transform temp = point.GetChild(0);
                    if (temp && temp.gameObject.activeSelf == true)
                    {
                        temp.transform.parent = this.remove;
                        temp.transform.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    }
                }
            }
            else
            {
                for (int j = 0; j < num; j++)
                {
                    Transform temp = point.GetChild(0);
                    if (temp && temp.gameObject.activeSelf == true)
                    {
                        temp.transform.parent = this.remove;
                        temp.transform.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    }
                }
            }
        }

        // Resets every idle chip to the base sorting order, so reused chips start on the bottom
        // layer.
        for (int i = 0; i < remove.childCount; i++)
        {
            Transform tempFather = remove.GetChild(i);
            if (tempFather)
            {
                tempFather.GetComponent<SpriteRenderer>().sortingOrder = 20;
            }
        }

        // Lets the next bet start again at BaseDepth.
        this.depth = BaseDepth;
    }

    /// <summary>
    /// 缓存子对象透明度
    /// </summary>
    void SubTransTweenAlpha(Transform subTrans, float delay, CoinFlyType flyType)
    {
        //飞礼物的类型暂时不用
        if (flyType == CoinFlyType.LIWU || flyType == CoinFlyType.BETTING)
        {
            // Bet and gift coins keep full alpha after they land; only the other fly types, such
            // as RESULT, fade out.
            return;
        }

        StartCoroutine(DoColorOut(subTrans, delay));
    }

    //处理透明度
    IEnumerator DoColorOut(Transform subTrans, float delay)
    {
        // Waits until the fade should start, then fades the sprite to zero over half a second
        // without moving or reparenting it.
        yield return new WaitForSeconds(delay);
        subTrans.GetComponent<SpriteRenderer>().DOFade(0, 0.5f);
    }

    /// <summary>
    /// 从对象池中创建金币的父节点并处理重叠
    /// 随机对象池中创建n个GameObject并按层级排序并放入离队列
    /// </summary>
    /// <returns>list:active的游戏对象</returns>
    List<GameObject> RandCreatePoolGold(long nGoldNum, string seat, int depth = 20)
    {
        // For each requested chip, this reuses the first idle child of remove, or instantiates a
        // new sprite and records its renderer in renderCache. It then resets the chip's name,
        // parent, scale, sprite, colour and sorting order. Example: nGoldNum 3 with one idle chip
        // reuses that chip and instantiates two more.
        goldObjects.Clear();
      
        for (long i = 0; i < nGoldNum; i++)
        {
            GameObject goldTemp = null;

			if (remove.childCount > 0)
			{
				goldTemp = remove.GetChild(0).gameObject;
			}
			else
			{
				GameObject goldPrefab = goldRenderBasePrefab;
				goldTemp = Instantiate(goldPrefab) as GameObject;
				renderCache.Add(goldTemp.GetComponent<SpriteRenderer>());
			}

            goldTemp.SetActive(true);
            goldTemp.transform.name = "Gold_" + i;
            // If no pool child has the name in seat, this line throws.
            goldTemp.transform.parent = transform.Find(seat).transform;

            //改变大小
            goldTemp.transform.localScale = new Vector3(20, 20);
            goldTemp.transform.localPosition = Vector3.zero;

            //修改属性
            goldTemp.transform.GetComponent<SpriteRenderer>().sprite = CoinSp[Random.Range(0, CoinSp.Length)];
            goldTemp.transform.GetComponent<SpriteRenderer>().color = Color.white;
            goldTemp.transform.GetComponent<SpriteRenderer>().DOFade(1, 0);
			goldTemp.transform.GetComponent<SpriteRenderer>().sortingOrder = depth;
			
			//暂时放到中心位置
			Vector3 goldPos = new Vector3(0,0,0);

			goldTemp.transform.localPosition = goldPos;
            //加入到数组中
            goldObjects.Add(goldTemp);
        }
        return goldObjects;
    }
    //刷新筹码显示
    public void RefreshCoins(string poolName, long coinCount = 1)
    {
        //根据下注金额与配置比较获取筹码数量
        long coinNum = GetCoinNumByCount(coinCount, CoinConverType.JinFang);

        // Places the chips at once using the JinFang table, with no flight. For example, 60000
        // gives 20 to 29 chips, each scattered within randSizeX and randSizeY of the pool centre.
        List<GameObject> goldObjs = RandCreatePoolGold(coinNum, poolName, BaseDepth);

        Vector3 targetPos = GetPoolPosByPoolName(poolName);
        for (int i = 0; i < goldObjs.Count; i++)
        {
            //随机偏移量
            float ofX = Random.Range(-randSizeX, randSizeX);
            float ofY = Random.Range(-randSizeY, randSizeY);
            Vector3 temp = targetPos + new Vector3(ofX, ofY, 0);
            goldObjs[i].transform.position = temp;
        }

    }
    //下注筹码飞行
    public void BettingCoin(int seatId, string poolName, long coinCount = 1, bool isConverse = true, bool isAutoBet = false, OnFlyFinish callback = null)
    {
        //变换为筹码的数量
        long coinNum = 0;
        // When isConverse is false, coinCount is used as the chip count itself.
        if (isConverse)
        {
            if (isAutoBet)
            {
                coinNum = GetCoinNumByCount(coinCount, CoinConverType.AutoXiaZhu);
            }
            else
            {
                coinNum = GetCoinNumByCount(coinCount, CoinConverType.XiaZhu);
            }
        }
        else
        {
            coinNum = coinCount;
        }

        // Zero chips, which includes any amount of 0 or less, leaves both the table and the stored
        // callback untouched.
        if (coinNum == 0)
        {
            return;
        }

        //创建个数对应的筹码数目 并飞到对应的位置
        int beforCount = this.transform.Find(poolName).childCount;
        // depth++ passes the current depth and then raises it, so each batch of bet chips draws
        // above the one before.
        List<GameObject> goldObjs = RandCreatePoolGold(coinNum, poolName, depth++);

        onFinishCallBack = callback;

        int beforeNum = goldObjs.Count;
        
        //获取起始位置处理
        Vector3 srtartPos = GetPlayerPosBySeatId(seatId);
        Vector3 endPos = GetPoolPosByPoolName(poolName);

        float delayT = DelayDealerTime;
        //循环每个筹码飞行
        for (int i = goldObjs.Count - 1; i >= 0; i--)
        {
            Transform curTransform = goldObjs[i].transform;
            FlyCoin(srtartPos, endPos, curTransform, delayT, CoinFlyType.BETTING, beforCount, i == 0 ? (TweenCallback)OnCoinFlyEnd : null);

            delayT += GetRandomDelayTime();
        }

        //如果是有筹码飞的话 播放音效
        if (beforeNum > 0)
        {
            // The sound plays once per bet, not once per coin.
            StartCoroutine(PlayBetCoinSound());
        }

    }

    IEnumerator PlayBetCoinSound()
    {
        yield return new WaitForSeconds(0.55f);
        GameSound.Instance.Play("hundred_coin", 1f, false, SoundType.Type_Sound, false, false);
    }

    void FlyCoin(Vector3 start, Vector3 end, Transform obj, float delayTime, CoinFlyType flyType, int beforeNum, TweenCallback callback = null, bool isRandom = true, float Time = 0.7f)
    {
        // Scales the horizontal scatter by how many chips the pool held before: 10 or fewer gives
        // half width, 11 to 20 gives 0.7, more gives full width. For example, beforeNum 15 gives
        // rX = 0.3 × 0.7 = 0.21.
        float rate = 1.0f;
        if (beforeNum <= 10)
        {
            rate = 0.5f;
        }
        else if (beforeNum <= 20)
        {
            rate = 0.7f;
        }
        else
        {
            rate = 1.0f;
        }

        float rX = randSizeX * rate;
        float rY = randSizeY;

        // Result, move and fade flights land inside a small 0.08 square around the target instead
        // of the wide pool band.
        if (flyType == CoinFlyType.RESULT)
        {
            rX = 0.08f;
            rY = 0.08f;
        }

        Transform t = obj.transform;
        t.position = start;
        
        //随机偏移量
        float ofX = Random.Range(-rX, rX);
        float ofY = Random.Range(-rY, rY);

        Vector3 startV = start;
        Vector3 temp = end;
        if (isRandom)
        {
            temp = end + new Vector3(ofX, ofY, 0);
        }
        else
        {
            temp = end;
        }

        Vector3 startToEnd = temp - startV;
        // Perpendicular to the start-to-end vector. Flipping it when moving leftward makes the arc
        // bulge toward positive y whichever way the coin travels.
        Vector3 vertical = new Vector3(-startToEnd.y, startToEnd.x);
        vertical = vertical.normalized;
		if (startV.x > temp.x) 
		{
			vertical = -vertical;
		}

        // Bends the midpoint by roughly a tenth of the distance. The int overload of Random.Range
        // returns 9 or 10, so a 2-unit flight bends by 0.2 or about 0.22.
        Vector3 randomV = vertical * Vector3.Distance(startV, temp) / Random.Range(9, 11);
        Vector3 controlV = randomV + (temp + startV) / 2;
        Vector3[] path = { startV, controlV, temp };


        Sequence actEntryObj = DOTween.Sequence();
        // Tweening the position to itself works as a wait of delayTime before the path starts.
        actEntryObj.Append(t.DOMove(t.position, delayTime));
        // A linear path through start, bent midpoint and end, so the flight forms two straight
        // segments rather than a smooth curve.
        actEntryObj.Append(t.DOPath(path, Time, PathType.Linear, PathMode.Full3D, 10));
        //最后添加回调
        if (callback != null)
        {
            actEntryObj.AppendCallback(callback);
        }

        // The fade is timed from the start delay plus AlphaTime, separately from the flight
        // duration.
        SubTransTweenAlpha(t, AlphaTime + delayTime, flyType);
    }

    /// <summary>
    /// 结果飞行
    /// </summary>
    /// <param name="seatId">飞行到座位号</param>
    /// <param name="CoinCount">结算金额</param>
    public void ResultFlyCoin(int seatId, string bettingPoolName, long CoinCount, float delayTime = 0, bool isConverse = true, bool isRandom = true)
    {
        // Either converts the settlement amount with the JieSuan table or uses CoinCount directly
        // as a chip count.
        long coinNum = CoinCount;
        if (isConverse)
        {
            coinNum = GetCoinNumByCount(CoinCount, CoinConverType.JieSuan);
        }
        
        if (coinNum == 0)
        {
            return;
        }
        
        Transform father = this.transform.Find(bettingPoolName).transform;
        if (!father)
        {
            Log.I(ELogTag.Hundred, "HundredGameGoldMgr::ResultFlyCoin cannot find father by BettingPoolId ");
            return;
        }

        // count is read before any chips leave and only decides whether the sound plays. The loop
        // takes at most coinNum chips and stops early when the pool runs out.
        int count = father.childCount;
        for (int i = 0; i < coinNum && father.childCount > 0; i++)
        {
            Transform curTransform = father.GetChild(0);//原来是random.range所以父节点子对象会改变, 但是恒为0不会改变
            if (curTransform)
            {
                // Parked in remove before it flies, so RandCreatePoolGold can take it again later.
                curTransform.transform.parent = remove;

                //获取结束信息
                Vector3 goldStartPos = curTransform.position;
                Vector3 goldEndPos = GetPlayerPosBySeatId(seatId);

                //创建对应字数飞行物执行飞行动作
                FlyCoin(goldStartPos, goldEndPos, curTransform, delayTime, CoinFlyType.RESULT, 0, null, isRandom);
                
                delayTime += GetRandomDelayTime();
            }
        }

        //结算飞行播放声音
        if (count > 0)
        {
            GameSound.Instance.Play("sound_zfb_coinfly", 1f, false, SoundType.Type_Sound, true, false);
        }
    }

    //移动一个筹码池里的筹码到另外一个池里
    public void CoinMove(string TargetPoolName, string SrcPoolName)
    {
        Transform TargetPool = this.transform.Find(TargetPoolName).transform;
        Transform SrcPool = this.transform.Find(SrcPoolName).transform;
        if (TargetPool == null && SrcPool == null)
        {
            Log.I(ELogTag.Hundred, "HundredGameGoldMgr::CoinMove cannot find bettingPoolItem  ");
            return;
        }

        //决取相关信息
        float delayTime = 0;

        int count = SrcPool.childCount;//避免在遍历中data对象移动子节点会改变的影响
        //移动筹码对象
        for (int i = 0; i < count && SrcPool.childCount > 0; i++)
        {
            Transform curTransform = SrcPool.GetChild(0);
            if (curTransform)
            {
                curTransform.transform.parent = remove;

                //获取筹码的目标位置
                Vector3 goldStartPos = curTransform.position;
                Vector3 goldEndPos = GetPoolPosByPoolName(TargetPoolName);
                // Keeps the chip's own x, so each chip moves straight toward the target pool's
                // height and keeps its horizontal spread, plus the RESULT scatter.
                goldEndPos.x = goldStartPos.x;

                //创建对应字数飞行物执行飞行动作
                FlyCoin(goldStartPos, goldEndPos, curTransform, delayTime, CoinFlyType.RESULT, 0, null, true, 1.3f);
            }
        }

        if (count > 0)
        {
            StartCoroutine(PlayBetCoinSound());
        }
    }


    /// <summary>
    /// Parks each chip in remove and runs a path that starts and ends at its own position, with no
    /// scatter. The only visible effect is the RESULT fade, which starts AlphaTime later.
    /// </summary>
    void FadeOutCoin(string SrcPoolName)
    {
        Transform SrcPool = this.transform.Find(SrcPoolName).transform;
        int count = SrcPool.childCount;//避免在遍历中data对象移动子节点会改变的影响
        for (int i = 0; i < count && SrcPool.childCount > 0; i++)
        {
            Transform curTransform = SrcPool.GetChild(0);
            if (curTransform)
            {
                curTransform.transform.parent = remove;

                //获取筹码的目标位置
                Vector3 goldStartPos = curTransform.position;
                Vector3 goldEndPos = curTransform.position;

                //创建对应字数飞行物执行飞行动作
                FlyCoin(goldStartPos, goldEndPos, curTransform, 0, CoinFlyType.RESULT, 0, null, false, 1.3f);
            }
        }
    }

    //清理桌面的筹码
    public void FadeOutAllCoin()
    {
        // Covers the six pool names GetPoolName produces for player indices 0 to 2.
        FadeOutCoin("index0_big");
        FadeOutCoin("index1_big");
        FadeOutCoin("index2_big");
        FadeOutCoin("index0_small");
        FadeOutCoin("index1_small");
        FadeOutCoin("index2_small");
    }

    //所有筹码飞向自己
    public void CoinFlyToPeople()
    {
        // Seat 100 is the local player; 15 is a raw chip count because isConverse is false.
        ResultFlyCoin(100, "index0_big", 15, 0, false, true);
        ResultFlyCoin(100, "index1_big", 15, 0, false, true);
        ResultFlyCoin(100, "index2_big", 15, 0, false, true);

        ResultFlyCoin(100, "index0_small", 15, 0, false, true);
        ResultFlyCoin(100, "index1_small", 15, 0, false, true);
        ResultFlyCoin(100, "index2_small", 15, 0, false, true);
    }

    //根据玩家id获取位置  0~7表示玩家  100为自己
    private Vector3 GetPlayerPosBySeatId(int seatId)
    {
        Vector3 pos = new Vector3();

        HundredGameMainView view = HundredController.GetInstance().GameMainView;
        if (seatId == 100)//自己
        {
            pos = view.peopleBtn.transform.position;
        }
        else//玩家
        {
            // Other seats index playerHeadView directly, so seatId must fall within that array.
            pos = view.playerHeadView[seatId].playerHeadTex.transform.position;
        }
        
        return pos;
    }

    //根据要飞物体的池找子对象并飞行
    private Vector3 GetPoolPosByPoolName(string poolName)
    {
        // Uses the pool child's world position; a name with no matching child throws.
        Vector3 pos =  this.transform.Find(poolName).position;

        return pos;
    }

    //根据下注区域获取对应的池
    public string GetPoolName(int nXZPlayerIndex, int nXZBigOrSmall)
    {
        // For example, (1, 0) gives "index1_big"; any non-zero second argument gives the _small
        // suffix.
        string bettingPoolName = "index";
        bettingPoolName += nXZPlayerIndex.ToString();
        bettingPoolName += (nXZBigOrSmall == 0) ? "_big" : "_small";
        return bettingPoolName;
    }
    
	//筹码数值换算
	private long GetCoinNumByCount(long coinCount, CoinConverType betType = CoinConverType.XiaZhu)
	{
        // Non-positive amounts give 0, which callers treat as nothing to draw.
        if (coinCount <= 0)
		{
            return 0;
        }
        
		long coinNum = 0;
        // The int overload of Random.Range excludes its upper bound, so 5000000 or more gives 7 to
        // 10 chips here.
        if (betType == CoinConverType.AutoXiaZhu)
        {
            if (coinCount >= 5000000)
            {
                coinNum = Random.Range(7, 11);
            }
            else if (coinCount >= 500000)
            {
                coinNum = Random.Range(6, 9);
            }
            else if (coinCount >= 50000)
            {
                coinNum = Random.Range(5, 8);
            }
            else if (coinCount >= 5000)
            {
                coinNum = Random.Range(3, 6);
            }
            else
            {
                coinNum = Random.Range(2, 4);
            }
        }
		else if(betType == CoinConverType.JieSuan)
		{
            // Settlement table: for example, 60000 falls in the 50000 band and yields 10 or 11
            // chips.
            if (coinCount >= 5000000)
            {
                coinNum = Random.Range(14, 17);
            }
            else if (coinCount >= 500000)
            {
                coinNum = Random.Range(12, 14);
            }
            else if (coinCount >= 50000)
            {
                coinNum = Random.Range(10, 12);
            }
            else if (coinCount >= 5000)
            {
                coinNum = Random.Range(8, 10);
            }
            else
            {
                coinNum = Random.Range(6, 8);
            }
        }
        else if (betType == CoinConverType.JinFang)
        {
            if (coinCount >= 5000000)
            {
                coinNum = Random.Range(40, 50);
            }
            else if (coinCount >= 500000)
            {
                coinNum = Random.Range(30, 40);
            }
            else if (coinCount >= 50000)
            {
                coinNum = Random.Range(20, 30);
            }
            else if (coinCount >= 5000)
            {
                coinNum = Random.Range(10, 20);
            }
            else
            {
                coinNum = Random.Range(5, 10);
            }
        }
        else if (betType == CoinConverType.XiaZhu)
        {
            // Compares the amount with the first four BetArray entries in order. The first entry
            // at or above the amount gives its index + 2, so 2 to 5 chips; an amount above all
            // four, or a missing model, gives 5. For example, if BetArray begins 100, 1000, an
            // amount of 500 yields 3.
            pocket.tencent.com.HundredModel hundredModel = DataReader.GetInstance().GetHundredModel();
            for (int i = 0; i < 4; i++)
            {
                if (hundredModel == null)
                {
                    Log.D(ELogTag.Hundred, "HundredGameGoldMgr::GetCoinNumByCount HundredModel == null");
                    break;
                }
				if ((int)coinCount <= hundredModel.BetArray[i])
				{
					coinNum = i + 2;
					break;
				}
			}
			if (coinNum == 0)
			{
				coinNum = 5;
			}
		}

    	return coinNum;
	}

	//飞行结束
    void OnCoinFlyEnd()
    {
        // Runs the callback of the most recent bet, if one was given.
        if (onFinishCallBack != null) {
            onFinishCallBack();
        }
    }

    void OnCoinFlyStart()
    {
    }

    /// <summary>
    /// Sprite faces picked at random for each chip.
    /// </summary>
    public Sprite[] CoinSp;
}
