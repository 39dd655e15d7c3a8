/*
 * Shows the rule pages for the mode chosen with SetRuleType. On the first fill it reads the rule
 * configs for that mode, sorts them by RuleIndex, adds one tab per rule to the drag panel and sets
 * the title sprite from the first rule that names one; later fills only reposition. Each tab
 * stacks an optional picture above the rule text, both placed from the panel's top edge.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.tencent.branevik.happy28;

namespace pocket.tencent.com
{
	/// <summary>
	/// 规则界面类
	/// </summary>
	public class Luck25RulePanel : BaseMonoCtrl
	{
		public DragViewPanel LuckDragViewPanel;
		public UISprite TitleSprite;
		public Font LabelFont;

		/// <summary>
		/// Must be set through SetRuleType before the first FullfillContent, since InitContent
		/// filters by it only once.
		/// </summary>
		private HOME_GAME_MODE _mode;
		private bool _isInit;

		#region initialize
		protected override void Awake()
		{
			base.Awake();

			LuckDragViewPanel.InitDragViewPanel();
		}

		protected override bool DestoryOnHide()
		{
			return true;
		}

		public void SetRuleType(HOME_GAME_MODE mode)
		{
			_mode = mode;
		}
		#endregion

		#region init data
		protected override void FullfillContent()
		{
			// The flag keeps repeated fills from adding the tabs a second time.
			if (!_isInit)
			{
				InitContent();
				_isInit = true;
			}

			LuckDragViewPanel.Reposition();
		}

		private void InitContent()
		{
			ArrayList ruleList = ConfigManager.GetInstance().GetConfigList<TRuleCfg>();
			if (ruleList != null)
			{
				List<TRuleCfg> list = new List<TRuleCfg>();
				for (int i = 0; i < ruleList.Count; i++)
				{
					TRuleCfg cfg = ruleList[i] as TRuleCfg;
					if (cfg != null)
					{
						// Modes other than these two match no rule, which leaves the panel empty.
						if (_mode == HOME_GAME_MODE.HOMEMODE_LUCK25 && cfg.RuleType.Equals("Luck25Rule"))
						{
							list.Add(cfg);
						}
						else if (_mode == HOME_GAME_MODE.HOMEMODE_LUCK28_RELAX && cfg.RuleType.Equals("Luck25Rule_Relax"))
						{
							list.Add(cfg);
						}
					}
				}

				// Sorts ascending by RuleIndex, so indexes 3, 1, 2 become 1, 2, 3.
				list.Sort((TRuleCfg one, TRuleCfg other) => {

					return one.RuleIndex - other.RuleIndex;
				});

				for (int i = 0; i < list.Count; i++)
				{
					LuckDragViewPanel.AddItem (CreateTab (list [i], LabelFont));
				}

				for (int i = 0; i < list.Count;++i )
				{
					if (!string.IsNullOrEmpty(list[i].RuleTitle))
					{
						TitleSprite.spriteName = list[i].RuleTitle;
						TitleSprite.MakePixelPerfect();
						break;
					}
				}
			}
		}

		public GameObject CreateTab(TRuleCfg rule, Font font)
		{
			// A null rule or font yields no tab.
			if (rule == null || font == null)
			{
				return null;
			}
			GameObject tabParent = new GameObject();
			tabParent.name = "Tab";

			// 图片
			UITexture texture = null;
			if (!string.IsNullOrEmpty(rule.RulePic))
			{
				Asset asset = AssetManager.GetInstance().LoadAsset(rule.RulePic, eAssetType.BigTexture, null);
				if (asset != null && asset.Value != null)
				{
					texture = NGUITools.AddChild<UITexture>(tabParent);
					if (texture != null)
					{
						texture.mainTexture = asset.Value as Texture;
						texture.name = "Texture";
						texture.pivot = UIWidget.Pivot.Top;
						// The picture's top edge sits 10 units below the panel's top; a view
						// height of 600 puts it at y = 290.
						texture.transform.localPosition = new Vector3(0, LuckDragViewPanel.ViewSize.y / 2 - 10, 0);
						texture.MakePixelPerfect();
					}
				}
			}

			// 文本
			UILabel label = NGUITools.AddChild<UILabel>(tabParent);
			if (label != null)
			{
				label.fontSize = 24;
				label.trueTypeFont = font;
				label.text = rule.BaseRule;
				label.name = "Text";
				label.alignment = NGUIText.Alignment.Left;
                label.spacingY = 10; // 行间距
				label.width = 620;
				label.height = 300;
				label.pivot = UIWidget.Pivot.Top;
				if (texture == null)
				{
					label.transform.localPosition = new Vector3 (0, LuckDragViewPanel.ViewSize.y / 2 - 10, 0);
				}
				else
				{
					// The text starts 10 units under the picture: a picture whose top is at 290
					// with height 200 puts the text top at 80.
					label.transform.localPosition = new Vector3 (0, texture.transform.localPosition.y - texture.height - 10, 0);
				}
			}

			return tabParent;
		}
		#endregion
	}
}
