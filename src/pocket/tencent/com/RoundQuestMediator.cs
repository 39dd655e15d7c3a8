/*
 * StrangeIoC mediator that calls Init on its injected RoundQuestUI when registered; removal does
 * nothing.
 */
using strange.extensions.mediation.impl;
using pocket.tencent.com;

namespace pocket.tencent.com
{
	class RoundQuestMediator : Mediator 
	{
		[Inject]
		public RoundQuestUI View{get;set;}

		public RoundQuestMediator()
		{
		}

		public override void OnRegister()
		{
			View.Init();
		}

		public override void OnRemove()
		{
		
		}
	}
}
