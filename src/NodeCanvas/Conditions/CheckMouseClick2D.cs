/*
 * Works the same way as the 3D mouse click condition but needs a Collider2D agent; it passes
 * through YieldReturn on the selected mouse down or up event, and a normal check always fails.
 */
using UnityEngine;
using NodeCanvas;
using ParadoxNotion.Design;

namespace NodeCanvas.Conditions{

	[Category("System Events")]
	[Name("Check Mouse Click 2D")]
	[Task.AgentType(typeof(Collider2D))]
	[Task.EventListener( new string[]{"OnMouseDown", "OnMouseUp"} )]
	public class CheckMouseClick2D : ConditionTask {

		public MouseClickEvent checkType;
		public enum MouseClickEvent{
			MouseDown,
			MouseUp
		}

		protected override string info{
			get {return checkType.ToString();}
		}
		
		// Returns false so that a result comes only from the event callbacks.
		protected override bool OnCheck(){
			return false;
		}

		void OnMouseDown(){
			if (checkType == MouseClickEvent.MouseDown){
				YieldReturn(true);
			}
		}

		// Only the callback matching checkType yields true, so a down event never satisfies an up
		// check.
		void OnMouseUp(){
			if (checkType == MouseClickEvent.MouseUp){
				YieldReturn(true);
			}
		}
	}
}
