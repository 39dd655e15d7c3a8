/// <summary>
/// Handles a relation-rank reply. On success it records the player's own rank under the reply's
/// rank id and passes the node count, the total friend count and the node array to the rank model.
/// It then tells the list UI to refresh that rank list and caches each node's nickname and album
/// URL by Uin in InfoCache. The cache loop runs after the UI dispatch, so a listener that reads
/// InfoCache synchronously during the signal runs before this reply's entries are added. Failures
/// only log.
/// </summary>
class FetchRelationRankHandler : SimpleProtocol<Pocket.CReqFetchRelationRankPara, Pocket.CRspFetchRelationRankPara>
{
    public static int id = 19938;
    public override int GetID()
    {
        return id;
    }

    protected override byte msgTargetType
    {
        get { return (byte)Pocket.CProtoMsgType.MSG_NEW_POCKET_RANK; }
    }

    protected override int bufferSize
    {
        get { return 1024; }
    }

    [Inject]
    public pocket.tencent.com.IRankModel RankModel { get; set; }

    [Inject]
    public pocket.tencent.com.UpdateListUISignal UpdateListUiSignal { get; set; }

    protected override void OnRecv(Pocket.CRspFetchRelationRankPara response)
    {
        if (response == null)
        {
            return;
        }

        Log.I(ELogTag.GALSATOR, "<====FetchRelationRankHandler,result: " + response.nResultID);

        if (response.nResultID == 0)
        {
            int id = (int)response.iRankID;
            int cnt = response.iNodeCount;
            RankModel.SetMyRank(id, response.iMyRank);
            RankModel.AddRankNodes(id, cnt, response.iAllFriendsCount, response.astRankNodeList);
            UpdateListUiSignal.Dispatch(pocket.tencent.com.ListType.RankList, id);

            int nodeCount = response.iNodeCount;
            Pocket.TRankNode[] nodeArr = response.astRankNodeList;
            // The loop bound is iNodeCount rather than the array length, so only the entries the
            // reply counts are cached.
            for (int i = 0; i < nodeCount; i++) {
                InfoCache.Instance().AddCache(nodeArr[i].dwUin, nodeArr[i].szNick, nodeArr[i].szAlbumURL);
            }
        }
        else
        {
            Log.I(ELogTag.Event, "< ================================= 排行榜数据有错");
        }
    }

}
