/*
 * Shows one title in a title list and handles its buttons. Init stores the row's data and a click
 * callback, then Refresh. Refresh shows the title sprite and shows the not-owned marker and mask
 * when the player has no store entry for the title. Clicks on the background or title report the
 * title's config ID to the callback. Equip and unequip requests go to the game server, and the get
 * button closes the profile screen and broadcasts a jump event.
 */
using UnityEngine;
using Pocket;
using com.tencent.branevik.happy28;

namespace pocket.tencent.com
{
	public class TitleItem : MonoBehaviour
	{
		const int GroundUILayer = 9;

		System.Action<int > _onClickCB;

		public TItemInfoCfg cfg;

		public GameObject BG;
		public UISprite title;

		public GameObject ToGet;
		public GameObject Equip;
		public GameObject Unequip;

		public GameObject NotGot;

		public GameObject EquipFlag;

		public UIToggle Tog_Selected;

		public GameObject go_notGotMask;

		TitleItemData _refTitleItemData;

		public TitleItemData RefTitleItemData {
			get {
				return _refTitleItemData;
			}
		}

		void Awake()
		{
			// Handlers are wired once here, and all four action markers start hidden.
			UIEventListener.Get(BG).onClick = this.OnClickDetail;
			UIEventListener.Get(title.gameObject).onClick = this.OnClickDetail;
			UIEventListener.Get(ToGet).onClick = this.OnToGet;
			UIEventListener.Get(Equip).onClick = this.OnEquip;
			UIEventListener.Get(Unequip).onClick = this.OnUnEquip;
			Equip.SetActive(false);
			Unequip.SetActive(false);
			ToGet.SetActive(false);
			EquipFlag.SetActive(false);
			
		}

		public void Init(TitleItemData data, System.Action<int > onClickCB)
		{
			this._onClickCB = onClickCB;

			this._refTitleItemData = data;

			Refresh();
		}

		public void Refresh()
		{

			if(RefTitleItemData == null)
				return;

			// A title counts as owned when its data has a store element; a null element marks it
			// as not yet obtained.
			bool isGotten = RefTitleItemData.RefElement != null;

			Transform tf = UiUtil.SetPlayerTitle(title, _refTitleItemData.RefItemCfg.ID, true, isGotten);

			NotGot.SetActive(isGotten == false);

			go_notGotMask.SetActive(isGotten == false);

			EquipFlag.SetActive(RefTitleItemData.isEquip);
		}

		private void OnEquip(GameObject go)
		{
			// Takes the title ID from the public cfg field, not from RefTitleItemData; Equip
			// passes 0 and Unequip passes 1 as the second argument.
			GameSvrLogic.Instance().EquipItem(GameInfo.Instance().Uin, 0, cfg.ID, 0, 0);
		}

		private void OnUnEquip(GameObject go)
		{
			GameSvrLogic.Instance().EquipItem(GameInfo.Instance().Uin, 1, cfg.ID, 0, 0);
		}

		void OnClickDetail(GameObject go)
		{
			// Nothing is reported until Init has supplied both data and a callback.
			if(RefTitleItemData!=null && _onClickCB != null)
			{
				_onClickCB(RefTitleItemData.RefItemCfg.ID);
			}
		}

		void OnToGet(GameObject go)
		{
			// Closes the profile screen first if it is open, then broadcasts the config's
			// Proficiency value.
			GameObject obj = GameObject.Find("GlobalObject/GameProfileUI");
			if(obj!=null)
			{
				obj.GetComponent<GameProfileUI>().OnBackClick(null);
			}
			//捡漏跳转
			Messenger<int>.Broadcast("Event_4501", this.cfg.Proficiency);
		}

		public void SetSelected(bool isSelected)
		{
			Tog_Selected.value = isSelected;
		}
	}
}
