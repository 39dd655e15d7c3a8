/*
 * A condition that fails while a coroutine adds frame time toward timeout, then passes once and
 * resets to zero, so the next check starts a new countdown.
 */
using System.Collections;
using NodeCanvas;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Conditions{

	[Category("✫ Utility")]
	[Description("Will return true after a specific amount of time has passed and false while still counting down")]
	public class Timeout : ConditionTask {
		
		public BBFloat timeout = new BBFloat(){value = 1f};
		float currentTime = 0;

		protected override string info{
			// Halfway through a 1 second timeout this shows "Timed Out 50%".
			get {return "Timed Out " + Mathf.Round((currentTime / timeout.value) * 100) + "%";}
		}

		protected override bool OnCheck(){

			if (currentTime < timeout.value){
				// A zero time marks an idle timer, so only the first check after a reset starts
				// the coroutine.
				if (currentTime == 0){
					StartCoroutine(Count());
				}
				return false;
			}

			// Resetting here makes the pass happen once per countdown.
			currentTime = 0;
			return true;
		}

		IEnumerator Count(){
			while (currentTime < timeout.value){
				// With timeout 1 and frames of about 0.02 s, the loop runs for about 50 frames.
				currentTime += Time.deltaTime;
				yield return null;
			}
		}
	}
}
