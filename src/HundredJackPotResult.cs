/*
 * Shows the jackpot result popup for one prize region, hides it after six seconds, then calls the
 * finish callback given to Show. Awake caches the local player's head and label under MyInfo and
 * the three top-winner slots under TotalInfo. Show reads the HundredModel's game end data. The
 * matching region entry fills the top-winner slots and the total, and the player's own entry fills
 * MyInfo. The won amounts are also added to the coin counts of the cached players so they match
 * the server. Head images and names are fetched asynchronously through RefreshHeadAndName.
 */
using System;
using UnityEngine;
using Pocket;
using pocket.tencent.com;

public class HundredJackPotResult : MonoBehaviour 
{

	// Data Refresh And View Change
	public GameObject mask;
	public GameObject root;
	public UISprite countBg;
	public UILabel count;

	public Texture2D DefaultHeadPic;

	/// <summary>
	/// Zero means no popup is being timed. Show sets this to the current time, Hide resets it, and
	/// Update checks it.
	/// </summary>
	private float _startTime;
	private HPHitPrizeRegion _regionType;
	private Action _onFinish;
	private float Duration = 6.0f;

	private HundredModel _hundredModel;
	private Texture2D _emptyHeadPic;

	private UITexture _headPic;
	private UILabel _countlLabel;

	public Transform MyInfo;
	public Transform TotalInfo;

	/// <summary>
	/// Controls for one top-winner slot; TopCtrl holds the three slots found under TotalInfo as
	/// TopHead0 to TopHead2.
	/// </summary>
	private struct TopNDataCtrlN
	{
		public UITexture HeadPic;
		public UILabel CountlLabel;
	}
	TopNDataCtrlN[] TopCtrl = new TopNDataCtrlN[3];

	private bool _initEvent;
	private void Awake()
	{
		Asset emptyIconAsset = AssetManager.GetInstance().LoadAsset("HeadPortrait", eAssetType.BigTexture);
		// If the texture is missing, Awake returns before any controls are cached and before Reset
		// runs.
		if (emptyIconAsset == null || emptyIconAsset.Value == null)
		{
			return;
		}
		_emptyHeadPic = Instantiate(emptyIconAsset.Value) as Texture2D;
		_headPic = MyInfo.Find("Icon").GetComponent<UITexture>();
		_countlLabel = MyInfo.Find("Label").GetComponent<UILabel>();

		for (int i=0; i< 3; i++)
		{
			Transform TopHeadN = TotalInfo.Find("TopHead" + i.ToString());
			TopCtrl[i].HeadPic = TopHeadN.Find("Icon").GetComponent<UITexture>();
			TopCtrl[i].CountlLabel = TopHeadN.Find("Label").GetComponent<UILabel>();
		}
		Reset();
	}

	void Reset()
	{
		_headPic.mainTexture = _emptyHeadPic;
		_countlLabel.text = string.Empty;

		for (int i=0; i< 3; i++)
		{
			TopCtrl[i].HeadPic.mainTexture = _emptyHeadPic;
			TopCtrl[i].CountlLabel.text = string.Empty;
		}
	}

    private void OnRefreshPlayerInfo(uint uin, UILabel playerNameLab, UITexture playerHeadTex, Pocket.CPlayerBaseState getPlayer)
	{
		if (getPlayer != null)
		{
			string nickName = PlayerDataUtil.GetPlayerName(getPlayer.szNick, true);
			string headUrl = PlayerDataUtil.GetHeadUrl(getPlayer.szHeadUrl);
			
			InfoCache.Instance().AddCache(getPlayer.ullUin, nickName, headUrl);
			
			// Callers in this class pass a null label to update only the head, which is why the
			// label is checked.
			if (playerNameLab)
			{
				if (string.IsNullOrEmpty(nickName) || nickName == "-")
				{
					playerNameLab.text = "-";
				}
				else
				{
					playerNameLab.text = nickName;
				}
			}
			CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(headUrl), headUrl, playerHeadTex);
		}
	}

	public void Show(HPHitPrizeRegion regionType, Action onFinish)
	{
		_regionType = regionType;
		_onFinish = onFinish;

		_startTime = Time.time;

		if (!_initEvent)
		{
			_initEvent = true;
		}

		Reset();

		mask.SetActive(true);
		root.SetActive(true);
		_hundredModel = DataReader.GetInstance().GetHundredModel() as HundredModel; 
		if (_hundredModel != null)
		{
			CHPGameEndNotify CHPGameEndNotifyEvent = _hundredModel.GameEndData;
			// Without end data, the popup stays shown with blank slots and the timer still
			// running.
			if (CHPGameEndNotifyEvent == null)
				return;

			//遍历全局奖池中的总奖壕
			HitPrizeTopNData TopData = null;
			// Only the first entry whose region matches is used; its top winners go into the three
			// slots.
			for (int i = 0; i < CHPGameEndNotifyEvent.nHitPrizeRegionCount; i++)
			{
				if (CHPGameEndNotifyEvent.astHitPrizeDataArray[i].nHitPrizeRegion == (short)regionType)
				{
					TopData = CHPGameEndNotifyEvent.astHitPrizeDataArray[i];
					if (TopData != null)
					{
						RefreshTotalInfo(TopData);
					}
					break;
				}
			}

			//刷新自己获得的福袋
			bool IsInHitPrizeRegion = false;
			for (int i = 0; i < CHPGameEndNotifyEvent.stPlayerResInfo.nHitPrizeRegionCount; i++)
			{
				if (CHPGameEndNotifyEvent.stPlayerResInfo.astMyPrizeDataArray[i].nHitPrizeRegion == (short)regionType)
				{
					IsInHitPrizeRegion = true;
					long PrizeCount = CHPGameEndNotifyEvent.stPlayerResInfo.astMyPrizeDataArray[i].llPrizeNum;

					//刷新自己中福
					RefreshMyInfo(PrizeCount);

					//本地修改自己的福袋金额，以便与服务器保持一致
					CHPPlayerInfo playInfo = _hundredModel.GetPlayerByUin(GameInfo.Instance().Uin);
					// The local player's prize is added here, which is why RefreshTotalInfo skips
					// the local player when adding top winners' prizes.
					if (playInfo != null && PrizeCount != 0)
						playInfo.llCoinNum += PrizeCount;
					break;
				}
			}

			// With no matching entry of their own, MyInfo still shows the player's head with "+0".
			if (!IsInHitPrizeRegion)
			{
				//没中福则将福袋数目刷新为0
				RefreshMyInfo(0);
			}

			count.text = string.Empty;
			countBg.width = 270;
			if (TopData != null)
			{
				string str = TopData.llTotalPrizeNum.ToString("N0");
				count.text = str;
				if (str.Length > 8)
				{
					// The background grows by 24 for each character beyond eight. In a culture
					// with comma group separators, 123456789 formats as "123,456,789", which has
					// 11 characters and gives 270 + 3 × 24 = 342.
					countBg.width = 270 + (str.Length - 8) * 24;
				}
			}
		}
	}

    public void RefreshTotalInfo(Pocket.HitPrizeTopNData topData)
	{
		// At most three winners are shown, fewer if iTopNCount is smaller. Their labels show the
		// raw prize without group separators.
		for (int i=0; i< 3 && i < topData.iTopNCount; i++ )
		{
			RefreshHeadAndName(topData.astTopNData[i].dwUin, null, TopCtrl[i].HeadPic);

			CHPPlayerInfo playInfo = _hundredModel.GetPlayerByUin(topData.astTopNData[i].dwUin);
			if (playInfo != null && playInfo.dwUin != GameInfo.Instance().Uin)
				playInfo.llCoinNum += topData.astTopNData[i].llPrizeNum;
			TopCtrl[i].CountlLabel.text = topData.astTopNData[i].llPrizeNum.ToString();
		} 
	}

	public void RefreshMyInfo(long prizeCount)
	{
		RefreshHeadAndName(GameInfo.Instance().Uin, null, _headPic);

		// The plus sign is always added, so 500 shows as "+500" and a miss as "+0".
		_countlLabel.text = "+" + prizeCount.ToString();
	}

	void Update()
	{
		if (_startTime > 0 && (Time.time - _startTime > Duration))
		{
			Hide();
		}
	}
	
	private void OnDestroy() 
	{
		if (_initEvent)
		{
			_initEvent = false;
		}
	}

	public void Hide()
	{
		// Clearing the start time stops Update from calling Hide again on every frame.
		_startTime = 0;
		mask.SetActive(false);
		root.SetActive(false);

		if (_initEvent)
		{
			_initEvent = false;
		}

		if (_onFinish != null)
		{
			_onFinish();
		}
	}

	/// <summary>
	/// 获取头像和名字
	/// </summary>
	/// <param name="playerNameLab">playerNameLab.</param>
	/// <param name="playerHeadTex">playerHeadTex.</param>
	/// <param name="playerUin">playerUin.</param> 
    public void RefreshHeadAndName(uint playerUin, UILabel playerNameLab, UITexture playerHeadTex)
	{
		// The default picture is set first, so the previous head is not shown while the lookup is
		// pending.
		playerHeadTex.mainTexture = DefaultHeadPic;
		DataReader.GetInstance().GetPlayerProfile(playerUin,
		                                          (getPlayer) =>
		                                          {
		                                              if (null != getPlayer)
		                                              {
		                                                  OnRefreshPlayerInfo((uint)getPlayer.ullUin, playerNameLab, playerHeadTex, getPlayer);
		                                              }
		                                              else
		                                              {
		                                                  Log.D(ELogTag.Hundred, "getUserInfo getPlayer is null _leftUin:" + playerUin);
		                                              }
		                                          });
	}

	public void UpdateHeadAndNick(UITexture playerHeadTex, UILabel playerNameLab, uint uin)
	{
		// In tutorial mode, other players' names and heads come from the robot data instead of
		// InfoCache.
		if (uin != GameInfo.Instance().Uin && TutorialSystem.GetInstance().IsTutorial)
		{
			int curGameIdx = TutorialSystem.GetInstance().CurGameIdx;
			TutorialSystem.RobotData[] robots = null;
			if (TutorialSystem.GetInstance().robotDataMap.ContainsKey(curGameIdx))
			{
				robots = TutorialSystem.GetInstance().robotDataMap[curGameIdx];
			}
			else
			{
				// A game index with no robot entry uses the robots stored under index 1.
				robots = TutorialSystem.GetInstance().robotDataMap[1];
			}
			
			if (playerNameLab)
			{
				// The uin one above the local player's gets robots[0], and any other uin gets
				// robots[1]; both name and head are set only when a label is given.
				if (uin == GameInfo.Instance().Uin + 1)
				{ 
					playerNameLab.text = robots[0].Nick;
					IconUtil.SetTexture(playerHeadTex, robots[0].HeadImage);
				}
				else
				{
					playerNameLab.text = robots[1].Nick;
					IconUtil.SetTexture(playerHeadTex, robots[1].HeadImage);
				}
			}
		}
		else
		{
			InfoCache cache = InfoCache.Instance();

			string headUrl = cache.GetCacheHeadUrl(uin);
			if (!string.IsNullOrEmpty(headUrl))
			{
				CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(headUrl), headUrl, playerHeadTex, isLoaded => {
					if(!isLoaded){
						Log.E(ELogTag.Avatar, "头像拉取失败");
					}
				});
			}
			bool isSelf = (uin == GameInfo.Instance().Uin);
			string nickName = cache.GetCacheNickName(uin);

			if (playerNameLab) playerNameLab.text = PlayerDataUtil.GetPlayerName(nickName, !isSelf);
		}
	}
}
