using UnityEngine;
namespace Flux
{
	/// <summary>
	/// Base for events that place an NGUI widget: SetPosition applies offset, scale, pivot, size
	/// and depth, and Reset returns a transform to the origin at unit scale, hidden.
	/// </summary>
	public abstract class FShowUIWighetEvent : FEvent
	{
		public UIWidget.Pivot Pivot = UIWidget.Pivot.Center;
		public Vector3 OffSet = Vector3.zero;
		public float Scale = 1f;
		public int Depth = 1;
		[HideInInspector]
		public UIWidget target;
		/// <summary>
		/// Widget width and height in pixels; SetPosition truncates each to an int.
		/// </summary>
		public Vector2 TargetWeightAndHeight;
		public Vector2 CoreWeightAndHeight;
		
		protected FShowUIWighetEvent ()
		{
		}
		
		public void SetPosition (UIWidget widget , Transform parent = null)
		{
			if( parent == null ){
				widget.transform.localPosition = OffSet;
				// Scale multiplies the current scale, so it yields exactly Scale only after Reset
				// has set scale to one; calling it again compounds.
				widget.transform.localScale *= Scale;
			}else{
				parent.localPosition = OffSet;
				parent.localScale *= Scale;
			}
			widget.pivot = Pivot;
			widget.SetDimensions ((int)TargetWeightAndHeight.x, (int)TargetWeightAndHeight.y);
			widget.depth = Depth;
		}
		
		public void Reset (Transform target)
		{
			target.localPosition = Vector3.zero;
			target.localScale = Vector3.one;
			target.gameObject.SetActive (false);
		}
	}
}
