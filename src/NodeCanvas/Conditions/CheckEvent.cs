/*
 * A condition that never passes through a normal check; it reports true only through YieldReturn
 * when a custom event's name equals eventName.
 */
using NodeCanvas;
using NodeCanvas.Variables;
using ParadoxNotion.Design;

namespace NodeCanvas.Conditions{

	[Category("✫ Utility")]
	[Description("Check if an event is received and return true for one frame")]
	[Task.EventListener(new string[] {"OnCustomEvent"} )]
	public class CheckEvent : ConditionTask {

		[RequiredField]
		public BBString eventName;

		protected override string info{
			get {return "[" + eventName + "]";}
		}
		
		// Polling always fails, and success comes only from OnCustomEvent.
		protected override bool OnCheck(){
			return false;
		}

		void OnCustomEvent(string receivedEvent){
			// Matching is an exact, case-sensitive string comparison.
			if (receivedEvent == eventName.value){
				YieldReturn(true);
			}
		}
	}
}
