/*
 * A condition that passes at random: each check draws a number between zero and maxValue and
 * passes when the draw is at most probability.
 */
using NodeCanvas;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Actions
{
    [Category("✫ Utility")]
    [Description("Return true or false based on the probability settings. Outcome is calculated EACH time this is checked")]
    public class Probability : ConditionTask
    {
        public BBFloat probability = new BBFloat() { value = 0.5f };
        public BBFloat maxValue = new BBFloat() { value = 1f };

        protected override string info
        {
            // With the defaults 0.5 and 1 this shows "50%".
            get { return string.Format("{0}%", ((probability.value / maxValue.value) * 100f)); }
        }

        protected override bool OnCheck()
        {
            // With probability 0.5 and maxValue 1, a draw of 0.3 passes and a draw of 0.8 fails.
            return Random.Range(0f, maxValue.value) <= probability.value;
        }
    }
}
