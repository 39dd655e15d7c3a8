/*
 * Holds inspector references to an animation, a background sprite and a title label, and has no
 * behaviour of its own.
 */
using pocket.tencent.com;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace pocket.tencent.com
{
    public class LightAwardUI : MonoBehaviour
    {
		public Animation Animation;
		public UISprite sp_bg;
		public UILabel TitleText;
	}
}
