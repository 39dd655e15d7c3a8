// summary:	Implements the history chat box panel class

using UnityEngine;
using System.Collections.Generic;
using UnityEngine;
using com.tencent.branevik.happy28;

namespace pocket.tencent.com
{
    /// <summary>
    /// A history chat box panel.
    /// </summary>
    public class HistoryChatBoxPanel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryChatBoxPanel"/> class.
        /// </summary>
        public HistoryChatBoxPanel()
        {
            // infoCounter counts how many entries of _chatDataList CheckListAndAddItem has already
            // processed.
            _chatDataList = new List<LocalChatVO>();
            _chatBoxList = new List<GameObject>();
            _lineList = new List<GameObject>();
            // Initialize builds the panel hidden; Show later activates it.
            Initialize();
        }       
        /// <summary>
        /// The main panel.
        /// </summary>
		private GameObject _mainPanel;
        /// <summary>
        /// List of chat boxes.
        /// </summary>
		private List<GameObject> _chatBoxList;
        /// <summary>
        /// List of lines.
        /// </summary>
		private List<GameObject> _lineList;
        /// <summary>
        /// List of chat data.
        /// </summary>
		private List<LocalChatVO> _chatDataList;
        /// <summary>
        /// The emotion atlases by path.
        /// </summary>
        private Dictionary<string, UIAtlas> _emotionAtlas = new Dictionary<string, UIAtlas>();
        /// <summary>
        /// The assets listing.
        /// </summary>
        private List<Asset> _assetList = new List<Asset>();
        /// <summary>
        /// The operations signal.
        /// </summary>
        public global::strange.extensions.signal.impl.Signal<LocalChatVO> OpsSignal = new global::strange.extensions.signal.impl.Signal<LocalChatVO>();


        /// <summary>
        /// The scroll view.
        /// </summary>
		private GameObject _scrollView;
        /// <summary>
        /// The box root.
        /// </summary>
		private GameObject _boxRoot;

        /// <summary>
        /// Initializes this object.
        /// </summary>
        private void Initialize()
        {
            // The panel is built only when the container exists and holds no "HistoryChatUI" child
            // yet; otherwise _mainPanel stays null and Show and Hide will throw.
            GameObject rootObj = GameObject.Find("UI Root/ChatSideBar/Container");
            if (rootObj != null && rootObj.transform.Find("HistoryChatUI") == null)
            {
                // StaticChatBoxPanel loads the same ChatScrollUI prefab; the two instances differ
                // only by the child names HistoryChatUI and StaticChatUI.
                Asset asset = AssetManager.GetInstance().LoadAsset("ChatScrollUI", eAssetType.UIPrefab);
                if (asset == null || asset.Value == null)
                {
                    return;
                }
                // Recorded so Destroy can dispose its instances; Contains keeps a repeated load
                // from being listed twice.
                if (!_assetList.Contains(asset))
                {
                    _assetList.Add(asset);
                }
                _mainPanel = asset.Instantiate() as GameObject;
                // The world position is copied before parenting, so the panel sits at the
                // container's position, and local scale is then forced to one.
                _mainPanel.transform.position = rootObj.transform.position;
                _mainPanel.name = "HistoryChatUI";
                _mainPanel.transform.parent = rootObj.transform;
                _mainPanel.transform.localScale = Vector3.one;

                // Assumes the prefab has a Scroll View child holding Box; if either is missing,
                // .gameObject throws a NullReferenceException.
                _scrollView = _mainPanel.transform.Find("Scroll View").gameObject;
                _boxRoot = _scrollView.transform.Find("Box").gameObject;

                _mainPanel.SetActive(false);           
            }
        }

        /// <summary>
        /// Shows this object.
        /// </summary>
        public void Show()
        {
            // Builds boxes for any data that AddChatData queued while the panel was hidden.
            _mainPanel.SetActive(true);
            CheckListAndAddItem();
        }

        /// <summary>
        /// Hides this object.
        /// </summary>
        public void Hide()
        {
            _mainPanel.SetActive(false);
        }

        /// <summary>
        /// The information counter.
        /// </summary>
        private int infoCounter = 0;

        /// <summary>
        /// The prefab.
        /// </summary>
        private Asset _prefab;
        /// <summary>
        /// The line asset.
        /// </summary>
        private Asset _lineAsset;
        /// <summary>
        /// Resets the content.
        /// </summary>
        public void ResetContent()
        {
            // With infoCounter back at 0 and fresh lists, the next CheckListAndAddItem starts from
            // the first new entry.
            infoCounter = 0;
            _chatDataList.Clear();
            _lineList.Clear();
            _chatBoxList.Clear();

            _chatDataList = new List<LocalChatVO>();
            _lineList = new List<GameObject>();
            _chatBoxList = new List<GameObject>();

            // Releases the box prefab last loaded by CheckListAndAddItem and the line prefab
            // loaded by GenerateOneLine.
            if (_prefab != null)
            {
                AssetManager.GetInstance().DisposeAsset(_prefab);
            }

            if (_lineAsset != null)
            {
                AssetManager.GetInstance().DisposeAsset(_lineAsset);
            }
        }

        /// <summary>
        /// Adds the chat data.
        /// </summary>
        /// <param name="data">The data.</param>
        public void AddChatData(LocalChatVO data)
        {
            // Data is always queued; boxes are built at once only while the panel is active,
            // otherwise later in Show.
            if (_chatDataList != null)
            {
                _chatDataList.Add(data);
                if (_mainPanel != null && _mainPanel.activeSelf)
                {
                    CheckListAndAddItem();
                }
            }
        }

        /// <summary>
        /// Checks the list and add item.
        /// </summary>
        public void CheckListAndAddItem()
        {
            // Works only on entries not yet processed: with five entries and infoCounter 3, boxes
            // are built for entries 3 and 4. The box prefab is loaded again on each call that has
            // new data.
            if (_chatDataList != null && _chatDataList.Count > infoCounter)
            {
                _prefab = AssetManager.GetInstance().LoadAsset("HistoryChatBox", eAssetType.UIPrefab);
                if (_prefab != null && _prefab.Value != null)
                {
                    // infoCounter advances for every entry even when instantiation or parenting
                    // fails, so such an entry is skipped, not retried.
                    while (infoCounter < _chatDataList.Count)
                    {
                        LocalChatVO data = _chatDataList[infoCounter];
                        GameObject obj = _prefab.Instantiate() as GameObject;
                        if (_boxRoot != null && obj != null)
                        {
                            obj.transform.parent = _boxRoot.transform;
                            obj.transform.localScale = Vector3.one;
                            UIEventListener.Get(obj).onClick = OnClickItem;

                            Transform nameTransform = obj.transform.Find("Name");
                            if (nameTransform != null)
                            {
                                UILabel nameLabel = nameTransform.gameObject.GetComponent<UILabel>();
                                // An empty or null name falls back to the sender's Uin as text.
                                if (!string.IsNullOrEmpty(data.Name))
                                {
                                    nameLabel.text = data.Name;
                                }
                                else
                                {
                                    string tName = data.Uin.ToString();
                                    nameLabel.text = tName;
                                }
                                // A 6-character name whose label measures 180 is clamped to width
                                // 142; a name under 5 characters is never clamped, whatever its
                                // width.
                                int tChatMessageMaxSize = 142;
                                int nLabelSize = nameLabel.width;
                                if (nameLabel.text.Length >= 5 && nLabelSize > tChatMessageMaxSize)
                                {
                                    nameLabel.overflowMethod = UILabel.Overflow.ClampContent;
                                    nameLabel.width = tChatMessageMaxSize;
                                }
                                // Right edge of the name label; an emotion sprite is placed just
                                // past it.
                                var nameLabelEndXPos = nameLabel.transform.localPosition.x + nameLabel.width;

                                // Names of other players get _otherPlayerColor; the local player's
                                // name keeps the prefab colour.
                                if (!data.Uin.Equals(GameInfo.Instance().Uin))
                                {
                                    nameLabel.color = _otherPlayerColor;
                                }
                                if (_chatBoxList != null)
                                {
                                    _chatBoxList.Add(obj);
                                }
                                BoxCollider objCollider = obj.GetComponent<BoxCollider>();
                                // Row height from the box collider, or 54 without one; half of it
                                // offsets the emotion sprite.
                                float firstH = objCollider == null ? 54 : objCollider.size.y;
                                // Index picks the content: the emotion ID range shows a sprite
                                // instead of text, 1 to 999 shows preset TChatCfg text, -1 shows
                                // free Content, and any other value leaves the prefab text.
                                if (data.Index >= IDUtil.ID_EMOTION_MIN && data.Index <= IDUtil.ID_EMOTION_MAX)
                                {
                                    Transform textTransform = obj.transform.Find("Text");
                                    if (textTransform != null)
                                    {
                                        textTransform.gameObject.SetActive(false);
                                    }
                                    string path = IDUtil.GetEmotionThumbAtlasPathByID(data.Index);
                                    // Atlases are cached per path, so emotions sharing an atlas
                                    // load it once.
                                    if (!_emotionAtlas.ContainsKey(path))
                                    {
                                        Asset atlasAsset = AssetManager.GetInstance().LoadAsset(path, eAssetType.Atlas);
                                        if (atlasAsset != null && atlasAsset.Value != null)
                                        {
                                            UIAtlas atlas = atlasAsset.Value as UIAtlas;
                                            if (atlas != null && _emotionAtlas != null)
                                            {
                                                _emotionAtlas[path] = atlas;
                                            }
                                        }
                                    }


                                    GameObject emotionObject = new GameObject();
                                    emotionObject.transform.parent = obj.transform;
                                    emotionObject.name = "Emotion";
                                    emotionObject.transform.localScale = Vector3.one;

                                    var emotionSprite = emotionObject.AddComponent<UISprite>();
                                    // Left without an atlas when the atlas failed to load, because
                                    // the path was never added to the cache.
                                    emotionSprite.atlas = _emotionAtlas.ContainsKey(path) ? _emotionAtlas[path] : null;
                                    // The sprite name is the index followed by "_small".
                                    emotionSprite.spriteName = data.Index + "_small";

                                    emotionSprite.MakePixelPerfect();
                                    emotionSprite.depth = 100;
                                    // A name label at x 10 with width 142 and row height 54 puts
                                    // the sprite center at 10 + 142 + 27 = 179.
                                    emotionObject.transform.localPosition = new Vector3(nameLabelEndXPos + firstH / 2, 0, 0);
                                }
                                else if (data.Index < 1000 && data.Index > 0)
                                {
                                    Transform textTransform = obj.transform.Find("Text");

                                    if (textTransform != null)  //局内自定义表情与常量表数据相冲突，设为+1000以示区别
                                    {
                                        UILabel vTextLabel = textTransform.gameObject.GetComponent<UILabel>();
                                        if (vTextLabel != null)
                                        {
                                            // When no config exists for the index, the label keeps
                                            // its prefab text.
                                            TChatCfg zTChatCfg = ConfigManager.GetInstance().GetConfig<TChatCfg>(data.Index);
                                            if (zTChatCfg != null)
                                                vTextLabel.text = zTChatCfg.Content;
                                        }
                                    }
                                }
                                else if (data.Index == -1)
                                {
                                    // Assumes a Text child with a UILabel; without it this line
                                    // throws.
                                    obj.transform.Find("Text").gameObject.GetComponent<UILabel>().text = data.Content;
                                }

                                if (infoCounter >= 0)
                                {
                                    // Every box gets a separator line; hover and press share one
                                    // handler so a touch press highlights like a mouse hover.
                                    GameObject line = GenerateOneLine();//分割线
                                    if (_lineList != null && line != null)
                                    {
                                        line.transform.parent = _boxRoot.transform;
                                        line.transform.localScale = Vector3.one;
                                        line.transform.localPosition = Vector3.zero;
                                        _lineList.Add(line);
                                    }

                                    UIEventListener.Get(obj).onHover = OnHoverEvent;
                                    UIEventListener.Get(obj).onPress = OnHoverEvent;
                                }
                            }
                        }

                        infoCounter++;

                    }
                }
                // Positions of all boxes are recomputed on each call, with spacing set to the
                // first box's height plus 4, which is 58 for the default 54.
                if (_chatBoxList != null)
                {
                    float firstHeight = 0;
                    if (_chatBoxList.Count > 0 && _chatBoxList[0] != null)
                    {
                        float firstH;
                        BoxCollider boxCollider = _chatBoxList[0].GetComponent<BoxCollider>();
                        firstH = boxCollider == null ? 54 : boxCollider.size.y;
                        firstHeight = firstH + 4;
                    }

                    for (int i = 0; i < _chatBoxList.Count; i++)
                    {
                        // Boxes are walked newest first, so the newest sits at y 0: with three
                        // boxes and spacing 58, the older two sit at -58 and -116.
                        GameObject obj = _chatBoxList[_chatBoxList.Count - i - 1];
                        obj.transform.localPosition = new Vector3(0, -1 * i * firstHeight, 0);
                        if (i <= _chatDataList.Count - 1)
                        {
                            // The line at index 0 would sit half a row above the top box at +29,
                            // so it is hidden.
                            if (i == 0 && _lineList != null && _lineList[i] != null)
                            {
                                _lineList[i].SetActive(false);
                            }
                            if (_lineList != null && _lineList[i] != null)
                            {
                                // Each line sits half a row above slot i: for i = 1 with spacing
                                // 58 that is y -29, between the rows at 0 and -58.
                                _lineList[i].transform.localPosition = new Vector3(0, -1 * (i - 0.5f) * firstHeight, 0);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The other player color.
        /// </summary>
        private readonly Color _otherPlayerColor = new Color(240f / 255, 210f / 255, 115f / 255);
        /// <summary>
        /// The selected color.
        /// </summary>
        private readonly Color _selectedColor = new Color(158f / 255, 208f / 255, 1.0f);

        /// <summary>
        /// Executes the 'hover event' action.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="isOver">True if is over.</param>
        private void OnHoverEvent(GameObject obj, bool isOver)
        {
            // Assumes each box has BG, Name and Text children, as the HistoryChatBox prefab
            // provides.
            GameObject bg = obj.transform.Find("BG").gameObject;
            UILabel nameL = obj.transform.Find("Name").gameObject.GetComponent<UILabel>();
            UILabel textL = obj.transform.Find("Text").gameObject.GetComponent<UILabel>();

            if (isOver)
            {
                bg.SetActive(true);
                nameL.color = _selectedColor;
                textL.color = _selectedColor;
            }
            else//out
            {
                // On leaving, the box's list position finds its data to restore colours: other
                // players' names go back to _otherPlayerColor, the local player's name and all
                // text to white. A box not in the list keeps its highlight.
                int current = _chatBoxList.IndexOf(obj);
                if (current >= 0 && current < _chatDataList.Count)
                {
                    LocalChatVO data = _chatDataList[current];
                    bg.SetActive(false);
                    if (!data.Uin.Equals(GameInfo.Instance().Uin))
                    {
                        nameL.color = _otherPlayerColor;
                    }
                    else
                    {
                        nameL.color = Color.white;
                    }
                    textL.color = Color.white;
                }
            }

        }

        /// <summary>
        /// Executes the 'click item' action.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void OnClickItem(GameObject obj)
        {
        }

        /// <summary>
        /// Generates the one line described by current.
        /// </summary>
        /// <returns>The new one line.</returns>
        private GameObject GenerateOneLine()
        {
            // The line prefab is loaded once and reused until its Value is null; it is not added
            // to _assetList, so Destroy disposes it separately.
            _lineAsset = (_lineAsset == null || _lineAsset.Value == null) ? AssetManager.GetInstance().LoadAsset("Chat Line", eAssetType.UIPrefab) : _lineAsset;
            GameObject lineObject = _lineAsset.Instantiate() as GameObject;
            return lineObject;
        }

        /// <summary>
        /// Cut off string by length.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <param name="strLen">Length of the string.</param>
        /// <returns>A string.</returns>
        public string CutOffStrByLen(string str, int strLen)
        {
            // Null or empty input gives an empty string; ("abcdef", 4) gives "abcd" and ("abc", 4)
            // returns "abc" unchanged.
            string ret = string.Empty;
            if (string.IsNullOrEmpty(str))
            {
                ret = string.Empty;
            }
            else if (str.Length > strLen)
            {
                ret = str.Substring(0, strLen);
            }
            else
            {
                ret = str;
            }

            return ret;
        }

        /// <summary>
        /// Destroys this object.
        /// </summary>
        public void Destroy()
        {
            // Disposes every instance of the box and line prefabs, then the instances of each
            // asset in _assetList, including the panel itself.
            if (_prefab != null)
            {
                _prefab.DisposeAllInstance();
            }

            if (_lineAsset != null)
            {
                _lineAsset.DisposeAllInstance();
            }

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
                // Clearing the list means a second Destroy finds nothing left in _assetList to
                // dispose.
                _assetList.Clear();
            }
        }
    }
}
