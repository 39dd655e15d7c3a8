/*
 * Holds the free-gift and sign-in state: the next count and the next free time, each flagged once
 * synced, a settable total sign-in count, and whether today is signed. IsSyncFreeGold is true only
 * after both sync calls have run.
 */
namespace pocket.tencent.com{
	public class FreeGiftModel : IFreeGiftModel
	{
		private int count;
		private uint resTime;
		private bool isCounSync;
		private bool isTimeSync;
		public int TotalSignInCount{get;set;}
		public void SyncNextCount(int c){
			
			count = c;
			isCounSync = true;
		}

		public void SyncNextFreeTime(uint time){
			
			resTime = time;
			isTimeSync = true;
		}

		public int GetNextCount(){
			
			return count;
		}

		public uint GetNextTime(){
			
			return resTime;
		}

		public bool IsSyncFreeGold(){
			
			return isCounSync && isTimeSync;
		}

		private bool _todayIsSign;

		public bool GetTodayIsSign(){
			return _todayIsSign;
		}

		public void SetTodayIsSign(bool bSign){
			_todayIsSign = bSign;
		}
	}
}
