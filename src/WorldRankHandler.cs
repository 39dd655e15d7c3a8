/*
 * Decodes top-rank query replies on target type 128 and routes them by rank ID: 5001 is handled as
 * wheel history and every other ID as a normal world ranking. A normal ranking unpacks each
 * entry's extra bytes into a TRankNode, caches nicknames and avatars, stores the player's own
 * score, rank and param, and then signals the list UI. Wheel history decodes each entry into a
 * round record and signals the history view.
 */
using UnityEngine;
using pocket.tencent.com;
using Pocket;
using BestRankSvr;
using tsf4g_tdr_csharp;

internal class WorldRankHandler : SimpleProtocol<CReqQueryTopRank_Int64, CRspQueryTopRank_Int64>
{
    public static int id = 12814;
    public override int GetID()
    {
        return WorldRankHandler.id;
    }

    protected override byte msgTargetType
    {
        get
        {
            return 128;
        }
    }

    protected override int bufferSize
    {
        get
        {
            return 1*1024;
        }
    }

    [Inject]
    public IRankModel RankModel { get; set; }

    [Inject]
    public UpdateListUISignal UpdateListUiSignal { get; set; }

    [Inject]
    public UpdateWheelHistorySignal UpdateWheelHistorySignal { get; set; }

    protected override void OnRecv(CRspQueryTopRank_Int64 response)
    {
        if (response == null)
        {
            return;
        }

        if( response.nRankID == 5001){
            handleWheelHistory(response);
        }else{
            handleNormalWorldRank(response);
        }
        

        Log.I(ELogTag.GALSATOR, "<====" + "WorldRankHandler");
    }

    private void handleNormalWorldRank(CRspQueryTopRank_Int64 response){
        // One node per returned entry; a node whose extra info fails to unpack keeps only its Uin,
        // rank and score.
        TRankNode[] worldNodeList = new TRankNode[response.nFoundCount];
            for (int i = 0; i < response.nFoundCount; i++)
            {
                TRankNode node = new TRankNode();
                node.dwUin = response.astBestRankInfos[i].dwUin;
                node.iRankIndex = response.astBestRankInfos[i].iRank;
                node.llRankKeyVal = response.astBestRankInfos[i].llBestScore;

                CBestRankExtInfoSchema extInfo = new CBestRankExtInfoSchema();
                // The offset restarts at 0 for each entry because each entry carries its own byte
                // buffer, unpacked with the reply's CURRVERSION.
                int offset = 0;
                TdrError.ErrorType err = extInfo.unpack(ref response.astBestRankInfos[i].szExtInfo, (int)response.astBestRankInfos[i].nExtLen, ref offset, CRspQueryTopRank_Int64.CURRVERSION);

                if (err == TdrError.ErrorType.TDR_NO_ERROR)
                {
                    node.nNickLen = extInfo.nNickLen;
                    node.szNick = extInfo.szNick;
                    node.nAlbumURLLen = extInfo.nAlbumURLLen;
                    node.szAlbumURL = extInfo.szAlbumURL;
                    InfoCache.Instance().AddCache((ulong)node.dwUin, node.szNick, node.szAlbumURL);
                    // Slot 0 holds iExpValue and the decoded params follow shifted by one, so the
                    // count grows by one; for example, 2 decoded params give nRankParamCount 3
                    // laid out as exp, p0, p1.
                    node.nRankParamCount = (short)(extInfo.nRankParamCount + 1);
                    node.RankParamList[0] = extInfo.iExpValue;

                    for (int z = 0; z < extInfo.nRankParamCount; z++)
                    {
                        node.RankParamList[z + 1] = extInfo.RankParamList[z];
                    }
                }

                worldNodeList[i] = node;
            }

            // The player's own entry is unpacked separately and only its first param is stored;
            // the score and rank below are set even when this unpack fails.
            CBestRankExtInfoSchema myExtInfo = new CBestRankExtInfoSchema();
            int myOffset = 0;
            TdrError.ErrorType myErr = myExtInfo.unpack(ref response.stPlayerBestRankInfo.szExtInfo, (int)response.stPlayerBestRankInfo.nExtLen, ref myOffset, CRspQueryTopRank_Int64.CURRVERSION);

            if (myErr == TdrError.ErrorType.TDR_NO_ERROR)
            {
                if (myExtInfo.RankParamList != null)
                {
                    RankModel.SetMyParam(response.nRankID, myExtInfo.RankParamList[0]);
                }

            }

            RankModel.SetMyScore(response.nRankID, response.stPlayerBestRankInfo.llBestScore);
            RankModel.SetMyRank(response.nRankID, response.stPlayerBestRankInfo.iRank);
            // Nodes are stored before the UI signal so the list reads fresh data; nTotalCount is
            // passed alongside the returned count.
            RankModel.AddRankNodes(response.nRankID, worldNodeList.Length, response.nTotalCount, worldNodeList);
            UpdateListUiSignal.Dispatch(ListType.RankList, response.nRankID);
    }

    /// <summary>
    /// Each entry's extra bytes are decoded as a round record; an entry that fails to decode is
    /// skipped and its slot stays null, so listeners receive an array of nFoundCount that may
    /// contain null gaps.
    /// </summary>
    private void handleWheelHistory(CRspQueryTopRank_Int64 response){
        CWheelSvrHistoryRoundInfo[] roundInfoList = new CWheelSvrHistoryRoundInfo[response.nFoundCount];
        for(int i=0; i < response.nFoundCount; i++){
            CWheelSvrHistoryRoundInfo roundInfo = new CWheelSvrHistoryRoundInfo();
            int offset = 0;
            TdrError.ErrorType err = (TdrError.ErrorType)roundInfo.Decode(ref response.astBestRankInfos[i].szExtInfo, response.astBestRankInfos[i].nExtLen);
            if(err != TdrError.ErrorType.TDR_NO_ERROR){
                continue;
            }
            // Caches the lucky player's nickname and head URL under their Uin so later lookups by
            // Uin find them.
            InfoCache.Instance().AddCache((ulong)roundInfo.dwLuckyUin, roundInfo.stProfile.szNick, roundInfo.stProfile.szHeadUrl);
            roundInfoList[i] = roundInfo;
        }
        UpdateWheelHistorySignal.Dispatch(roundInfoList);
    }
}
