/*
 * Adds its GameObject to PopUpManager when enabled and removes it when disabled.
 */
using UnityEngine;


public class AutoPanelDepth : MonoBehaviour {
	void OnEnable () {
		PopUpManager.GetInstance ().AddPopUp (this.gameObject, false);
	}

	void OnDisable()
	{
		PopUpManager.GetInstance ().RemovePopUp (this.gameObject);
	}
}
