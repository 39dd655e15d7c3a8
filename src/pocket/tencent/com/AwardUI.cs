/*
 * NGUI view of the award panel. Start fills the owned-items tip from the language table, shows the
 * late-award tip only in Luck25Scene and the title tip in every other scene, and switches each
 * item child off and on. Hiding the share button also repositions the grid so the remaining
 * buttons close the gap.
 */
using pocket.tencent.com;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace pocket.tencent.com
{
	public class AwardUI : View
	{
		public Animation Animation;
		public UIButton CloseButton;
		public GameObject ShareButton;
		public GameObject PlayButton;

        public UIGrid GridView;
        public GameObject ItemContainer;
        public UIGrid VipGrid;

        public GameObject upRoot, downROot;
        public UISprite UpSprite, DownSprite;
        public UILabel UpLabel, DownLabel;

		public UILabel OwnTipLabel;
		public UILabel LateAwardTip;
		public UILabel lb_titleTip;

	 	protected override void Start()
		{
			base.Start();
			OwnTipLabel.text = ConfigManager.GetInstance().GetLanguage("#900103");

			// The late tip is gated twice, by its object's active state and by the label's enabled
			// flag. Both are true only in Luck25Scene.
			LateAwardTip.gameObject.SetActive(Application.loadedLevelName == "Luck25Scene");
			LateAwardTip.text = ConfigManager.GetInstance().GetLanguage("#91044");
			LateAwardTip.enabled = Application.loadedLevelName == "Luck25Scene";
			lb_titleTip.gameObject.SetActive(Application.loadedLevelName != "Luck25Scene");

            var childCount = ItemContainer.transform.childCount;
            for (int i = 0; i < childCount; i++)
            {
                // Switching each child off and back on reruns its OnDisable and OnEnable handlers.
                ItemContainer.transform.GetChild(i).gameObject.SetActive(false);
                ItemContainer.transform.GetChild(i).gameObject.SetActive(true);
            }
		}

        public void HiddenShareButton()
        {
			if(ShareButton != null)
			{
            	ShareButton.SetActive(false);
			}
            RepositionButton();
        }

        public void RepositionButton()
        {
			if(GridView != null)
			{
            	GridView.Reposition();
			}
        }

        /// <summary>
        /// Toggles only the close button's collider, so clicks are ignored while it is disabled but
        /// the button stays visible. CloseButton must be assigned.
        /// </summary>
        public void SetButtonColliderState(bool isEnable)
        {
            Collider btnCollider = CloseButton.collider;
            if (btnCollider != null)
            {
                btnCollider.enabled = isEnable;
            }
        }
	}
}
