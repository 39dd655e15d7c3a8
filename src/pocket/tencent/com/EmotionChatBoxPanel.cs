/*
 * Builds and runs the emotion picker inside the chat side bar. The constructor loads the
 * EmotionChatScrollUI prefab, groups every TEmotionCfg into three types by ID / 10000 and sorts
 * each type. It then creates one thumbnail sprite per emotion in two tabbed scroll views, with
 * type 1 in the first and types 2 and 3 in the second. Ownership and gray state come from the
 * player's inventory items, and UpdateItemInfo computes them again. Clicking a usable thumbnail
 * broadcasts Event_504 with the emotion ID, and Destroy disposes the instances of each asset this
 * panel loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Pocket;
using com.tencent.branevik.happy28;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class EmotionChatBoxPanel
    {
       //當前有幾個表情類型組
        private const int LEN = 2;  //用於UI 繪製
        /// <summary>
        /// Number of emotion types; config IDs 10000 to 39999 map to types 1 to 3, and every array
        /// indexed by type has this size.
        /// </summary>
        private const int TYPE_LEN = 3;   //用於區分不同表情包 歸屬於幾條UI上

        private GameObject _mainPanel;
        private UIScrollView[] _scrollView = new UIScrollView[LEN];  //兩個顯示的box
        /// <summary>
        /// _emotionList holds thumbnails per box in layout order, while _emotionSetList holds them
        /// per type. Types 2 and 3 therefore share box 1's list but keep separate sets for graying.
        /// </summary>
        private List<GameObject>[] _emotionList = new List<GameObject>[LEN]; //構建繪製的表情UI 子模塊
        private List<GameObject>[] _emotionSetList = new List<GameObject>[TYPE_LEN]; //每個類型表情包的集合
        private List<TEmotionCfg>[] _emotionCfgList = new List<TEmotionCfg>[TYPE_LEN]; //每個類型表情包所包含的表情配置信息
        private List<GameObject> _tabButtonList = new List<GameObject>();
        private List<GameObject> _boxList = new List<GameObject>();
        /// <summary>
        /// Holds one atlas per type index, loaded by that type's first thumbnail and reused by the
        /// rest.
        /// </summary>
        private Dictionary<int, UIAtlas> _emotionAtlas = new Dictionary<int, UIAtlas>();
        /// <summary>
        /// Per-type flags for gray display and ownership; OnEmotionClick sends only when a type is
        /// owned and not gray.
        /// </summary>
        private bool[] _isNeedGray = new bool[TYPE_LEN];
        private bool[] _isOwns = new bool[TYPE_LEN];


        private int _tabIndex = 0;

        
        /// <summary>
        /// Half the width of the box widget, taken once. ResorttEmotionList subtracts it to shift
        /// the grid's first column.
        /// </summary>
        private int _harfWidthOfBox = 0;

        private int _sendChatTime;

        private int _chatCD = 5;
      
        //Config Info
        private IItemModel _model;
        
        /// <summary>
        /// Every asset loaded here, each listed once, so that Destroy can dispose their instances.
        /// </summary>
        private List<Asset> _assetList = new List<Asset>();

        public Signal<int> OpsSignal = new Signal<int>();

        #region Public interface
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model"></param>
        /// <param name="rootObj"></param>
        /// <param name="scrollLocalPos"></param>
        public EmotionChatBoxPanel(IItemModel model, GameObject rootObj, Vector3 scrollLocalPos)
        {
            // The model is stored before Initiliaze because GenerateEmotionSet reads it during
            // construction.
            _model = model;
            Initiliaze(rootObj, scrollLocalPos);
        }

        /// <summary>
        /// Initialize view, add to rootObj
        /// </summary>
        /// <param name="rootObj"></param>
        /// <param name="scrollLocalPos">Scrollview local position , it will align with the sidebar</param>
        private void Initiliaze(GameObject rootObj, Vector3 scrollLocalPos)
        {
            // Nothing is built when rootObj is null or already has an EmotionChatUI child; in that
            // case _mainPanel is never assigned.
            if (rootObj != null && rootObj.transform.Find("EmotionChatUI") == null)
            {
                Asset assetObj = AssetManager.GetInstance().LoadAsset("EmotionChatScrollUI", eAssetType.UIPrefab);
                if (assetObj == null || assetObj.Value == null)
                {
                    return;
                }

                if (!_assetList.Contains(assetObj))
                {
                    _assetList.Add(assetObj);
                }
                _mainPanel = assetObj.Instantiate() as GameObject;

                _mainPanel.transform.position = rootObj.transform.position;
                _mainPanel.name = "EmotionChatUI";
                _mainPanel.transform.parent = rootObj.transform;
                _mainPanel.transform.localScale = new Vector3(1, 1, 1);

                // Both scroll views get the same local position. Only the selected tab's view is
                // active, so they overlap without showing together.
                _scrollView[0] = _mainPanel.transform.Find("Scroll View 1").gameObject.GetComponent<UIScrollView>();
                _scrollView[1] = _mainPanel.transform.Find("Scroll View 2").gameObject.GetComponent<UIScrollView>();
                
                _scrollView[0].transform.localPosition = scrollLocalPos;
                _scrollView[1].transform.localPosition = scrollLocalPos;

                for (int i = 0; i < LEN; i++)
                {
                    // Tab buttons are numbered from 1 (Tab Button 1, Tab Button 2) while the lists
                    // are indexed from 0. Each scroll view's child named Box receives that tab's
                    // thumbnails.
                    int emotionTypeIndex = i + 1;
                    _emotionList[i] = new List<GameObject>();

                    string tabEmotionName = "Tab Button " + emotionTypeIndex;
                    GameObject tabObj = _mainPanel.transform.Find(tabEmotionName).gameObject;
                    _tabButtonList.Add(tabObj);
                    UIEventListener.Get(tabObj).onClick = OnChangeTab;
                    UIEventListener.Get(tabObj).onDrag = OnDragTab;

                    string boxPath = "Box";
                    GameObject box= _scrollView[i].transform.Find(boxPath).gameObject;
                    box.SetActive(true);
                    _boxList.Add(box);

                    // Only the first box's width counts; once a nonzero value is set, the second
                    // box's width is not read.
                    _harfWidthOfBox = _harfWidthOfBox == 0 ? box.GetComponent<UIWidget>().width / 2 : _harfWidthOfBox;
                }

                // The per-type lists must exist before the config grouping and GenerateEmotionSet
                // index into them.
                for (int i = 0; i < TYPE_LEN; i++)
                {
                    _emotionSetList[i] = new List<GameObject>();
                    _emotionCfgList[i] = new List<TEmotionCfg>();
                    _isNeedGray[i] = false;
                }

                ArrayList configList = ConfigManager.GetInstance().GetConfigList<TEmotionCfg>();
                if (configList == null)
                {
                    return;
                }

                for (int i = 0; i < configList.Count; i++)
                {
                    TEmotionCfg vo = (TEmotionCfg)configList[i];
                    // For example, ID 20013 gives type 2 and goes into _emotionCfgList[1]; IDs of
                    // 40000 and above are left out.
                    int type = vo.ID / 10000;
                    if (type <= TYPE_LEN)
                    {
                        _emotionCfgList[type - 1].Add(vo);
                    }
                }

                for (int i = 0; i < _emotionCfgList.Length; i++)
                {
                    // Orders each type by Sort, largest first. List.Sort is not stable, so entries
                    // with equal Sort have no guaranteed order.
                    _emotionCfgList[i].Sort((TEmotionCfg kv1, TEmotionCfg kv2) => {
                        if (kv1.Sort < kv2.Sort)
                        {
                            return 1;
                        }
                        else if (kv1.Sort > kv2.Sort)
                        {
                            return -1;
                        }
                        else
                        {
                            //没有则按照默认排序
                            return 0;
                        }
                    });
                }

                //生成表情集合
                GenerateEmotionSet();
                //标签1默认排列
                ResorttEmotionList(0);
                //标签2排列
                ResorttEmotionList(1);

                //切换至第一个标签
                OnChangeTab(_tabButtonList[0]);

                //初始化关闭界面
                _mainPanel.SetActive(false);
            }
        }

        /// <summary>
        /// Sets the per-type ownership and gray flags from the inventory and builds thumbnails on
        /// the first call. It returns early when there is no model or no item list, which leaves
        /// the flags at their previous values and builds no thumbnails.
        /// </summary>
        private void GenerateEmotionSet()
        {
            int i = 0;

            if(_model == null)
            {
                return;
            }

            //获取背包中的商品
            List<CItemStoreElement> itemList = _model.GetItemsByType((int)ItemType.Emotion); //获取背包中的所有物品，物品类型在ItemType表中确定了
             if (itemList == null)
             {
                  return;
             }

            int count = itemList.Count;
            for (;i < TYPE_LEN; i++)
            {
                //该表情图集的状态
                bool emotionTypeNeedGray = false;

                _isNeedGray[i] = false;

                if (_emotionCfgList == null || _emotionCfgList[i] == null)
                {
                    return;
                }
                //相同表情包类型
                List<TEmotionCfg> emotionCfgList = _emotionCfgList[i];
                int len = emotionCfgList.Count;
                //type为1是默认表情类型 各种情况存在:有些1会出现除默认表情后持有其它表情
                if (i == 0)
                {
                    // Type 1 counts as owned and never gray, whatever the inventory holds.
                    _isNeedGray[0] = false;
                    _isOwns[0] = true;
                }
                else if (len > 0)
                {
                    // Other types that have configs start unowned and gray. They change only when
                    // an inventory item matches the item ID mapped from the type's first config,
                    // and a mapped ID of 0 keeps them locked.
                    _isNeedGray[i] = true;
                    _isOwns[i] = false;

                    int itemId = IDUtil.GetEmotionInItemList(emotionCfgList[0].ID);

                    if (itemId != 0)
                    {
                        //looking for itemlist which has emotion  
                        for (int j = 0; j < count; j++)
                        {
                            // The loop does not stop at a match, so if several entries share the
                            // ID the last one sets the flags.
                            CItemStoreElement element = itemList[j];

                            //compare condition
                            if (element.iId == itemId)
                            {
                                _isOwns[i] = true;

                                // An expiry of 0 means no expiry, so the set stays usable.
                                // Otherwise it turns gray once the expiry is not after the current
                                // timestamp; e.g. an expiry equal to now is gray.
                                _isNeedGray[i] = element.llExpireTime == 0 ? false : element.llExpireTime > TimeHelper.GetNowDateTimeStamp() ? false : true;
                            }
                        }

                    }
                }

                // Thumbnails are created only while a type has none, so later calls from
                // UpdateItemInfo only refresh the flags and the gray state.
                if (_emotionSetList[i].Count <= 0)
                {
                    for(int j = 0; j < len ; j++)
                    {
                        // Type index 0 goes to box 0 and indexes 1 and 2 both go to box 1,
                        // matching the scroll view chosen in GenerateOneThumb.
                        int listIndex = i > 1 ? 1 : i;
                        GameObject emotionObj = GenerateOneThumb(_boxList[listIndex], i, j);

                        _emotionList[listIndex].Add(emotionObj);
                        _emotionSetList[i].Add(emotionObj);
                    }

                }
                SetEmotionGrayState(_emotionSetList[i], _isNeedGray[i]);
            }
        }

        /// <summary>
        /// 生成一个表情图标
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="typeIndex"></param>
        /// <param name="index"></param>
        private GameObject GenerateOneThumb(GameObject parent, int typeIndex, int index)
        {
            // Each thumbnail is named Emotion followed by its ID. OnEmotionClick parses the ID
            // back out of that name, so the name format must stay fixed.
            TEmotionCfg vo = _emotionCfgList[typeIndex][index];
            int id = vo.ID;

            GameObject emotionObj = new GameObject();
            emotionObj.transform.parent = parent.transform;
            emotionObj.transform.localScale = new Vector3(1, 1, 1);
            emotionObj.transform.localPosition = new Vector3(0, 0, 0);
            emotionObj.name = "Emotion" + id;
            emotionObj.layer = parent.layer;

            // The atlas path comes from the type's first ID, so every ID of one type must be found
            // in that one atlas.
            if (!_emotionAtlas.ContainsKey(typeIndex))
            {
                string emotionThumbPath = IDUtil.GetEmotionThumbAtlasPathByID(id);

                Asset assetObj = AssetManager.GetInstance().LoadAsset(emotionThumbPath, eAssetType.Atlas);

                if(assetObj == null || assetObj.Value == null)
                {
                    // The caller then stores null, and the layout and gray loops skip null
                    // entries.
                    return null;
                }

                UIAtlas atlas = assetObj.Value as UIAtlas;

                if (!_assetList.Contains(assetObj))
                {
                    _assetList.Add(assetObj);
                }
                _emotionAtlas[typeIndex] = atlas;
            }

            UISprite sprite = emotionObj.AddComponent<UISprite>();
            sprite.atlas = _emotionAtlas[typeIndex];
            // The sprite name in the atlas is the emotion ID written as text.
            sprite.spriteName = vo.ID + "";
            sprite.MakePixelPerfect();
           

            emotionObj.transform.localScale = new Vector3(0.86f, 0.86f, 1);
            // The collider gives the thumbnail a 100 by 100 click area (sizeVector3) so that
            // OnEmotionClick receives touches.
            BoxCollider collider =  emotionObj.AddComponent<BoxCollider>();
            collider.size = sizeVector3;
            UIEventListener.Get(emotionObj).onClick = OnEmotionClick;

            // Dragging a thumbnail scrolls the view of its own box: type index 0 uses view 0 and
            // any other index uses view 1.
            UIDragScrollView dragScriptView = emotionObj.AddComponent<UIDragScrollView>();

            //上面的是收费表情，下面的是免费表情
            dragScriptView.scrollView = _scrollView[typeIndex > 0 ? 1 : 0];

            return emotionObj;
        }

        /// <summary>
        ///  表情灰度处理
        /// </summary>
        /// <param name="objList"></param>
        /// <param name="isGrayIt"></param>
        private void SetEmotionGrayState(List<GameObject> objList,bool isGrayIt){
            var len = objList.Count;
           
            for (int i = 0; i < len; i++)
            {
                if (objList[i] != null)
                {
                    UISprite sprite = objList[i].GetComponent<UISprite>();
                    if (sprite != null)
                    {
                        if (sprite.ShowInGray == isGrayIt)
                        {
                            return;
                        }

                        sprite.ShowInGray = isGrayIt;
                    }
                }
            }
        }

        /// <summary>
        /// 根据索引重新排列元之
        /// </summary>
        /// <param name="index"></param>
        private void ResorttEmotionList(int index)
        {
            // Lays out a box's thumbnails in a grid four columns wide, 101 units apart across and
            // 118 down, with rows going downward. Example with a half width of 200: i = 5 is
            // column 1, row 1, so x = 101 - 150 = -49 and y = -118.
            List<GameObject> list = _emotionList[index];
            int len = list.Count;
            for (int i = 0; i < len; i++)
            {
                GameObject obj = list[i];
                if (obj != null)
                {
                    float x = (i % 4) * 101 - (_harfWidthOfBox - 50);
                    float y = -1 * (i / 4) * 118;
                    obj.transform.localPosition = new Vector3(x, y, 0);
                }
            }
        }

        /// <summary>
        /// 将右边元素的位置往前提前
        /// </summary>
        /// <param name="list"></param>
        /// <param name="index"></param>
        private void MoveUpEmotionInList(List<GameObject> list, int index)
        {
            // Moves the element at index to the front and shifts the earlier ones right by one;
            // e.g. [A, B, C, D] with index 2 becomes [C, A, B, D].
            GameObject obj = list[index];
            for (int i = index; i > 0; i--)
            {
                list[i] = list[i - 1];
            }

            list[0] = obj;
        }

        /// <summary>
        /// 表情点击事件
        /// </summary>
        /// <param name="obj"></param>
        private void OnEmotionClick(GameObject obj)
        {
            if (_emotionList != null)
            {
                // Skips the seven letters of the Emotion prefix and reads the next five
                // characters, e.g. Emotion20013 gives 20013 and type 2; this relies on five-digit
                // IDs.
                int emotionID = int.Parse(obj.name.Substring(7, 5));
                int emotainTypeIndex = emotionID / 10000;
                // For an unowned or gray set, QuickBuyEmotion is called instead and nothing is
                // sent.
                if (!_isOwns[emotainTypeIndex - 1])
                {
                    QuickBuyEmotion();
                    return;
                }

                if (_isNeedGray[emotainTypeIndex - 1])
                {
                    QuickBuyEmotion();
                    return;
                }

                //发送选择的表情ID
                Messenger<int, uint>.Broadcast("Event_504", emotionID, 0);
            }
        }

        /// <summary>
        /// 聊天信息打电
        /// </summary>
        private void QuickBuyEmotion()
        {
        }
        /// <summary>
        /// 处理滑动的情况，两边交替
        /// </summary>
        /// <param name="go"></param>
        /// <param name="direct"></param>
        private void OnEmotionDrag(GameObject go, Vector2 direct)
        {
            // Accepts only a mostly horizontal swipe: more than 6 units in x and at most 2 in y. A
            // rightward swipe on tab 1 goes to tab 0, and a leftward swipe on tab 0 goes to tab 1.
            if ( _tabButtonList != null && _tabButtonList.Count > 0 && Mathf.Abs(direct.x) > 6f && Mathf.Abs(direct.y) <= 2f)
            {
                if (direct.x > 0f && _tabIndex == 1)
                {
                    OnChangeTab(_tabButtonList[0]);
                    return;
                }
                else if (direct.x < 0f && _tabIndex == 0)
                {
                    OnChangeTab(_tabButtonList[1]);
                    return;
                }
            }
        }

        /// <summary>
        /// 表情模块信息
        /// </summary>
        /// <param name="model"></param>
        public void UpdateItemInfo(IItemModel model)
        {
            // Refreshes the ownership and gray flags, then lays out both boxes again.
            GenerateEmotionSet();
            ResorttEmotionList(0);
            ResorttEmotionList(1);
        }
        private Vector3 sizeVector3 = new Vector3(100, 100, 0);
        #endregion

        #region Private and protected functions
        /// <summary>
        ///  处理标签拖拽
        /// </summary>
        /// <param name="target"></param>
        /// <param name="direct"></param>
        private void OnDragTab(GameObject target, Vector2 direct)
        {
            // Any drag on a tab switches tabs: a negative x selects the first tab, and zero or a
            // positive x selects the second.
            if (_tabButtonList != null && _tabButtonList.Count > 0)
            {
                if (direct.x < 0f)
                {
                    OnChangeTab(_tabButtonList[0]);
                }
                else
                {
                    OnChangeTab(_tabButtonList[1]);
                }
            }
        }

        /// <summary>
        /// 处理界面划过事件
        /// </summary>
        /// <param name="button"></param>
        private void OnChangeTab(GameObject button)
        {
            // IndexOf returns -1 for a button not in the list, and then no tab is marked selected.
            _tabIndex = _tabButtonList.IndexOf(button);
            for (int i = 0; i < LEN; i++)
            {
                string pathStr = "BG";
                GameObject child = _tabButtonList[i].transform.Find(pathStr).gameObject;
                bool isVisible = _tabIndex == i ? true : false;
                child.SetActive(isVisible);

                pathStr = "Sprite";
                UISprite sprite = _tabButtonList[i].transform.Find(pathStr).gameObject.GetComponent<UISprite>();
                string spt = sprite.spriteName;
                // Replaces the last character of the sprite name with 1 for the selected tab and 2
                // for the other, so each tab sprite name must end in a single state digit.
                sprite.spriteName = spt.Substring(0, spt.Length - 1) + (isVisible ? "1" : "2");
                // Only the selected tab's scroll view stays active, and ResetPosition returns each
                // view to its starting scroll position.
                _scrollView[i].gameObject.SetActive(isVisible);
                _scrollView[i].ResetPosition();
            }
        }

        #endregion

        #region Public view interface
        /// <summary>
        /// 显示表情框体
        /// </summary>
        public void Show()
        {
            // Show and Hide only toggle the root object; tab selection and thumbnails stay as they
            // were.
            _mainPanel.SetActive(true);
        }

        /// <summary>
        ///  隐藏表情框体
        /// </summary>
        public void Hide()
        {
            _mainPanel.SetActive(false);
        }

        /// <summary>
        /// 分构处理聊天表情信息
        /// </summary>
        public void Destroy()
        {
            if(_assetList != null && _assetList.Count > 0)
            {
               // Here i holds the count and len is the running index, so each non-null collected
               // asset, the prefab and every atlas, has its instances disposed.
               for(int i = _assetList.Count , len = 0; len < i; len++){
                   if (_assetList[len] != null)
                   {
                       _assetList[len].DisposeAllInstance();
                   }
               }
            }

        }
        #endregion
    }
}
