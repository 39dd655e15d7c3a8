/*
 * Updates the bet pools when other players' bet totals arrive. Each incoming entry is matched to
 * the model's stored entry by player index and big/small side. The stored total is overwritten
 * with the new one, and the pool's TotalCount label is refreshed. Only a positive increase plays
 * the button animation and, during the betting state, a coin flight. Start must run first to fill
 * mainView, hundredModel and animator.
 */
using UnityEngine;

public class HundredPeopleView : MonoBehaviour
{
    HundredGameMainView mainView;
    pocket.tencent.com.HundredModel hundredModel;

    Pocket.CResponseHPGetXZInfo _xiaZhuInfo;

    Animator animator;
	
    void Start()
    {
        mainView = pocket.tencent.com.HundredController.GetInstance().GameMainView;
        hundredModel = DataReader.GetInstance().GetHundredModel();
        animator = GetComponent<Animator>();
    }

    /// <summary>
    /// 别人压注信息
    /// </summary>
    /// <param name="info"></param>
    public void PeopleXiazhu(Pocket.CResponseHPGetXZInfo info)
    {
        // The model's stored snapshot is updated in place below, so the next call compares against
        // these totals.
        _xiaZhuInfo = hundredModel.GetHpXzInfo();

        if (_xiaZhuInfo == null)
        {
            return;
        }

        for (int i = 0; i < info.nAllXZCount; i++)
        {

            string remoteName = mainView.GoldMgr.GetPoolName(info.astAllXZArray[i].nXZPlayerIndex, info.astAllXZArray[i].nXZBigOrSmall);

            // Increase since the stored total, e.g. 300 now against 200 stored gives 100; it stays
            // 0 when no stored entry matches, so new entries get no animation.
            long aotao = 0;
            for (int j = 0; j < _xiaZhuInfo.nAllXZCount; j++)
            {
                if (info.astAllXZArray[i].nXZPlayerIndex == _xiaZhuInfo.astAllXZArray[j].nXZPlayerIndex
                    && info.astAllXZArray[i].nXZBigOrSmall == _xiaZhuInfo.astAllXZArray[j].nXZBigOrSmall)
                {
                    aotao = info.astAllXZArray[i].llXZNum - _xiaZhuInfo.astAllXZArray[j].llXZNum;
                    _xiaZhuInfo.astAllXZArray[j].llXZNum = info.astAllXZArray[i].llXZNum;
                    break;
                }
            }


            Transform goldTrans = mainView.GoldPool.transform.Find(remoteName);
            Transform tempTrans = goldTrans.Find("TotalCount");

            if (!tempTrans.gameObject.activeSelf)
            {
                tempTrans.gameObject.SetActive(true);
            }
            // The label is rewritten for every entry, even when the total has not changed.
            tempTrans.GetComponent<UILabel>().text = PlayerDataUtil.GetHundredCountString((ulong)info.astAllXZArray[i].llXZNum);


            if (aotao <= 0)
                continue;
            animator.Play("peopleBtn");

            //播放金币动画
            if(hundredModel.TableStatus  == (int)Pocket.HP_GAME_STATE.HP_GAME_XZ)
            {
                // Random.Range with ints excludes the maximum, so 3 to 5 coins fly.
                mainView.GoldMgr.BettingCoin(100, remoteName, Random.Range(3,6),false, false, null);
            }
        }
   }
}
