/*
 * Shows the jackpot info panel: the prize pool total, the chance of each special card type from
 * the game config, and the last round's luckiest player. Show runs InitUI, which caches the
 * HundredModel and a copy of the default head texture. It then runs Refresh, which blanks every
 * field through Reset and fills in whatever the model holds. The player's name and head arrive
 * later through an asynchronous profile lookup.
 */
using UnityEngine;
using pocket.tencent.com;

public class HundredJackPotInfoView : MonoBehaviour 
{

	public GameObject 	CloseBtn;
	public UILabel 		TotalCount;
	public Transform 	CardInfo;
	public UILabel[] 	CardType;
	public UILabel[] 	CardPercent;

	public Transform 	LastRoundInfo;
	public UITexture 	HeadIcon;
	public UILabel 		PlayerName;
	public UILabel 		PlayerCoin;
	public UILabel 		PlayerCoinUnit;

	public GameObject 	mask;
	public GameObject   root;

	private HundredModel _hundredModel;
	private Texture2D 	_emptyHeadPic;


	private bool _inited;
	private bool _initEvent;

	public void InitUI()
	{
		if (_inited)
			return;

		_hundredModel = DataReader.GetInstance().GetHundredModel() as HundredModel; 

		Asset emptyIconAsset = AssetManager.GetInstance().LoadAsset("HeadPortrait", eAssetType.BigTexture);
		// Without the default head texture the method returns before setting _inited and before
		// wiring the close button, so the next Show tries again.
		if (emptyIconAsset == null || emptyIconAsset.Value == null)
		{
			return;
		}
		_emptyHeadPic = Instantiate(emptyIconAsset.Value) as Texture2D;

		UIEventListener.Get(CloseBtn).onClick = OnBackClick;
		_inited = true;
	}

	private void Reset()
	{
		TotalCount.text = string.Empty;

		for (int i = 0; i < CardType.Length; i++)
		{
			CardType[i].text = string.Empty;
		}
		for (int i = 0; i < CardPercent.Length; i++)
		{
			CardPercent[i].text = string.Empty;
		}

		HeadIcon.mainTexture = _emptyHeadPic;
		PlayerName.text = string.Empty;
		PlayerCoin.text = string.Empty;
		PlayerCoinUnit.gameObject.SetActive(false);
	}

	private void Refresh()
	{
		// Clearing first means any early return below leaves a blank panel rather than values from
		// the previous showing.
		Reset();

		if (_hundredModel == null)
		{
			return;
		}

		//奖池
		Pocket.CHPTableData tableData = _hundredModel.GetTableData();
		if (tableData == null)
			return;

		//玩法配翻倍怪
		Pocket.CHPGameConfig content = _hundredModel.GetGameConfigData();
		if (content == null)
			return;

		TotalCount.text = PlayerDataUtil.GetHundredCountString( (ulong)tableData.llPrizePool);

		// Entry i fills both CardPercent[i] and CardType[i], so each array needs at least
		// bSpecialCardCount labels; a chance of 15 shows as "15%".
		for (int i = 0; i < content.bSpecialCardCount; i++)
		{
			Pocket.CSpecialCardChance item = content.astSpecialCardArray[i];
			CardPercent[i].text = item.bChance.ToString() + "%";
			Pocket.HPEnumSpecialCardType type = (Pocket.HPEnumSpecialCardType)item.bCardType;
			switch (type)
			{
			case Pocket.HPEnumSpecialCardType.HP_ENUM_28_STRIP:
				CardType[i].text = "28杠";
				break;
			case Pocket.HPEnumSpecialCardType.HP_ENUM_DOUBLE_WHITE:
				CardType[i].text = "双白板";
				break;
			case Pocket.HPEnumSpecialCardType.HP_ENUM_DOUBLE_NINE:
				CardType[i].text = "双9筒";
				break;
			case Pocket.HPEnumSpecialCardType.HP_ENUM_DOUBLE_EIGHT:
				CardType[i].text = "双8筒";
				break;
			// An unknown type is only logged. Its CardType label stays as Reset left it, while its
			// percent is still shown.
			default:
				Log.E(ELogTag.Hundred, "HPEnumSpecialCardType error {0}", type);
				break;
			}
		}

		//上局幸运玩家
		if (tableData.stLastLuckiestPlayer.dwUin != 0)
		{
			RefreshHeadAndName(tableData.stLastLuckiestPlayer.dwUin, PlayerName, HeadIcon);

			string coinStr = string.Empty;
			string unitStr = string.Empty;
			bool hasUnit = PlayerDataUtil.GetCountString(tableData.stLastLuckiestPlayer.dwReward, ref coinStr, ref unitStr);
			PlayerCoin.text = coinStr;
			PlayerCoinUnit.text = unitStr;
			// The unit label is visible only when GetCountString reports a unit.
			PlayerCoinUnit.gameObject.SetActive(hasUnit);
		}
	}

    /// <summary>
    /// This only starts the lookup: the labels change later, when the callback runs, and a null
    /// profile is only logged.
    /// </summary>
    public void RefreshHeadAndName(uint playerUin, UILabel playerNameLab, UITexture playerHeadTex)
	{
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

	private void OnRefreshPlayerInfo(uint uin, UILabel playerNameLab, UITexture playerHeadTex, Pocket.CPlayerBaseState getPlayer)
	{
		if (getPlayer != null)
		{
			// The name and head URL are stored in InfoCache, keyed by the profile's uin, before
			// they are shown.
			string nickName = PlayerDataUtil.GetPlayerName(getPlayer.szNick, true);
			string headUrl = PlayerDataUtil.GetHeadUrl(getPlayer.szHeadUrl);
			
			InfoCache.Instance().AddCache(getPlayer.ullUin, nickName, headUrl);
			
			// An empty nickname is shown as "-", the same text a "-" nickname gets.
			if (string.IsNullOrEmpty(nickName) || nickName == "-")
			{
				playerNameLab.text = "-";
			}
			else
			{
				playerNameLab.text = nickName;
			}
			// The head image is loaded through the cache keyed from the URL, straight into the
			// passed texture.
			CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(headUrl), headUrl, playerHeadTex);
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);

		if (!_initEvent)
		{
			_initEvent = true;
		}
		
		InitUI();

		// Refresh runs on every Show, so the panel rereads the model each time it opens.
		Refresh();
	}

	public void Hide()
	{
		gameObject.SetActive(false);

		if (_initEvent)
		{
			_initEvent = false;
		}
	}

	void OnBackClick(GameObject obj) 
	{
		GameSound.Instance.Play("CommonSelect.wav", 1f);
		
		Hide();
	}
	
	private void OnDestroy() 
	{
		if (_initEvent)
		{
			_initEvent = false;
		}
	}
}
