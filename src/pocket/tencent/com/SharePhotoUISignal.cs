/*
 * Defines ShareUIInfo, the data sent with a share request, and the signal type that carries it.
 */
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
	public class ShareUIInfo
	{
		public enum ShareScene
		{
			NONE = 0,
			COMPOSE_CUE,
			SCENE_PVP,
			SCENE_FUN,
			SCENE_MATCH,
			SCENE_SNOOKER,
			ACTLOTTERY_CUE,
			SCENE_FRIEND_PVP,
			SCENE_FRIEND_SNOOKER,
			SCENE_ALLIN,
			SCENE_LEAGUE_8BALL,
			SCENE_LEAGUE_SNOOKER,
			TREASUREBOX_CUE
		}
		public const int PVP_COMBOS_COUNT = 4;
		/// <summary>
		/// NONE is 0, so a new instance defaults to it.
		/// </summary>
		public ShareScene Scene;
		public int Combos;
		public bool OneClearWin;
		public int SelfRank;
		//各种分享场景公共变量
		public int CoinsAdd;
		public int ScoreAdd;
		public int SnookerOneShotScore;
		public int CueId;
		public int CueDuration;
		public bool isWin;
		public int myLevel;
		public int friendLevel;
		public string myHeadUrl;
		public string friendHeadUrl;
		public bool Knockouts;
        public const int SNOOKER_SCORE = 30;
		public enum LeagueRound
		{
			SEMIFINAL_WINNER = 0,
			EIGHT_WINNER = 1
		}
		/// <summary>
		/// The values are set explicitly, so a default Round is SEMIFINAL_WINNER (0).
		/// </summary>
		public LeagueRound Round;
		public int LeagueAddPoint;
		public int ticket;
		public string scoreValue;
	}
	
	public class SharePhotoUISignal:Signal<ShareUIInfo>
	{
		public SharePhotoUISignal(){}
	}
}
