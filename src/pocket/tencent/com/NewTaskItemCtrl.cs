/*
 * Drives one row of the task list. Refresh takes a server quest record, looks up its quest config,
 * and fills the icon, name, first prize, state button and progress bar, then starts a RefreshTime
 * loop that runs once per second. RefreshTime works out the time left for activity tasks and shows
 * either a date range or a countdown. UpdateTimeLeft ticks that countdown down and, once it runs
 * out, asks for the quest's removal and reloads the list. A click on the prize button goes out as
 * a "GetPrize" view signal.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using com.tencent.branevik.happy28;
using com.tencent.pandora;
using Pocket;

namespace pocket.tencent.com
{
	public class NewTaskItemCtrl : MonoBehaviour
	{
		// 任务图标.
		public UISprite TaskIcon;

		// 任务名称
		public UILabel TaskNameLbl;

		// 奖励物品
		public GameObject[] PrizeArray;

		// 前往按钮.
		public GameObject GotoBtn;

		// 已完成按钮.
		public GameObject DoneBtn;

		// 领取按钮.
		public GameObject GetPrizeBtn;

		// 限时倒计时.
		public UILabel LimitTimeLbl;

		// 限时时间段.
		public UILabel LimitDateLbl;

		public UILabel ProcessLbl;

		public GameObject ProcessBar;

		/// <summary>
		/// Seconds shown by the countdown; RefreshTime sets it on each tick and UpdateTimeLeft
		/// lowers it.
		/// </summary>
		private int currentTimtShowing;

		private static Dictionary<string, int> vm;

		//时间
		private readonly int daySeconds = 3600 * 24;
		private readonly int hourSeconds = 3600;

		// 表数据
		private CQuestInfoDetail data;

		// 配置数据
		private TQuestCfg cfg;

		// 初始化
		private void Clear()
		{
			// Hides the progress display and all three state buttons so a reused row starts blank;
			// ChangeState turns on only what the new quest needs.
			ProcessLbl.gameObject.SetActive(false);
			ProcessBar.gameObject.SetActive(false);
			GotoBtn.SetActive (false);
			GetPrizeBtn.SetActive (false);
			DoneBtn.SetActive (false);
		}

		void Start ()
		{
			// 注册事件监听器.
			RegisterEvent ();
		}

		// 注册事件.
		void RegisterEvent()
		{
			// Only the prize button is wired here; OnBtnClick tells buttons apart by their
			// GameObject name.
			UIEventListener.Get(GetPrizeBtn).onClick=OnBtnClick;
		}

		// 初始化.
		public void Refresh (CQuestInfoDetail info)
		{
			// Clearing comes first so a row recycled by the grid drops the previous quest's
			// buttons, even if the config lookup below fails.
			Clear ();

			data = info;
			cfg = ConfigManager.GetInstance ().GetConfig<TQuestCfg> (data.iQuestID);

			// For an unknown quest ID the row stays cleared and no new timer is started.
			if (cfg == null) {
				Log.E(ELogTag.Task, "不存在的任务ID:" + data.iQuestID);
				return;
			}

			//任务图标.
			RefreshTaskName();
			//任务状态.
			ChangeState();
			// The previous timer is cancelled before a new one starts, so a recycled row never
			// runs two RefreshTime loops; the first tick runs at once.
			base.CancelInvoke();
			base.InvokeRepeating("RefreshTime",0f,1f);

		}

		//设置奖励物品
		private void RefreshTaskName()
		{
			if(cfg == null)
				return;

			int id = 0;

			if(int.TryParse(cfg.Icon, out id))
			{
				IconUtil.SetItemIcon(TaskIcon, id);
			}

			TaskNameLbl.text = cfg.Desc;
			// Week and month card quests build their name from a language entry formatted with the
			// first condition's finished count.
			if(data.iQuestID == IDUtil.ID_QUEST_WEEK_CARD || data.iQuestID == IDUtil.ID_QUEST_MONTH_CARD)
			{
				TaskNameLbl.text = ConfigManager.GetInstance().GetLanguage(cfg.Desc, data.astCondList[0].iFinishedNum);
			}

			// All three prize slots are hidden first; then at most the first prize is shown,
			// because the loop breaks once pi reaches 1.
			for( int i=0; i<3; ++i)
			{
				PrizeArray[i].SetActive(false);
			}

			for(int pi=0; pi<cfg.PrizeCount; ++pi)
			{
				if(pi>0) break;

				GameObject go = PrizeArray[pi];
				go.SetActive(true);

				string name = string.Empty;
				// Gold and diamond get their own icon and name, the ticket gets only a name, and
				// any other ID shows just the count; e.g. a gold prize of 500 gives the label
				// 500金币.
				if(cfg.PrizeList[pi].ID == IDUtil.ID_POCKET_GOLD)
				{
					go.transform.Find("PrizeSprite").GetComponent<UISprite>().spriteName = "Gold_Icon_44x44";
					name = "金币";
				}
				else if(cfg.PrizeList[pi].ID == IDUtil.ID_POCKET_DIAMOND)
				{
					go.transform.Find("PrizeSprite").GetComponent<UISprite>().spriteName = "Diamond_Icon_44x44";
					name = "钻石";
				}
				else if(cfg.PrizeList[pi].ID == PocketMacros.SPEC_ITEM_ID_XUEPIN_TICKET)
				{
					name = "张血拼票";
				}

				go.transform.Find("PrizeLbl").GetComponent<UILabel>().text = string.Format("{0}",cfg.PrizeList[pi].Count) + name;
			}
		}


		//设置限时
		private void RefreshTime()
		{
			if(cfg == null)
				return;
			// Seconds left until the config end time; zero or negative once it has passed.
			int utcLeftSec = TimeHelper.GetUTCFromTimeStr (cfg.EndTime) - TimeHelper.GetNowDateTimeStamp ();
			currentTimtShowing = utcLeftSec;
			// Time labels appear only on the activity tab; on other tabs both are hidden.
			if(NewTaskCtrl.Instance.SelectType != TaskTypeEnum.ACTIVITY)
			{
				LimitTimeLbl.transform.parent.gameObject.SetActive (false);
				LimitDateLbl.transform.parent.gameObject.SetActive (false);
			}
			else
			{
				string str = string.Empty;
				if(utcLeftSec > 0)
				{
					// Small type 6 counts down to EndHour today instead. E.g. EndHour 22 at server
					// time 20:30 gives 79200 - 73800 = 5400 seconds; if only 3000 seconds remain
					// overall, 3000 is shown.
					if(IDUtil.GetItemSmallTypeByID(cfg.ID) == 6)
					{
						int todayLeft = 3600 * cfg.EndHour - (int)TimeHelper.ServerTime().TimeOfDay.TotalSeconds;
						todayLeft = todayLeft < utcLeftSec ? todayLeft : utcLeftSec;
						str = UnixTimeUtils.formatTimeStr(todayLeft);
						currentTimtShowing = todayLeft;
						this.LimitTimeLbl.text = str;
						LimitTimeLbl.transform.parent.gameObject.SetActive (true);
						LimitDateLbl.transform.parent.gameObject.SetActive (false);
					}
					else
					{
						// With a day or more left, the row shows the begin and end dates as
						// month.day, such as 3.5-3.12; under a day it shows a countdown.
						if(utcLeftSec >= daySeconds)
						{
							string beginTime = cfg.BeginTime;
							string endTime = cfg.EndTime;
							
							
							//开始时间
							DateTime begTime = TimeHelper.ConvertUtcToDateTime((ulong)TimeHelper.GetUTCFromTimeStr(beginTime));
							
							//结束时间
							DateTime finTime = TimeHelper.ConvertUtcToDateTime(((ulong)TimeHelper.GetUTCFromTimeStr(endTime)));
							
							
							str = begTime.Month + "." + begTime.Day + "-" + finTime.Month + "." + finTime.Day;
							this.LimitDateLbl.text = str;
							LimitDateLbl.transform.parent.gameObject.SetActive (true);
							LimitTimeLbl.transform.parent.gameObject.SetActive (false);
						}
						else
						{
							str = UnixTimeUtils.formatTimeStr(utcLeftSec);
							this.LimitTimeLbl.text = str;
							LimitTimeLbl.transform.parent.gameObject.SetActive (true);
							LimitDateLbl.transform.parent.gameObject.SetActive (false);
						}
					}
				}
			}
			// Runs on every tick after any branch, including when utcLeftSec is zero or below and
			// no label was changed.
			UpdateTimeLeft ();
		}

		void UpdateTimeLeft()
		{
			string str = LimitTimeLbl.text;
			// Acts only while the countdown label holds text with a colon; on the date-range or
			// hidden paths this depends on whatever the label last held.
			if(str.Contains(":"))
			{
				// Time is up, so the timer stops, the quest is sent out for removal and the whole
				// list is rebuilt.
				if(currentTimtShowing<=0)
				{
					base.CancelInvoke();
					NewTaskUI.Instance.ViewSignal.Dispatch("RemoveQuest",data.iQuestID,0);
					NewTaskCtrl.Instance.RefreshList();
				}
				else
				{
					// Shows the current value and then lowers it by one; the next RefreshTime tick
					// recomputes it from the clock.
					LimitTimeLbl.text = UnixTimeUtils.formatTimeStr(currentTimtShowing);
					currentTimtShowing--;
				}
			}
		}

		// 初始化任务状态.
		private void ChangeState ( )
		{
			// Only the ready-to-claim state turns on the prize button, enables its collider and
			// hides its mask; every other state leaves the buttons as Clear left them.
			switch ((QUEST_STATE)data.bQuestState)
			{
			case QUEST_STATE.EQS_STATE_FINISHED_TO_GET_AWARD:
				GetPrizeBtn.SetActive(true);
				GetPrizeBtn.GetComponent<BoxCollider>().enabled = true;
				GetPrizeBtn.transform.Find("mask").gameObject.SetActive(false);
				break;
			case QUEST_STATE.EQS_STATE_COMPLETED:
				break;
			case QUEST_STATE.EQS_STATE_ACCEPTED:
				case QUEST_STATE.EQS_STATE_NULL:
				break;
			default:
				break;
			}

			// State 3 gets no progress bar. Progress uses only the first condition and is skipped
			// when that condition's expected count is zero or less.
			if(data.bQuestState != 3)
			{
				CConditionInfo info = data.astCondList[0];
				if(info.iExpectNum>0)
				{
					float process = 0.0f;
					// ShowType 2 shows 0/1 while finished is still below expected, and 1/1 once it
					// is reached.
					if(cfg.ShowType == 2)
					{
						int val = 0;
						if(info.iFinishedNum>=info.iExpectNum)
						{
							val = 1;
						}
						ProcessLbl.text = "进度 "+val+"/1";
						process = (float)val/(float)1;
					}
					else if(cfg.ShowType == 1)
					{
						// ShowType 1 shows both counts divided by 60, while the bar fill uses the
						// raw ratio.
						ProcessLbl.text = "进度 "+Mathf.RoundToInt((float)(info.iFinishedNum/60))+"/"+Mathf.RoundToInt((float)(info.iExpectNum/60));
						process =  (float)info.iFinishedNum*1.0f/((float)info.iExpectNum*1.0f);
					}
					else
					{
						// The default shows raw counts; e.g. 3 of 5 gives 进度 3/5 and a fill of
						// 0.6.
						ProcessLbl.text = "进度 "+info.iFinishedNum+"/"+info.iExpectNum;
						process =  (float)info.iFinishedNum*1.0f/((float)info.iExpectNum*1.0f);
					}
					ProcessLbl.gameObject.SetActive(true);
					ProcessBar.gameObject.SetActive(true);
					ProcessBar.transform.Find("FSprite").GetComponent<UISprite>().fillAmount = process;
					// A full bar is hidden again, so only unfinished progress is displayed.
					if(process >= 1)
					{
						ProcessLbl.gameObject.SetActive(false);
						ProcessBar.gameObject.SetActive(false);
					}
				}
			}
		}

		// 任务按钮事件.
		void OnBtnClick (GameObject obj)
		{
			GameSound.Instance.Play("CommonConfirm.wav");
			// Branches on the clicked object's name. For GotoBtn, the config's Skip value goes out
			// as a GoSkip signal when the quest still has a config.
			switch (obj.name) {
			case "GotoBtn":
				TQuestCfg cfg = ConfigManager.GetInstance().GetConfig<TQuestCfg>(data.iQuestID) as TQuestCfg;
				if (cfg != null)
				{
					NewTaskUI.Instance.ViewSignal.Dispatch("GoSkip", this.cfg.Skip, 0);
				}
				break;
			case "GetPrizeBtn":
				// 发送请求
				NewTaskUI.Instance.ViewSignal.Dispatch("GetPrize", data.iQuestID, 0);
				break;
			default:
				break;
			}
		}
		
	}
}
