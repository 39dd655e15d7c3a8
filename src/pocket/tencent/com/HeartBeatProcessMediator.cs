/*
 * Reacts to heartbeat responses from the server. HeartBeatProtocolHandler decodes each response,
 * syncs server time and dispatches heartbeatSignal to OnHeartbeatSignal. A newer config version
 * there triggers a download of a version XML that can set a restart notice. A day change
 * broadcasts an event, and ChecktaskTimes decides whether quest info must be fetched again.
 * OnRegister starts the view's periodic hello, subscribes, and loads quest start times from config
 * into three lists that ChecktaskTimes consumes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Pocket;
using UnityEngine;
using System.Xml;
using strange.extensions.mediation.impl;
using com.tencent.branevik.happy28;

namespace pocket.tencent.com
{
	public class HeartBeatProcessMediator:Mediator
	{
		[Inject]
		public HeartBeatProcessUI View { get; set; }

		/// <summary>
		/// Parallel with taskHangupHours_outDate: entry c holds a future quest start timestamp, and
		/// the other list holds either a BeginHour to watch after that start or -1.
		/// </summary>
		private List<int> taskHangupTimes = new List<int>();
		private List<int> taskHangupHours_outDate = new List<int>();
		/// <summary>
		/// BeginHour values not yet reached today; once one passes, quest info is fetched.
		/// </summary>
		private List<int> taskHangupHours = new List<int>();
		/// <summary>
		/// Server time of the last heartbeat, used to detect a day change between heartbeats.
		/// </summary>
		private DateTime lastHeartbeatTime = new DateTime ();
		public HeartBeatProcessMediator()
		{
		}

		public override void OnRegister()
		{
			View.Init();
			AddHallCallbackSignal ();
			GetHangupTimes ();
			// Set last, so the first heartbeat compares against the registration time.
			lastHeartbeatTime = TimeHelper.ServerTime ();
		}

		public override void OnRemove()
		{
			NetworkAdaptorCallBack.heartbeatSignal.RemoveListener(OnHeartbeatSignal);
			taskHangupTimes.Clear ();
		}

		private void AddHallCallbackSignal()
		{
			NetworkAdaptorCallBack.heartbeatSignal.AddListener(OnHeartbeatSignal);
		}

		private void OnHeartbeatSignal(int result, ulong serverTime, int resVersion)
		{
			// int.MinValue means nothing is saved, and the server version is then adopted without
			// a download. E.g. saved 5 and server 7 downloads IntVersion_7.xml and saves 7; saved
			// 7 and server 5 keeps 7.
			int InvVersion = GameSetting.LoadIntData("IntVersion");
			if (InvVersion == int.MinValue)
			{
				InvVersion = resVersion;
			}
			if (InvVersion < resVersion) {
				InvVersion = resVersion;
				StartCoroutine (LoadFile (InvVersion));
			}
			GameSetting.SaveIntData("IntVersion", InvVersion);

            // Compares day-of-month only. This must run before ChecktaskTimes, which overwrites
            // lastHeartbeatTime.
            if(lastHeartbeatTime.Day != TimeHelper.ServerTime().Day)
            {
                Messenger.Broadcast("Event24", MessengerMode.DONT_REQUIRE_LISTENER);
            }
			ChecktaskTimes();
		}

		IEnumerator LoadFile(int intV)
		{
			// The URL is the CDN base followed by IntVersions/IntVersion_<n>.xml, e.g. n = 7 gives
			// IntVersions/IntVersion_7.xml.
			string urlStr = GameConfig.CDNAddr + "IntVersions/" ;
			urlStr += "IntVersion_" + intV + ".xml";
			Log.D(ELogTag.Login, "Get inVersion xml  LoadFile url is:{0}", urlStr);
			WWW resourceRequest = new WWW(urlStr);
			yield return resourceRequest;

			// Only a successful, non-empty response is parsed; the request is disposed either way.
			if (string.IsNullOrEmpty (resourceRequest.error)  && !string.IsNullOrEmpty (resourceRequest.text)) {
				AnalyzeVersionFile (resourceRequest.text);
			}
			resourceRequest.Dispose();
		}

		void AnalyzeVersionFile(string text)
		{
			Log.D (ELogTag.Login, "AnalyzeVersionFile: " + text);
			XmlDocument xmlDocument = new XmlDocument();
			// With no resolver, external entities and DTDs referenced by the downloaded XML are
			// not fetched.
			xmlDocument.XmlResolver = null;
			xmlDocument.LoadXml(text);
			XmlElement root = xmlDocument.DocumentElement;
			string resVersion = root.GetAttribute ("resversion");
			string notice = root.GetAttribute("noticepic");
			// The restart flag is set only when the remote resversion is greater than the local
			// one by CompareVersionStr; the notice is handed over and processed every time.
			if (GameConfig.CompareVersionStr (resVersion, GameConfig.LocalResVersion) > 0) {
				DataReader.GetInstance ().showRestartNotice = true;
			}
			DataReader.GetInstance ().noticeToShow = notice;
			DataReader.GetInstance ().ProcessImportantNotice();
			Log.D (ELogTag.Login, "GETAnalyzeVersionFile: " +resVersion +":"+notice);
		}

		/// <summary>
		/// Passed start times leave the parallel lists: a -1 entry forces a fetch, and any other
		/// entry moves its hour into taskHangupHours. Hours already reached today are removed and
		/// force a fetch. A new day that is a Saturday forces a fetch too.
		/// </summary>
		private void ChecktaskTimes()
		{
			bool needCheck = false;
			// Both loops walk backwards so RemoveAt does not shift entries still to be visited;
			// the hour list is read at c before its own removal.
			for (int c = taskHangupTimes.Count - 1; c >= 0; c--)
			{
				if (taskHangupTimes[c] <= TimeHelper.GetNowDateTimeStamp())
				{
					taskHangupTimes.RemoveAt(c);
					int outDateHour = taskHangupHours_outDate[c];
					taskHangupHours_outDate.RemoveAt(c);
					if (outDateHour != -1)
					{
						taskHangupHours.Add(outDateHour);
					}
					else
					{
						needCheck = true;
					}

				}
			}

			for (int i = taskHangupHours.Count - 1; i >= 0; i--)
			{
				// Hours are compared as seconds into the server day, e.g. BeginHour 20 is due once
				// the time of day reaches 72000 s.
				if (taskHangupHours[i] * 3600 <= (int)TimeHelper.ServerTime().TimeOfDay.TotalSeconds)
				{
					taskHangupHours.RemoveAt(i);
					needCheck = true;
				}
			}
			if (lastHeartbeatTime.Day != TimeHelper.ServerTime ().Day) {
				if (TimeHelper.ServerTime ().DayOfWeek == DayOfWeek.Saturday) {
					needCheck = true; 
				}
			}
			// Updated after the day check so the next heartbeat compares against this one.
			lastHeartbeatTime = TimeHelper.ServerTime ();
			if (needCheck)
			{
				GameSvrLogic.Instance().PlayerFetchQuestInfoRequest(GameInfo.Instance().Uin);
			}
		}

		private void GetHangupTimes()
		{
			PrepareTaskTimes();
		}

		/// <summary>
		/// Splits quest configs by BeginTime. Future starts go into the parallel lists, with
		/// BeginHour kept only for small type 6. A started type-6 quest whose BeginHour is still
		/// ahead today goes straight into taskHangupHours, e.g. BeginHour 20 at 18:00 server time.
		/// Any other started quest is ignored.
		/// </summary>
		private void PrepareTaskTimes()
		{
			ArrayList list = ConfigManager.GetInstance().GetConfigList<TQuestCfg>();
			if (list == null)
			{
				return;
			}
			List<TQuestCfg> origLetterList = list.Cast<TQuestCfg>().ToList();
			for (int i = 0; i < origLetterList.Count; i++) {
				int uTCFromTimeStr = TimeHelper.GetUTCFromTimeStr (origLetterList [i].BeginTime);
				if (uTCFromTimeStr > TimeHelper.GetNowDateTimeStamp ()) {
					taskHangupTimes.Add (uTCFromTimeStr);
					if (IDUtil.GetItemSmallTypeByID (origLetterList [i].ID) == 6) {
						taskHangupHours_outDate.Add (origLetterList [i].BeginHour);
					} else
						taskHangupHours_outDate.Add (-1);
				} else {
					if (IDUtil.GetItemSmallTypeByID (origLetterList [i].ID) == 6) {
						if ((int)TimeHelper.ServerTime ().TimeOfDay.TotalSeconds < 3600 * origLetterList [i].BeginHour) {
							taskHangupHours.Add (origLetterList [i].BeginHour);
						}
					}
				}
			}
		}
	}
}

//protocol
public class HeartBeatProtocolHandler : SimpleProtocol<Pocket.CNotifyJokerHello, Pocket.CRspNotifyJokerHello>
{
	protected override byte msgTargetType { get { return 199; } }
	protected override int bufferSize { get { return 1024; } }
	
	public static int id = 19924;
	
	public override int GetID()
	{
		return id;
	}
	
	public override int EncodeImp(ref ProtocolHandler.Head head, ref byte[] buffer, ref int usedSize, ref bool isCarryOptionalField)
	{
		head.msgType = 2;
		return base.EncodeImp(ref head, ref buffer, ref usedSize, ref isCarryOptionalField);
	}
	
	/// <summary>
	/// A null response is logged and dropped. Otherwise server time is synced before the dispatch,
	/// so listeners reading TimeHelper.ServerTime see the new value.
	/// </summary>
	protected override void OnRecv(Pocket.CRspNotifyJokerHello response)
	{
		if (response == null)
		{
			Log.D(ELogTag.NetSys, "<<<<<< CRspNotifyJokerHello : null");
			return;
		}

		TimeHelper.SyncServerTime(response.ullServerTime);
		NetworkAdaptorCallBack.heartbeatSignal.Dispatch(response.iResult, response.ullServerTime, response.iCfgVersion);

	}
}
