/*
 * Handles the game server's register/login reply and drives the post-login setup. Success marks
 * the network connected, replaces the player info, clears the friend, rank and info caches,
 * records VIP status and dispatches Sucess. It then sends a chain of follow-up requests and fills
 * the nickname and avatar, either directly for guests or through an Apollo SNS query answered
 * later in OnRevUrlAndNick. A null reply reports GameSvrLoginFailed; two specific codes quit or
 * retry as a login; any other code reports GameSvrRegisterFailed.
 */
using Apollo;
using pocket.tencent.com;
using blackjack.se.tencent.com;
using UnityEngine;
using Pocket;

internal class PlayerRegisterProtocolHandler : SimpleProtocol<CReqPlayerRegisterPara, CRspPlayerRegisterPara>
{
    public static int id = 19902;

    [Inject]
    public IPlayerModel PlayerModel { get; set; }

    [Inject]
    public IFriendModel FriendModel { get; set; }

    [Inject]
    public IRankModel RankModel { get; set; }

    [Inject]
    public NetworkFinishSignal networkFinishSignal { get; set; }

    [Inject]
    public UpdateUserInfoSignal UpdateUserInfoSignal { get; set; }

    /// <summary>
    /// Held in a field so OnRevUrlAndNick can unsubscribe from the same service instance the
    /// subscription was made on.
    /// </summary>
    private IApolloSnsService _snsService;

    protected override byte msgTargetType
    {
        get
        {
            return 199;
        }
    }

    protected override int bufferSize
    {
        get
        {
            return 1*1024;
        }
    }

    public override int GetID()
    {
        return PlayerRegisterProtocolHandler.id;
    }
    protected override void OnRecv(CRspPlayerRegisterPara respone)
    {
        // A null reply is reported as a login failure, not a register failure, unlike the
        // unknown-code branch below.
        if (respone == null)
        {
            networkFinishSignal.Dispatch("GameSvrLoginFailed");
            return;
        }

        Log.I(ELogTag.GALSATOR, "<====" + "CRspPlayerRegisterPara" + ",result: " + respone.iResult);

        if (respone.iResult == 0)//success
        {
            NetworkManager.Instance().IsConnected = true;
            NetworkManager.Instance().IsFirstLogin = false;
            PlayerModel.PlayerPocketInfo = respone.stPlayerInfo;
            // Friend, rank and info caches from any earlier session are emptied here, before the
            // follow-up requests below can fill them again.
            FriendModel.Clear();
            RankModel.ClearAllRankNodes();
            RankModel.MyHomeRankIndex = -1;
            //clear all caches: rankcache, playicon, headicon
            InfoCache.Instance().Clear();

            // chVIPStat 2 maps to super VIP and 1 to VIP, both cached under the local Uin. Any
            // other value sets NONE without adding a cache entry, and since the cache was just
            // cleared, none exists for the player.
            if (respone.stPlatVIPInfo.chVIPStat == 2)
            {
                GameInfo.Instance().vipType = GameInfo.VIPType.QQ_SuperVIP;
                InfoCache.Instance().AddVIPInfo(GameInfo.Instance().Uin, GameInfo.VIPType.QQ_SuperVIP);
            }
            else if (respone.stPlatVIPInfo.chVIPStat == 1)
            {
                GameInfo.Instance().vipType = GameInfo.VIPType.QQ_VIP;
                InfoCache.Instance().AddVIPInfo(GameInfo.Instance().Uin, GameInfo.VIPType.QQ_VIP);
            }
            else
            {
                GameInfo.Instance().vipType = GameInfo.VIPType.NONE;
            }

            GameSvrLogic.Instance().SyncTutor(ClientCommonOperType.CLIENTCOMMON_OPER_GET, 1ul);

            //report start platform here
            if(GameInfo.Instance().StartPlatformClient != EnumPlayerExtraIdentStat.EnumPlayerExtraIdentStatNone){
                GameSvrLogic.Instance().ReportClientStart(GameInfo.Instance().StartPlatformClient);
            }

            // Success is signalled before the follow-up requests are sent and before the nickname
            // is known; UpdateUserInfoSignal announces the name later.
            networkFinishSignal.Dispatch("Sucess");
            ClientPkgSync.Instance().Init();

            GameSvrLogic.Instance().PlayerFetchQuestInfoRequest(GameInfo.Instance().Uin);
            GameSvrLogic.Instance().RequestBroadcastData();
            DataReader.GetInstance().RequestActivityAfterLogin();

            // If no SNS service is returned, a non-guest login sends no profile query and keeps
            // whatever NickName was already set.
            _snsService = IApollo.Instance.GetService(ApolloServiceType.SNS) as IApolloSnsService;
            if (GameInfo.Instance().LoginMode == LoginMode.Guest) 
            {
                // Guests get a name built from the Uin and an empty head URL, and listeners are
                // told at once; for example, Uin 12345 gives the name V12345.
                string name = "V" + GameInfo.Instance().Uin.ToString();
                GameInfo.Instance().NickName = name;
                GameInfo.Instance().HeadUrl = string.Empty;
                InfoCache.Instance().AddCache((ulong)GameInfo.Instance().Uin, name, string.Empty);
                UpdateUserInfoSignal.Dispatch();
            } 
            else if (_snsService != null) {
                // The subscription is made before QueryMyInfo so the answer is not missed; the
                // handler removes itself on the first event it gets.
                _snsService.onRelationEvent += OnRevUrlAndNick;
                _snsService.QueryMyInfo(LoginHelper.GetInstance().GetPlatformType());
                Log.I(ELogTag.Apollo, ">>>>>>>>> Apollo QueryMyInfo Platform: " + LoginHelper.GetInstance().GetPlatformType());
            }
            // Sent in both the guest and SNS paths without waiting for the SNS answer.
            GameSvrLogic.Instance().GetPlayerInfo(GameInfo.Instance().Uin, true, true, true, null, false, true);
        }
        else if (respone.iResult == 17)
        {
            // Result 17 shows dialog #00415 and quits the application from its callback; no
            // failure signal is dispatched.
            MessageManager.GetInstance().Dialog("#00415", delegate{ Application.Quit();});
        }
        else if (respone.iResult == 1990203)
        {
            // Result 1990203 retries as a plain login request for the same Uin instead of
            // reporting failure.
            GameSvrLogic.Instance().PlayerLoginRequest(GameInfo.Instance().Uin);
        }
        else
        {
            networkFinishSignal.Dispatch("GameSvrRegisterFailed");
            // The failing code is uploaded as a GAME_SVR_LOGIN_FAIL_CODE user action.
            Log.UploadUserActionByType("GAME_SVR_LOGIN_FAIL_CODE", respone.iResult.ToString(), true);
        }
    }

    /// <summary>
    /// Unsubscribes before checking the result, so a failed or empty answer also ends the
    /// subscription and leaves the nickname unchanged.
    /// </summary>
    private void OnRevUrlAndNick(ApolloRelation response) 
    {
        if (_snsService != null) {
            _snsService.onRelationEvent -= OnRevUrlAndNick;
        }
        Log.I(ELogTag.Apollo, "<<<<<<<<< Apollo QueryMyInfo Result: " + (response == null ? "null" : response.Result.ToString()));
        // Only the first person of a successful, non-empty answer is used, and their name and
        // picture URL pass through PlayerDataUtil before being stored in GameInfo and the cache.
        if (response != null && response.Result == ApolloResult.None && response.Persons != null && response.Persons.Count > 0) 
        {
            ApolloPerson person = response.Persons[0];
            GameInfo game = GameInfo.Instance();
            game.NickName = PlayerDataUtil.GetPlayerName(person.NickName);
            game.HeadUrl = PlayerDataUtil.GetHeadUrl(person.PictureLarge);
            Log.I(ELogTag.Apollo, "<<<<<<<<< Apollo QueryMyInfo NickName: " + person.NickName);
            Log.I(ELogTag.Apollo, "<<<<<<<<< Apollo QueryMyInfo PictureLarge: " + person.PictureLarge);
            InfoCache.Instance().AddCache((ulong)game.Uin, game.NickName, game.HeadUrl);
            UpdateUserInfoSignal.Dispatch();
        }
    }
}
