/*
 * A condition that always passes and shows "True", for testing graphs; inverting it gives a
 * condition that always fails.
 */
using NodeCanvas;
using ParadoxNotion.Design;

namespace NodeCanvas.Conditions{

	[Category("✫ Utility")]
	[Description("Simply use to debug return true or false by inverting the condition if needed")]
	public class DebugCondition : ConditionTask {

		protected override string info{
			get {return "True";}
		}

		protected override bool OnCheck(){
			return true;
		}
	}
}
