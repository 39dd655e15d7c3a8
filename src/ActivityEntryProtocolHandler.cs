/*
 * Handles the server's reply listing activity entries. It updates the activity model's stored
 * entry count, its new-activity flag and its hot flag, filters the entries into a list, and hands
 * that list to one of two UI signals. The signal is chosen by how the request was opened, which
 * arrives through the untyped para object as an ActivityProtocolPara. Certain ids are reported
 * through an offline signal instead of joining the list. Every successful reply with a positive
 * count ends by asking the activity red icon to refresh.
 */
using System;
using System.Collections.Generic;
using pocket.tencent.com;

/// <summary>
/// 活动入口列表协议实现
/// </summary>
class ActivityEntryProtocolHandler : SimpleProtocolWithPara<Pocket.CReqActivityEntryPara, Pocket.CRspActivityEntryPara>
{
    /// <summary>
    /// Protocol id reported by GetID. Inside OnRecv's loop a local named id hides this field, so
    /// there id means the current entry's iID.
    /// </summary>
    public static int id = 19952;

    [Inject]
    public RspActivitySignal RspActivitySignal { get; set; }

    [Inject]
    public ActivityPopupSignal ActivityPopupSignal { get; set; }

    [Inject]
    public ActivityOfflineSignal ActivityOfflineSignal { get; set; }

    [Inject]
    public IActivityModel ActivityModel { get; set; }

    [Inject]
    public IPlayerModel PlayerModel { get; set; }

    [Inject]
    public UpdateActivityRedIconSignal UpdateActivityRedIconSignal { get; set; }

    protected override byte msgTargetType
    {
        get { return (byte)Pocket.CProtoMsgType.MSG_NEW_POCKET_RANK; }
    }

    protected override int bufferSize
    {
        get { return 1024; }
    }

    public override int GetID()
    {
        return id;
    }

    protected override void OnRecv(Pocket.CRspActivityEntryPara respone, Pocket.CReqActivityEntryPara request, Object para)
    {
        if (respone != null)
        {
            Log.I(ELogTag.GALSATOR, "<====CRspActivityEntryPara,result: " + respone.iResult + " respone.chNum " + respone.chNum);
            if (respone.iResult == 0)
            {
                // A zero or negative count returns before any model change, so the previous total,
                // both flags and the UI stay as they were and no signal fires.
                if (respone.chNum <= 0)
                {
                    return;
                }

                DateTime dateNow = TimeHelper.ServerTime();
                // Without pocket info the last login counts as now, so the first-count check below
                // sees the same day and sets no flag.
                DateTime lastLoginTime = null != PlayerModel.PlayerPocketInfo
                    ? TimeHelper.ConvertUtcToDateTime ((ulong)PlayerModel.PlayerPocketInfo.llLastLoginTime)
                    : dateNow;
                // -1 means no count has been stored yet; in that case a new day since last login
                // marks new activities. Once a count is stored, only a larger count does: stored 5
                // and reply 7 sets the flag, while stored 7 and reply 5 does not, and the total
                // then drops to 5.
                if (ActivityModel.ActivityTotoalNumbers == -1)
                {
                    if (dateNow.Date != lastLoginTime.Date)
                    {
                        ActivityModel.NewActivityToCheck = true;
                    }
                }
                else if (ActivityModel.ActivityTotoalNumbers < respone.chNum)
                {
                    ActivityModel.NewActivityToCheck = true;
                }

                ActivityModel.ActivityTotoalNumbers = respone.chNum;
                // Reset before the loop; any listed entry with no stored setting turns it back on.
                ActivityModel.HasActivityHot = false;
                var actList = new List<Pocket.ActivityEntryData>();
                for (int i = 0; i < respone.chNum; i++)
                {
                    var currentAct = respone.astActivityEntry[i];
                    int id = currentAct.iID;
                    if (GameConfig.IsIOSCheckVersion && currentAct.nEntry == 25)  //屏蔽迷你游戏入口
                        continue;

                    // These two ids go out through the offline signal and never join the list or
                    // affect the hot flag.
                    if (respone.astActivityEntry[i].iID == 31 ||
                        respone.astActivityEntry[i].iID == 32)
                    {
                        ActivityOfflineSignal.Dispatch(respone.astActivityEntry[i].iID);
                    }
                    else
                    {
                        // Entries with this id are skipped: they are neither listed nor
                        // dispatched.
                        if (respone.astActivityEntry[i].iID == 33)
                        {
                            continue;
                        }
                        actList.Add(currentAct);
                        // Entries of this type stay in the list but never set the hot flag.
                        if (currentAct.chActivityType == (byte) Pocket.ActivityType.ACTIVITY_MORE_WELFARE)
                        {
                            continue;//因为 view5.0 中，福利大厅不再显示 new icon,若服务器没做相应改动，则客户端暂时无法得知
                        }
                        // The key joins the entry id and the player's Uin; for example, id 12 and
                        // Uin 1001 give ACTIVITY_12_1001. A stored 0 or Int32.MinValue marks the
                        // model hot.
                        string hot = string.Format ("ACTIVITY_{0}_{1}", id, GameInfo.Instance ().Uin);
                        int temp = GameSetting.LoadIntData (hot);
                        if (temp == 0 || temp == Int32.MinValue)
                        {
                            ActivityModel.HasActivityHot = true;
                        }
                    }
                }
                //新增判断，如果进入场景中有弹窗活动，则弹窗显示之
                ActivityProtocolPara extroPara = new ActivityProtocolPara(0, ActivityOPenType.NONE);
                // The default above is kept when para is null or another type: no opening type and
                // activity id 0, which reaches the final RspActivitySignal call with false.
                if (para is ActivityProtocolPara)
                {
                    extroPara = para as ActivityProtocolPara;
                }

                if (extroPara.OPenType == ActivityOPenType.ACTIVITY)
                {
                    // This branch passes true, while the fallback branch below passes false. Both
                    // send the same filtered list and openActId.
                    RspActivitySignal.Dispatch(actList.ToArray(), extroPara.openActId, true);
                }
                else if (extroPara.OPenType == ActivityOPenType.ACTIVITY_POPUP)
                {
                    Log.D(ELogTag.Lottery,"ActivityPopupSignal.Dispatched");
                    ActivityPopupSignal.Dispatch(actList.ToArray(),extroPara.openActId);
                }
                else
                {
                    RspActivitySignal.Dispatch(actList.ToArray(), extroPara.openActId, false);
                }
                UpdateActivityRedIconSignal.Dispatch();
            }
            else
            {
                // Failures only show the result code as a toast key, and the model is left
                // unchanged.
                MessageManager.GetInstance().Toast("#" + respone.iResult.ToString());
            }
        }
    }
}

/// <summary>
/// Carries the para object passed with the request. OnRecv reads OPenType to choose which signal to
/// dispatch and passes openActId through unchanged.
/// </summary>
public class ActivityProtocolPara
{
    public int openActId;//打开的id
    public ActivityOPenType OPenType;

    public ActivityProtocolPara(int id, ActivityOPenType ot)
    {
        this.openActId = id;
        this.OPenType = ot;
    }
}
