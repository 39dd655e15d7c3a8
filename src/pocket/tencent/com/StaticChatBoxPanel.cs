// summary:	Implements the static chat box panel class

using System.Collections.Generic;
using UnityEngine;
using com.tencent.branevik.happy28;
using System.Collections;
using strange.extensions.signal.impl;
using System;

namespace pocket.tencent.com
{

    /// <summary>
    /// A static chat box panel.
    /// </summary>
	public class StaticChatBoxPanel
	{
        /// <summary>
        /// The operations signal.
        /// </summary>
        public Signal<int> OpsSignal = new Signal<int> ();


        /// <summary>
        /// The assets listing.
        /// </summary>
		private List<Asset> _assetList = new List<Asset>();
		/// <summary>
		/// The main panel.
		/// </summary>
		private GameObject _mainPanel;
		/// <summary>
		/// List of chat boxes.
		/// </summary>
		private List<GameObject> _chatBoxList;
        /// <summary>
        /// The configuration list.
        /// </summary>
		private List<TChatCfg> _configList;
        /// <summary>
        /// The scroll view.
        /// </summary>
		private GameObject _scrollView;
        /// <summary>
        /// The box root.
        /// </summary>
		private GameObject _boxRoot;
        /// <summary>
        /// The chat time.
        /// </summary>
        private int _sendChatTime;
        /// <summary>
        /// The chat cd.
        /// </summary>
        private int _chatCD = 5;


        /// <summary>
        /// The selected color.
        /// </summary>
        private readonly Color _selectedColor = new Color(251f, 230f, 206f);

        /// <summary>
        /// Initializes a new instance of the <see cref="StaticChatBoxPanel"/> class.
        /// </summary>
        /// <param name="rootObj">  The root object.</param>
        /// <param name="scrollLocalPos">  (optional) the scroll local position.</param>
        public StaticChatBoxPanel(GameObject rootObj, Vector3 scrollLocalPos)
		{
			// A null root or an existing "StaticChatUI" child leaves the panel unbuilt, and Show
			// and Hide will then throw.
			Initiliaze (rootObj, scrollLocalPos);
		}

        /// <summary>
        /// Initiliazes the given root object.
        /// </summary>
        /// <param name="rootObj">  The root object.</param>
        /// <param name="scrollLocalPos">  The scroll local position.</param>
        internal void Initiliaze(GameObject rootObj, Vector3 scrollLocalPos)
		{
			if (rootObj != null && rootObj.transform.Find ("StaticChatUI") == null) {
                Asset asset = AssetManager.GetInstance ().LoadAsset ("ChatScrollUI", eAssetType.UIPrefab);
				if (asset == null || asset.Value == null) {
					return;
				}
				if (!_assetList.Contains (asset)) {
					_assetList.Add (asset);
				} 
				_mainPanel = asset.Instantiate () as GameObject;
				_mainPanel.name = "StaticChatUI";
				_mainPanel.transform.parent = rootObj.transform;
				_mainPanel.transform.localScale = Vector3.one;
                _mainPanel.transform.position = rootObj.transform.position;

				_scrollView = _mainPanel.transform.Find ("Scroll View").gameObject;
				_boxRoot = _scrollView.transform.Find ("Box").gameObject;
                //偏移，配置
                _scrollView.transform.localPosition = scrollLocalPos;
                //这是预制体中聊天语句的配置表
                _configList = new List<TChatCfg> ();
				ArrayList arr = ConfigManager.GetInstance ().GetConfigList<TChatCfg> ();

				// Only phrases for the current game mode are shown, and TalkType 3 is excluded.
				HOME_GAME_MODE curModel = GameState.GetInstance ().CurGameMode;

				//只加载喊话表里mode类型为对应的mode并且tlkType不等于3的基础喊话
				if (arr != null) {
					for (int i = 0; i < arr.Count; i++) {
						TChatCfg config = (TChatCfg)arr [i];

						if ((int)curModel == config.ModeType && config.TalkType != 3) {
							_configList.Add(config);
						}
					}
				}

                //这是预制体中聊天条目
                Asset boxPrefabAsset = AssetManager.GetInstance().LoadAsset("StaticChatBox", eAssetType.UIPrefab, null);
                // Without the entry prefab the panel keeps its frame but gets no phrase rows.
                if (boxPrefabAsset == null || boxPrefabAsset.Value == null )
                {
                    return;
                }
				_chatBoxList = new List<GameObject> ();
				int len = _configList.Count;
				float index = 0;
				float firstHeight = 0; 

				for (int i = 0; i < len; i++) {
                    GameObject boxPrefab = boxPrefabAsset.Instantiate () as GameObject;//实例化这个预制体
					boxPrefab.transform.parent = _boxRoot.transform;
					boxPrefab.transform.localScale = Vector3.one;		
					// Spacing comes from the first row's collider height plus 8 and applies to
					// every row; a row without a collider throws.
					firstHeight = firstHeight.Equals (0) ? boxPrefab.GetComponent<BoxCollider> ().size.y + 8 : firstHeight;
					boxPrefab.transform.localPosition = new Vector3 (0, -1 * index * firstHeight, 0);//物体中心点不在右上角而是中心,为了从上往下,所以*-1
					index++;               
					UILabel textLabel = boxPrefab.transform.Find ("Text").gameObject.GetComponent<UILabel> ();
					textLabel.text = _configList[i].Content;
					textLabel.color = _selectedColor;
					_chatBoxList.Add (boxPrefab);
                    
                    // The click handler finds the row's config by its index in _chatBoxList, which
                    // follows _configList order.
                    UIEventListener.Get (boxPrefab).onClick = OnBoxClick;
					UIEventListener.Get (boxPrefab).onHover = OnHoverEvent;
					UIEventListener.Get (boxPrefab).onPress = OnHoverEvent;//hover和press是同样的感觉
                    
					// Lines go between rows only, half a spacing below each row except the last.
					if (i != len - 1) {
						GameObject line = GenerateOneLine ();
                        if (line != null)
                        {
                            line.transform.parent = _boxRoot.transform;
                            line.transform.localScale = Vector3.one;
                            line.transform.localPosition = new Vector3(0, boxPrefab.transform.localPosition.y - firstHeight / 2);
                        }
                    }
				
				}
			}
		}

        /// <summary>
        /// Shows this object.
        /// </summary>
        public void Show()
        {
            _mainPanel.SetActive(true);
        }

        /// <summary>
        /// Hides this object.
        /// </summary>
        public void Hide()
        {
            _mainPanel.SetActive(false);
        }

        /// <summary>
        /// Executes the 'hover event' action.
        /// </summary>
        /// <param name="obj">      The object.</param>
        /// <param name="isOver">  True if is over.</param>
        private void OnHoverEvent(GameObject obj, bool isOver)
		{
			GameObject bg = obj.transform.Find ("bg").gameObject;
			UILabel textL = obj.transform.Find ("Text").gameObject.GetComponent<UILabel> ();

			if (isOver) {
				bg.SetActive (true);
			} else {
				bg.SetActive (false);
			}
		}

        /// <summary>
        /// Executes the 'box click' action.
        /// </summary>
        /// <param name="obj">  The object.</param>
        private void OnBoxClick(GameObject obj)
		{
			if (_chatBoxList != null) {
				int current = _chatBoxList.IndexOf (obj);
				// A click outside the tracked rows or configs does nothing.
				if (_configList != null && current >= 0 && current < _configList.Count && _configList [current] != null) {
					Log.D (ELogTag.Chat, "Chat Text Click  step1 Key : " + _configList [current].Key + "   Content:" + _configList [current].Content);
					// Broadcasts the phrase key with 0 as the second argument.
					Messenger<int,uint>.Broadcast ("Event_504", _configList [current].Key, 0);
				}
			}
		}

        /// <summary>
        /// Generates the one line described by current.
        /// </summary>
        /// <returns>The new one line.</returns>
        private GameObject GenerateOneLine ()
		{
            // Each line load adds the asset to _assetList only once, so Destroy disposes its
            // instances once.
            Asset lineAsset = AssetManager.GetInstance().LoadAsset("Chat Line", eAssetType.UIPrefab);
            if (lineAsset == null || lineAsset.Value == null)
            {
                return null;
            }
            if (!_assetList.Contains(lineAsset))
            {
                _assetList.Add(lineAsset);
            }
            GameObject lineObject = lineAsset.Instantiate() as GameObject;

			return lineObject;
		}

        /// <summary>
        /// Destroys this object.
        /// </summary>
		public void Destroy()
		{
            if (_assetList != null && _assetList.Count > 0)
            {
                int tListCount = _assetList.Count;
                for (int i = 0; i < tListCount; i++)
                {
                    if (_assetList[i] != null)
                    {
                        _assetList[i].DisposeAllInstance();
                    }
                }
                _assetList.Clear();
            }
        }
	}
}
