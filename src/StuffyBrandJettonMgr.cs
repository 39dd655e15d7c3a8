/*
 * Manages the chip objects drawn on the betting table. PlayJetton spawns one chip at a bettor's
 * head and tweens it to a random spot in the pool. RandCreatePoolGold rebuilds every seated
 * player's recorded bets as chips placed instantly, and JettonFlyToWiner divides the pooled chips
 * among the winners and flies them away. All chips are children of _jettonPoolTran, which both the
 * split in JettonFlyToWiner and the teardown in ResetTableGold walk by child index. The static
 * JettonSpriDepth keeps rising so newer chips draw on top, and the static fly counters track
 * winner callbacks until the last one triggers ResetTableGold, which restores all three statics.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using pocket.tencent.com;
using DG.Tweening;
using Pocket;

public class StuffyBrandJettonMgr : MonoBehaviour
{
    /// <summary>
    /// Base NGUI depth that ResetTableGold restores; each spawned chip then takes two consecutive
    /// depths, one for its sprite and one for its label.
    /// </summary>
    private const int JettonSpriDefaultDepth = 63;
    public GameObject _jettonBasePrefab;
    public GameObject _xuePingBasePrefab;

    /// <summary>
    /// Static, so the depth counter is shared by every instance and returns to 63 only through
    /// ResetTableGold.
    /// </summary>
    public static int JettonSpriDepth = 63;

    public Transform _jettonPoolTran;
    /// <summary>
    /// Winner list from the latest JettonFlyToWiner call; the fly callbacks index it and compare
    /// their counters against its Count.
    /// </summary>
    private List<WinAniData> _winAniDataList;
    private StuffyBrandModel _stuffyBrandModel;

    /// <summary>
    /// Filled once in Start from the main view's head views; seat positions returned by the model
    /// and WinAniData.index are indices into this list.
    /// </summary>
    private List<StuffyBrandPlayerHeadView> playerHeadView = new List<StuffyBrandPlayerHeadView>();

    /// <summary>
    /// Tween timing in seconds: chips wait DelayMyTime when the first winner is the local user and
    /// DelayOtherPlayTime otherwise, fly for flyTime, and begin fading AlphaTime after their wait
    /// ends, so the fade overlaps the flight.
    /// </summary>
    private float flyTime = 0.85f;
    private float AlphaTime = 0.6f;
    private float DelayMyTime = 0.6f;
    private float DelayOtherPlayTime = 0.6f;
    /// <summary>
    /// Count the arrival and end callbacks fired during a fly-out; both are reset only by
    /// ResetTableGold.
    /// </summary>
    static int PlayerIndexFlyTo = 0;
    static int PlayerIndexFlyEnd = 0;

    /// <summary>
    /// Copies the head views once, so PlayJetton and the win callbacks can index them only after
    /// Start has run.
    /// </summary>
    void Start()
    {
        for (int i = 0; i < StuffyBrandGameMainView.Instance.playerHeadView.Length; i++)
        {
            playerHeadView.Add(StuffyBrandGameMainView.Instance.playerHeadView[i]);
        }
    }

    public void ResetTableGold() //回到初始状态
    {
        for (int i = 0; i < _jettonPoolTran.childCount; i++)
        {
            Transform jettonTran = _jettonPoolTran.GetChild(i);
            // Destroy is deferred to the end of the frame, so childCount and the child indices
            // stay stable while this loop runs and every chip is reached.
            Destroy(jettonTran.gameObject);
        }
        JettonSpriDepth = JettonSpriDefaultDepth;
        PlayerIndexFlyTo = 0;
        PlayerIndexFlyEnd = 0;
    }

    //1,播放下注筹码动画
    public void PlayJetton(uint Uin, int JettonCount, bool isXueping = false)
    {
        // The model is fetched on first use and cached for later calls.
        if(_stuffyBrandModel == null)
        {
            _stuffyBrandModel = DataReader.GetInstance().GetStuffyBrandModel();
        }

        CFBPlayerInfo player = _stuffyBrandModel.GetPlayerByUin(Uin);
        int bindPlayerPosIndx = _stuffyBrandModel.GetPlayerPosByUin(Uin);

        // An unknown Uin exits before any chip or sound; a JettonCount of zero skips the chip but
        // still plays the bet sound below.
        if (player == null)
        {
            return;
        }
        if (JettonCount != 0)
        {
            int currChipIndex = 0;//当前的筹码下标，用于判断显示筹码背景
            int[] ChipsArry = _stuffyBrandModel.GetGameConfigData().astBetListArray[0].MultiArray;
            if (ChipsArry != null)
            {
                // Scans the multipliers from the last one down to index 1 and stops at the first
                // that is not above JettonCount; if none qualifies the index stays 0. With
                // multipliers 10, 50, 100 and a bet of 70, index 2 fails (70 < 100) and index 1
                // matches, giving ChipPond_2.
                for (int indx = _stuffyBrandModel.GetGameConfigData().astBetListArray[0].bMultiCount - 1; indx > 0; indx--)
                {
                    if (JettonCount == ChipsArry[indx])
                    {
                        currChipIndex = indx;
                        break;
                    }
                    else if (JettonCount > ChipsArry[indx])
                    {
                        currChipIndex = indx;
                        break;
                    }
                }
            }

            GameObject spriteJettonTran = isXueping ? _xuePingBasePrefab : _jettonBasePrefab;
            GameObject _tempChip = Instantiate(spriteJettonTran) as GameObject;
            _tempChip.SetActive(true);
            _tempChip.transform.name = JettonCount.ToString();
            // The chip is placed at the bettor's head first so that, after reparenting to the pool
            // below (which keeps the world transform), its flight starts from that head.
            _tempChip.transform.parent = playerHeadView[bindPlayerPosIndx].playerHeadTex.transform; ;
            _tempChip.transform.localPosition = Vector3.zero;
            if (!isXueping)
            {
                _tempChip.transform.localScale = new Vector3(0.8f, 0.8f);
            }
            else
            {
                _tempChip.transform.localScale = Vector3.one ;
            }

            _tempChip.transform.parent = _jettonPoolTran;

            Log.D(ELogTag.Luck25, "StartMoveHandGold index:" + currChipIndex);
            Log.D(ELogTag.Luck25, "StartMoveHandGold _playerInfo.iLastBetNum:" + JettonCount);

            UISprite _tempChipSprite = _tempChip.GetComponent<UISprite>();
            if (_tempChipSprite != null)
            {
                // Chip sprites are numbered 1 to 5, so any index above 4 shares ChipPond_5; the
                // _xuePingBasePrefab chip keeps its own sprite.
                int IndexValue = currChipIndex + 1;
                if (IndexValue > 5)
                {
                    IndexValue = 5; 
                }
                _tempChipSprite.depth = JettonSpriDepth++;
                if (!isXueping)
                {
                    _tempChipSprite.spriteName = "ChipPond_" + IndexValue;
                }
            }

            UILabel _tempChipLable = _tempChip.transform.Find("TextLab").GetComponent<UILabel>();
            if (_tempChipLable != null)
            {
                _tempChipLable.depth = JettonSpriDepth++;
                _tempChipLable.text = PlayerDataUtil.MoneyToString(JettonCount, 4); ;
            }

            // Integer Random.Range excludes the maximum, so X lands in -80..79 and Y in -90..34,
            // or -90..14 for an isXueping chip, relative to the pool.
            int LocalposX = UnityEngine.Random.Range(-80, 80);
            int LocalposY = UnityEngine.Random.Range(-90, isXueping ? 15 : 35);
            int Localangle = UnityEngine.Random.Range(-35, 35);

            // In the guide game the Y spread narrows: isXueping chips sit at a fixed -77 and the
            // others fall in -90..-59.
            if (TutorialSystem.GetInstance().IsGuideGame)
            {
                if(isXueping)
                {
                    LocalposY = -77;
                }
                else
                {
                    LocalposY = UnityEngine.Random.Range(-90, -58);
                }
            }

            Vector3 TargetPos = new Vector3(LocalposX, LocalposY, 0);

            // The 0.4 s move and rotation are joined, so they run together.
            Sequence _tempSequence = DOTween.Sequence();
            _tempSequence.Append(_tempChip.transform.DOLocalMove(TargetPos, 0.4f).SetEase(Ease.OutSine));
            _tempSequence.Join(_tempChip.transform.DOLocalRotate(new Vector3(0, 0, Localangle), 0.4f, RotateMode.Fast).SetEase(Ease.OutSine));
        }

        if(isXueping)
        {
            GameSound.Instance.Play("StuffyBrandXuePingBetting", 1f, false, SoundType.Type_Sound, false, false);
        }
        else
        {
            GameSound.Instance.Play("Luck25Betting", 1f, false, SoundType.Type_Sound, false, false);
        }
        
    }

    //筹码渐隐
    void SubTransTweenAlpha(Transform subTrans, float delay)
    {
        // Each call adds another TweenAlpha component; the fade to zero lasts 0.5 s and begins
        // after the given delay.
        var _tween = subTrans.gameObject.AddComponent<TweenAlpha>(); ;
        _tween.to = 0;
        _tween.delay = delay;
        _tween.duration = 0.5f;
        _tween.method = UITweener.Method.EaseOut;
        _tween.PlayForward();
    }

    void PlayerRefreshWinEffect(int index)
    {
        
    }

    //刷新玩家胜利金币
    void PlayerRefreshWinMoney(int index,int nWinGold)
    {
        //该位玩家不存在
        CFBPlayerInfo player = _stuffyBrandModel.GetPlayerByUin(playerHeadView[index]._playerUin);
        // A head whose Uin no longer maps to a player is skipped; otherwise the head shows the
        // player's current llCoinNum from the model.
        if (player == null)
        {
           return;
        }

        playerHeadView[index].RefreshPlayerMoney(player.llCoinNum);
    }

    //赢牌者，收集飞上来的筹码
    public void JettonFlyToWiner(List<WinAniData> dataList)
    {
        // The list is stored even when empty, but an empty list returns before any chip moves, so
        // the table is not reset from here.
        _winAniDataList = dataList;

        if (dataList.Count == 0)
        {
            return;
        }

        // One starting wait applies to the whole fly-out, chosen by whether the first winner is
        // the local user.
        float delayTime = 1;
        if (_winAniDataList[0].dwUin == GameInfo.Instance().Uin)
        {
            delayTime = DelayMyTime;
        }
        else
        {
            delayTime = DelayOtherPlayTime;
        }

        Log.D(ELogTag.Luck25, "GoldFlyToWiner delayTime:" + delayTime);

        for (int i = 0; i < dataList.Count; i++)
        {
            // Integer division splits the N pooled chips into contiguous, nearly equal ranges.
            // With 7 chips and 3 winners the ranges are 0-1, 2-3 and 4-6; with 2 chips and 3
            // winners the first range is empty.
            int iStart = _jettonPoolTran.childCount * i / dataList.Count;
            int iEnd = _jettonPoolTran.childCount * (i + 1) / dataList.Count;
            int winIdx = i;

            // A winner with no chips gets the money refresh and the end count at once, so the end
            // counter can still reach the winner count.
            if (iStart == iEnd)
            {
                PlayerRefreshWinMoney(_winAniDataList[winIdx].index, _winAniDataList[winIdx].nWinGold);
                OnGoldFlyEndFirstPlayer();
            }

            for (int subIdx = iStart; subIdx < iEnd; subIdx++)
            {
                
                Transform subTrans = _jettonPoolTran.GetChild(subIdx);
                Sequence _tempSequence = DOTween.Sequence();
               
                // The last chip of a range carries the money refresh and end callbacks. This
                // branch is checked before the first-chip branch, so a one-chip range plays no
                // arrival sound and does not advance PlayerIndexFlyTo.
                if (subIdx == iEnd - 1)
                {
                    // Moving to the chip's own position acts as a pause of delayTime before the
                    // flight.
                    _tempSequence.Append(subTrans.DOMove(subTrans.position, delayTime));
                    _tempSequence.Append(subTrans.DOMove(_winAniDataList[i].dstPos.position, flyTime));
                    _tempSequence.AppendCallback(() => PlayerRefreshWinMoney(_winAniDataList[winIdx].index, _winAniDataList[winIdx].nWinGold));
                    _tempSequence.AppendCallback(this.OnGoldFlyEndFirstPlayer);

                    SubTransTweenAlpha(subTrans, AlphaTime + delayTime);
                }
                else if (subIdx == iStart)
                {
                    _tempSequence.Append(subTrans.DOMove(subTrans.position, delayTime));
                    _tempSequence.Append(subTrans.DOMove(_winAniDataList[i].dstPos.position, flyTime));
                    _tempSequence.AppendCallback(this.OnGoldFlyToFirstPlayer);
                    SubTransTweenAlpha(subTrans, AlphaTime + delayTime);
                }
                else
                {
                    _tempSequence.Append(subTrans.DOMove(subTrans.position, delayTime));
                    _tempSequence.Append(subTrans.DOMove(_winAniDataList[i].dstPos.position, flyTime));
                    SubTransTweenAlpha(subTrans, AlphaTime + delayTime);
                }

                // delayTime keeps growing across all winners, so each chip leaves 0.05 s after the
                // previous one.
                delayTime += 0.05f;
            }

        }
    }

    //飞行结束刷新玩家金币
    void OnGoldFlyEndFirstPlayer()
    {
        Log.D(ELogTag.Luck25, "OnGoldFlyEndFirstPlayer");

        ++PlayerIndexFlyEnd;

        // The table resets only when every winner's end callback has fired; an empty range is
        // counted as soon as the chips are split.
        if (PlayerIndexFlyEnd == _winAniDataList.Count)
        {
            ResetTableGold();
        }
    }

    //飞行到玩家身上特效
    void OnGoldFlyToFirstPlayer()
    {
        Log.D(ELogTag.Luck25, "OnGoldFlyToFirstPlayer");

        GameSound.Instance.Play("Luck25Gold", 1f, false, SoundType.Type_Sound, false, false);
        // PlayerIndexFlyTo picks the winner whose first chip just landed, counting arrivals in the
        // order they fire.
        PlayerRefreshWinEffect(_winAniDataList[PlayerIndexFlyTo].index);

        ++PlayerIndexFlyTo;
    }

	/// <summary>
	/// Rebuilds the pool from the model's bet records for seats 0 to 4. Each bet entry produces
	/// iXZCount chips of its coin value, placed directly at random spots with no tween or sound.
	/// </summary>
	public void RandCreatePoolGold()
	{
		if(_stuffyBrandModel == null){
			_stuffyBrandModel = DataReader.GetInstance().GetStuffyBrandModel();
			}

		for(int i = 0; i<5;i++)
			{
			CFBPlayerInfo player = _stuffyBrandModel.GetPlayerBySeat(i);
			int bindPlayerPosIndx = _stuffyBrandModel.GetPlayerPosIndx(i);
			if(player != null)
			{
				int currChipIndex = 0;//当前的筹码下标，用于判断显示筹码背景
				StringBuilder _tempStr = new StringBuilder();
				for(int subIdx = 0 ; subIdx< player.bXZCoinTypeCount ; subIdx++)
					{

					// Unlike the scan in PlayJetton, an index is taken when the coin equals its
					// multiplier or exceeds the multiplier one below it. With multipliers 10, 50,
					// 100 and a coin of 70, index 2 is chosen (70 > 50), giving ChipPond_3.
					for(int subIndx = _stuffyBrandModel.GetGameConfigData().astBetListArray[0].bMultiCount-1; subIndx > 0;subIndx--)
						{
							if(player.astXZInfoList[subIdx].iXZCoin == _stuffyBrandModel.GetGameConfigData().astBetListArray[0].MultiArray[subIndx])
							{
								currChipIndex = subIndx;
								break;
							}
							else if(player.astXZInfoList[subIdx].iXZCoin > _stuffyBrandModel.GetGameConfigData().astBetListArray[0].MultiArray[subIndx-1] )
							{
								currChipIndex = subIndx;
								break;
							}
						}

					_tempStr.AppendFormat("RandCreatePoolGold player Uin:{0}, nBetCoinTypeCount:{1} iXZCount:{2}  iXZCoin:{3}"  ,player.dwUin  ,subIdx ,player.astXZInfoList[subIdx].iXZCount,player.astXZInfoList[subIdx].iXZCoin);
					CFBGameConfig _gameConfig = _stuffyBrandModel.GetGameConfigData();
					bool isXuePing = false;
					// A coin above twice the largest multiplier uses the _xuePingBasePrefab chip;
					// without a config the limit is int.MaxValue, so no coin crosses it.
					int maxXueping = int.MaxValue;
					if(_gameConfig != null)
					{
						maxXueping = 2 * _gameConfig.astBetListArray [0].MultiArray [_gameConfig.astBetListArray [0].bMultiCount - 1];
					}

					for(int iChipIdx = 0 ; iChipIdx < player.astXZInfoList[subIdx].iXZCount ; iChipIdx++)
						{
							int XZCoin = player.astXZInfoList[subIdx].iXZCoin;
							isXuePing = XZCoin > maxXueping;
							GameObject spriteJettonTran = isXuePing ? _xuePingBasePrefab : _jettonBasePrefab;
							GameObject _tempChip = Instantiate(spriteJettonTran) as GameObject;
							_tempChip.SetActive(true);
							_tempChip.transform.name = player.astXZInfoList[subIdx].iXZCoin.ToString();
							// Parented straight to the pool, so the random spot set below is
							// pool-local and the chip appears in place instead of flying from a
							// head.
							_tempChip.transform.parent = _jettonPoolTran;
							_tempChip.transform.localPosition = Vector3.zero;
							if (!isXuePing)
							{
								_tempChip.transform.localScale = new Vector3(0.8f, 0.8f);
							}
							else
							{
								_tempChip.transform.localScale = Vector3.one ;
							}

							UISprite _tempChipSprite = _tempChip.GetComponent<UISprite>();
							if (_tempChipSprite != null)
							{
								int IndexValue = currChipIndex + 1;
								if (IndexValue > 5)
									IndexValue = 5;
								_tempChipSprite.depth = JettonSpriDepth++;
								if (!isXuePing)
								{
									_tempChipSprite.spriteName = "ChipPond_" + IndexValue;
								}
							}

							UILabel _tempChipLable = _tempChip.transform.Find("TextLab").GetComponent<UILabel>();
							if (_tempChipLable != null)
							{
								_tempChipLable.depth = JettonSpriDepth++;
								_tempChipLable.text = PlayerDataUtil.MoneyToString(XZCoin, 4); ;
							}

							int LocalposX = UnityEngine.Random.Range(-80, 80);
							int LocalposY = UnityEngine.Random.Range(-90, 35);
							int Localangle = UnityEngine.Random.Range(-35, 35);
							Vector3 TargetPos = new Vector3(LocalposX, LocalposY, 0);

							_tempChip.transform.localPosition = TargetPos;
                            _tempChip.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, Localangle));
						}
					}
				Log.D(ELogTag.Luck25, _tempStr.ToString());
				}
			}
		}
}
