/*
 * Shows a purchase dialog for one market item and reports the player's choice through a callback.
 * ShowPanel builds the prefab under "UI Root" in a fixed order: time-limit state, item info, price
 * widgets, then discount, renewal discount, and finally either duration selector buttons or a
 * quantity counter. Every price shown comes from GetPriceFromIndex, which applies the current sale
 * or renewal percentage. The sale percentage and the time-limit flag are refreshed by GameTimer
 * callbacks. Closing runs through AnimationEnd, which stops those timers, fades and shrinks the
 * panel, and then calls Destroy.
 */
using com.tencent.pandora;
using UnityEngine;
using System.Collections;
using com.tencent.branevik.happy28;
using System.Collections.Generic;

namespace pocket.tencent.com
{
    public class CountPropPanel
    {
        //通用属性
        private GameObject _mainPanel;
        private GameObject _priceInfo;
        private GameObject _buyBtn;
        /// <summary>
        /// Callback given the chosen result on confirm: a 1-based price slot in selection mode,
        /// otherwise the typed count.
        /// </summary>
        private OnReturnCount DelegateReutrn;
        private Animation UIAnimation;
        private UIInput _inputField;
        private UILabel _priceLabel;
        private UILabel _unitPriceLabel;
        private TMarketCfg _config;
        private CountButtonScript _buttonContorller;
        private UILabel _descLabel;
        /// <summary>
        /// Per-day suffix, "/" plus the localized day unit, appended to per-day unit prices.
        /// </summary>
        private readonly string _uintDayText = "/" + ConfigManager.GetInstance().GetLanguage("#00405");
        private CountItewMode _mode;
        private string _defaultValue;

        //Selection 属性
        private List<GameObject> _selectorButtonObjList = new List<GameObject>();
        /// <summary>
        /// Zero-based index of the ticked selector button; -1 means no selector is in use, and
        /// OnClick then reads the counter instead.
        /// </summary>
        private int _selectIndex = -1;
        /// <summary>
        /// X positions of the selector buttons, one row per button count: with PriceCount 3,
        /// buttons sit at -153, -18 and 113. PriceCount must be 1 to 4 in selection mode, or the
        /// row lookup goes past the table.
        /// </summary>
        private readonly List<int[]> SelectorStandardPos = new List<int[]>()
        {
            new []{ -18 },
            new [] { -133 , 85 },
            new [] { -153 , -18 , 113 },
            new [] { -182 , -75 , 31 , 139 },
        };

        //折扣
        private int _discount = 100;
        //名额
        private int _quota = -1;
        /// <summary>
        /// Blocks the renewal discount while set.
        /// </summary>
        private bool _isTimeLimit;
        //续费打折
        private int _renewDiscont = 100;

        private int _timerCount;
        /// <summary>
        /// Suffix for discount timer names, raised before each registration so every new timer gets
        /// its own name.
        /// </summary>
        private int _dTimerCount;

        //已过期
        private bool _isOutOfDate;

        public CountPropPanel()
        {
            // Closes the panel when "Event_1000" is raised. A TweenAlpha on "Container" means
            // AnimationEnd has already started, so the close is skipped to avoid running it twice.
            Messenger.AddListener("Event_1000", () =>
            {
                if (_mainPanel == null)
                {
                    return;
                }
                Transform container = _mainPanel.transform.Find("Container");
                if (container == null)
                {
                    return;
                }
                //动画组件
                TweenAlpha ta = container.gameObject.GetComponent<TweenAlpha>();
                if (ta != null)
                {
                    return;
                }
                AnimationEnd();
            });
        }

        //打开计数面板
        public void ShowPanel(TMarketCfg config, CountItewMode mode, OnReturnCount onReturn = null, Hashtable helpHashtable = null)
        {
            // State is reset before the early returns, so a call that shows nothing still replaces
            // the mode, config and options.
            _mode = mode;
            _config = config;
            _selectIndex = -1;
            // Optional settings come from the hashtable: "quota" (default -1), "outOfDate"
            // (default false) and "default" (the starting count, with null or empty becoming "1").
            _quota = helpHashtable != null && helpHashtable.Contains("quota") ? (int)helpHashtable["quota"] : -1;
            _isOutOfDate = helpHashtable != null && helpHashtable.Contains("outOfDate") ? (bool)helpHashtable["outOfDate"] : false;
            _defaultValue = helpHashtable != null && helpHashtable.Contains("default") ? (string)helpHashtable["default"] : "1";
            _defaultValue = string.IsNullOrEmpty(_defaultValue) ? "1" : _defaultValue;

            GameObject root = GameObject.Find("UI Root");
            // Only one panel may exist: the call stops if there is no live "UI Root" or a
            // "CountPropPanel" is already under it.
            if (!(bool)root || root.transform.Find("CountPropPanel") != null)
            {
                return;
            }
            Asset bundleAsset = AssetManager.GetInstance().LoadAsset("CountPropPanel", eAssetType.UIPrefab);
            if (bundleAsset == null || bundleAsset.Value == null)
            {
                return;
            }
            _mainPanel = bundleAsset.Instantiate() as GameObject;
            _mainPanel.transform.parent = root.transform;
            _mainPanel.transform.localScale = Vector3.one;
            _mainPanel.transform.localPosition = Vector3.zero;
            _mainPanel.name = "CountPropPanel";
            GameObject container = _mainPanel.transform.Find("Root").gameObject;
            container.GetComponent<UIWidget>().alpha = 0;
            UIAnimation = container.animation;

            //装载计数控制器
            _buttonContorller = container.GetComponent<CountButtonScript>();
            _buttonContorller.GetPrizeDelegateImpl += GetPriceFromIndex;
            _buttonContorller.Quota = _quota;

            // One timestamp feeds both the time-limit and discount checks so they agree on "now".
            int nowTimeStamp = TimeHelper.GetNowDateTimeStamp();
            UpdateTimeLimit(nowTimeStamp);
            // SetItemInfo must run before the lines below, because it looks up _priceInfo and
            // _unitPriceLabel, which they use.
            SetItemInfo();

            //价格信息
            GameObject goldObject = _priceInfo.transform.Find("Gold").gameObject;
            GameObject diamondObject = _priceInfo.transform.Find("Diamond").gameObject;

            _buyBtn = _mainPanel.transform.Find("Root/Confirm Button").gameObject;
            GameObject goldBtnObj = _mainPanel.transform.Find("Root/Confirm Button/Gold").gameObject;
            GameObject diamondBtnObj = _mainPanel.transform.Find("Root/Confirm Button/Diamond").gameObject;

            _priceLabel = _mainPanel.transform.Find("Root/Confirm Button/Price").GetComponent<UILabel>();
            _priceLabel.text = GetPriceFromIndex(1).ToString();
            MarketUI.AlignChildObject(_buyBtn);

            UIEventListener.Get(_mainPanel.transform.Find("Root/Close Button").gameObject).onClick = OnClick;
            UIEventListener.Get(_mainPanel.transform.Find("Root/Confirm Button").gameObject).onClick = OnClick;
            UIEventListener.Get(_mainPanel.transform.Find("Container").gameObject).onClick = OnClick;

            // Uses += so callbacks pile up across calls until Destroy clears the field.
            DelegateReutrn += onReturn;
            // PriceType1 of 2 shows the gold icons; any other value shows the diamond icons.
            if (_config.PriceType1 == 2)
            {
                goldObject.SetActive(true);
                goldBtnObj.SetActive(true);
                diamondObject.SetActive(false);
                diamondBtnObj.SetActive(false);
            }
            else 
            {
                goldObject.SetActive(false);
                goldBtnObj.SetActive(false);
                diamondBtnObj.SetActive(true);
                diamondObject.SetActive(true);
            }
            // The discount must be settled before the renewal discount, which applies only while
            // _discount is 100 and _isTimeLimit is false.
            UpdateDiscount(nowTimeStamp);
            UpdateRenewDiscount();
            SetOpsFunc();
        }

        /// <summary>
        /// Fills the icon, name and unit price. For item type 11 it also shows the description and
        /// moves the counter and confirm button lower to make room.
        /// </summary>
        private void SetItemInfo() 
        {
            string cardName = string.Empty;
            UISprite icon = _mainPanel.transform.Find("Root/Icon").GetComponent<UISprite>();
            TItemInfoCfg itemConfig = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(_config.ID);
            if (itemConfig != null)
            {
                cardName = itemConfig.Name;
            }

            IconUtil.SetItemIcon(icon, _config.ID);

            //权限信息
            UILabel descLabel = _mainPanel.transform.Find("Root/Desc").GetComponent<UILabel>();
            UILabel nameLabel = _mainPanel.transform.Find("Root/Name").GetComponent<UILabel>();
            _priceInfo = _mainPanel.transform.Find("Root/Price Info").gameObject;
            _unitPriceLabel = _priceInfo.transform.Find("Price").GetComponent<UILabel>();

            nameLabel.text = cardName;
            _unitPriceLabel.text = GetPriceFromIndex(1) + "/" + _config.Unit;

            Transform countor = _mainPanel.transform.Find("Root/Countor");
            Transform confirmBtn = _mainPanel.transform.Find("Root/Confirm Button");
            if (IDUtil.GetItemTypeByID(_config.ID) == 11)
            {
                descLabel.gameObject.SetActive(true);
                descLabel.text = itemConfig == null ? string.Empty : itemConfig.Desc;
                countor.localPosition = new Vector3(0, -110, 0);
                confirmBtn.localPosition = new Vector3(0, -180, 0);
            }
            else 
            {
                countor.localPosition = new Vector3(0, -79, 0);
                confirmBtn.localPosition = new Vector3(0, -167, 0);
            }
        }

        /// <summary>
        /// Selection mode with an item that is not type 7, or is small type 3, gets up to four
        /// duration buttons. Any other case gets a quantity counter.
        /// </summary>
        private void SetOpsFunc()
        {
            int type = IDUtil.GetItemTypeByID(_config.ID);
            GameObject selector = _mainPanel.transform.Find("Root/Selector").gameObject;
            GameObject countor = _mainPanel.transform.Find("Root/Countor").gameObject;

            UISprite bg = _mainPanel.transform.Find("Root/BG").gameObject.GetComponent<UISprite>();
            int smallType = IDUtil.GetItemSmallTypeByID(_config.ID);

            if (_mode == CountItewMode.Select && (type != 7 || smallType == 3))
            {
                _descLabel = selector.transform.Find("Item Desc").gameObject.GetComponent<UILabel>();
                TItemInfoCfg config = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(_config.ID);
                if (config != null)
                {
                    _descLabel.text = config.Desc;
                }

                // Descriptions at least 440 px wide are wrapped at 440 and grow in height; shorter
                // ones size freely.
                float width = NGUIText.CalculatePrintedSize(_descLabel.processedText).x;
                if (width >= 440)
                {
                    _descLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
                    _descLabel.width = 440;
                }
                else
                {
                    _descLabel.overflowMethod = UILabel.Overflow.ResizeFreely;
                }

                _descLabel.text = GetDescFromIndex(1);

                bg.width = 460;
                selector.SetActive(true);
                countor.SetActive(false);

                _selectorButtonObjList.Clear();
                for (int i = 1; i < 5; i++)
                {
                    GameObject obj = selector.transform.Find("Button " + i).gameObject;
                    if (i <= _config.PriceCount)
                    {
                        obj.transform.localPosition = new Vector3(SelectorStandardPos[_config.PriceCount - 1][i - 1], 0, 0);
                        obj.SetActive(true);
                        int duration = GetDuration(i);
                        string desText;
                        // A duration under one whole day rounds down to 0 days and shows the
                        // "#00404" text instead of a day count.
                        if (duration == 0)
                        {
                            desText = ConfigManager.GetInstance().GetLanguage("#00404");
                        }
                        else 
                        {
                            desText = duration + ConfigManager.GetInstance().GetLanguage("#00405");
                        }
                        obj.transform.Find("Label").gameObject.GetComponent<UILabel>().text = desText;
                        UIEventListener.Get(obj).onClick = OnClickSelector;

                        GameObject tick = obj.transform.Find("Tick").gameObject;
                        // The first slot starts ticked. If its duration is 0 days, the per-day
                        // price row is hidden.
                        if (i == 1)
                        {
                            _selectIndex = 0;
                            int price = GetPriceFromIndex(i);
                            if (GetDuration(i) == 0)
                            {
                                _priceInfo.SetActive(false);
                            }
                            else 
                            {
                                _priceInfo.SetActive(true);
                                _unitPriceLabel.text = PlayerDataUtil.CountPrice(price, GetDuration(i)) + _uintDayText;
                                _priceLabel.text = PlayerDataUtil.GetItemCountString(price);
                                MarketUI.AlignChildObject(_buyBtn);
                                tick.SetActive(true);
                            }
                        }
                        else 
                        {
                            tick.SetActive(false);
                        }
                    }
                    else 
                    {
                        obj.SetActive(false);
                    }
                    _selectorButtonObjList.Add(obj);
                }
            }
            else 
            {
                bg.width = 400;
                selector.SetActive(false);
                countor.SetActive(true);
                _mainPanel.transform.Find("Root/Countor/Count/Number").GetComponent<UILabel>().text = _defaultValue;
                
                //输入框相关操作
                GameObject inputObj = _mainPanel.transform.Find("Root/Countor/Count").gameObject;
                _inputField = inputObj.GetComponent<UIInput>();

                // The counter is editable only for non-type-7 items. Its price is unit price times
                // the default count, e.g. 120 × "3" gives 360.
                if (type != 7)
                {
                    string defaultValue = _defaultValue;
                    _inputField.defaultText = defaultValue;
                    _priceLabel.text = (GetPriceFromIndex(1) * int.Parse(defaultValue)).ToString();
                    MarketUI.AlignChildObject(_buyBtn);
                    EventDelegate.Add(_inputField.onChange, new EventDelegate.Callback(OnInputChange));
                    EventDelegate.Add(_inputField.onSubmit, new EventDelegate.Callback(OnSubmit));
                    OnInputChange();
                    _buttonContorller.EnableButtonListner();
                }
                else 
                {
                    // For type 7 the input component is removed and both buttons greyed, so the
                    // count stays fixed.
                    _priceInfo.SetActive(false);
                    _inputField.defaultText = "1";
                    Object.Destroy(_inputField);
                    GameObject minusButton = _mainPanel.transform.Find("Root/Countor/Minus Button").gameObject;
                    GameObject plusButton = _mainPanel.transform.Find("Root/Countor/Plus Button").gameObject;
                    minusButton.transform.GetComponent<UISprite>().ShowInGray = true;
                    plusButton.transform.GetComponent<UISprite>().ShowInGray = true;
                    _unitPriceLabel.text = PlayerDataUtil.CountPrice(GetPriceFromIndex(1), GetDuration(1)) + _uintDayText;
                }
            }
        }

        /// <summary>
        /// Sets _isTimeLimit at once if the buy-limit start is still ahead. If the start has passed
        /// but the end has not, a one-shot timer sets it when the end arrives; countDown is in
        /// seconds, hence ×1000 for milliseconds.
        /// </summary>
        private void UpdateTimeLimit(int dateNow = 0) 
        {
            _isTimeLimit = false;
            if (TimeHelper.ValidDateStr(_config.BuyLimitStartTime, _config.BuyLimitEndTime))
            {
                int countDown = TimeHelper.GetUTCFromTimeStr(_config.BuyLimitStartTime) - dateNow;
                if (countDown > 0)
                {
                    _isTimeLimit = true;
                }
                else
                {
                    countDown = TimeHelper.GetUTCFromTimeStr(_config.BuyLimitEndTime) - dateNow;
                    if (countDown > 0)
                    {
                        GameTimer.GetInstance().Register("CountPropPanel_Time_Limit", countDown * 1000f, 1, (int count, float millisecond) =>
                        {
                            _isTimeLimit = true;
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes _discount and redraws prices. A dateNow of 0 means the current time, which is
        /// how the timer callbacks call it.
        /// </summary>
        private void UpdateDiscount(int dateNow = 0)
        {
            _discount = 100;
            //如果有时间秒杀
            int now = dateNow == 0 ? TimeHelper.GetNowDateTimeStamp() : dateNow;
            if (TimeHelper.ValidDateStr(_config.DiscountStartTime, _config.DiscountEndTime))
            {
                int countDown = TimeHelper.JudgeTheTime(_config.DiscountStartTime, _config.DiscountEndTime, now);
                // Within the discount window with a configured 1–99 percent, the sale is applied
                // and a re-run is scheduled after countDown seconds. Otherwise, if the window
                // starts later, a re-run is scheduled for its start.
                if (countDown > 0 && _config.Discount > 0 && _config.Discount < 100)
                {
                    _discount = _config.Discount;
                    GameTimer.GetInstance().Register("CountPropPanel_Disount" + (++_dTimerCount), countDown * 1000f, 1, (int count, float millisecond) =>
                    {
                        UpdateDiscount();
                    });
                }
                else
                {
                    countDown = TimeHelper.GetUTCFromTimeStr(_config.DiscountStartTime) - now;
                    if (countDown > 0)
                    {
                        GameTimer.GetInstance().Register("CountPropPanel_Disount" + (++_dTimerCount), countDown * 1000f, 1, (int count, float millisecond) =>
                        {
                            UpdateDiscount();
                        });
                    }
                }
            }
            // Redraws prices for the ticked selector slot (_selectIndex + 1) or, in counter mode,
            // for slot 1.
            if (_mode == CountItewMode.Select && IDUtil.GetItemTypeByID(_config.ID) != 7)
            {
                int index = _selectIndex + 1;
                int price = GetPriceFromIndex(index);
                if (GetDuration(index) == 0)
                {
                    _priceInfo.SetActive(false);
                }
                else
                {
                    _priceInfo.SetActive(true);
                    _unitPriceLabel.text = PlayerDataUtil.CountPrice(price, GetDuration(index)) + _uintDayText;
                    _priceLabel.text = PlayerDataUtil.GetItemCountString(price);
                    MarketUI.AlignChildObject(_buyBtn);
                }
            }
            else 
            {
                _unitPriceLabel.text = GetPriceFromIndex(1) + "/" + _config.Unit;
                if (IDUtil.GetItemTypeByID(_config.ID) != 7)
                {
                    _priceLabel.text = (GetPriceFromIndex(1) * 10).ToString();
                    MarketUI.AlignChildObject(_buyBtn);
                }
                else 
                {
                    _priceInfo.SetActive(false);
                    _priceLabel.text = GetPriceFromIndex(1).ToString();
                }
            }
        }

        /// <summary>
        /// Applies the renewal percentage only to expired items with no time limit and no sale
        /// running, and only when the configured value is 1 to 99.
        /// </summary>
        private void UpdateRenewDiscount() 
        {
            _renewDiscont = 100;
            if (_isOutOfDate && !_isTimeLimit && _discount == 100 && _config.RenewDiscount < 100 && _config.RenewDiscount > 0)
            {
                _renewDiscont = _config.RenewDiscount;
                if (_mode == CountItewMode.Select && IDUtil.GetItemTypeByID(_config.ID) != 7)
                {
                    int index = _selectIndex + 1;
                    int price = GetPriceFromIndex(index);
                    if (GetDuration(index) == 0)
                    {
                        _priceInfo.SetActive(false);
                    }
                    else
                    {
                        _priceInfo.SetActive(true);
                        _unitPriceLabel.text = PlayerDataUtil.CountPrice(price, GetDuration(index)) + _uintDayText;
                        _priceLabel.text = PlayerDataUtil.GetItemCountString(price);
                        MarketUI.AlignChildObject(_buyBtn);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the rounded price of a 1-based slot, or 0 past PriceCount. An active sale wins
        /// over the renewal discount: Price1 199 at 80 percent gives 159.2, rounded to 159. With
        /// neither active, the last branch multiplies by 100/100 and just rounds the price.
        /// </summary>
        private int GetPriceFromIndex(int index)
        {
            if (index <= _config.PriceCount)
            {
                float price = 0;
                switch (index)
                {
                    case 1:
                        price = _config.Price1;
                        break;
                    case 2:
                        price = _config.Price2;
                        break;
                    case 3:
                        price = _config.Price3;
                        break;
                    default:
                        price = _config.Price4;
                        break;
                }
                if (_discount < 100 && _discount > 0)
                {
                    // System.Math.Round uses banker's rounding by default, so 12.5 becomes 12.
                    return (int)System.Math.Round(price * _discount / 100);
                }
                else if (_renewDiscont < 100 && _renewDiscont > 0)
                {
                    return (int)System.Math.Round(price * _renewDiscont / 100);
                }
                else
                {
                    return (int)System.Math.Round(price * _discount / 100);
                }
            }
            return 0;
        }

        /// <summary>
        /// Converts a slot's duration from seconds to whole days with integer division: 2592000
        /// gives 30, and anything under 86400 gives 0. Slots past PriceCount also give 0.
        /// </summary>
        private int GetDuration(int index)
        {
            if (index <= _config.PriceCount)
            {
                switch (index)
                {
                    case 1:
                        return _config.Duration1 / 86400;
                    case 2:
                        return _config.Duration2 / 86400;
                    case 3:
                        return _config.Duration3 / 86400;
                    case 4:
                        return _config.Duration4 / 86400;
                }
            }
            return 0;
        }

        /// <summary>
        /// Builds the return text for a slot from the "#00315" template with the return count and
        /// currency name. A ReturnType of 0, a slot outside 1–4, or a missing config gives an empty
        /// string.
        /// </summary>
        private string GetDescFromIndex(int index)
        {
            if (index >= 1 && index <= 4 && _config != null)
            {
                string tenpDesc = ConfigManager.GetInstance().GetLanguage("#00315");
                switch (index)
                {
                    case 1:
                        return (_config.ReturnType1 == 0) ? string.Empty : string.Format(tenpDesc, _config.ReturnCount1, GetPayDesc(_config.ReturnType1));
                    case 2:
                        return (_config.ReturnType2 == 0) ? string.Empty : string.Format(tenpDesc, _config.ReturnCount2, GetPayDesc(_config.ReturnType2));
                    case 3:
                        return (_config.ReturnType3 == 0) ? string.Empty : string.Format(tenpDesc, _config.ReturnCount3, GetPayDesc(_config.ReturnType3));
                    case 4:
                        return (_config.ReturnType4 == 0) ? string.Empty : string.Format(tenpDesc, _config.ReturnCount4, GetPayDesc(_config.ReturnType4));
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Currency name for a return type: 1 and 2 map to language entries, and anything else is
        /// empty.
        /// </summary>
        private string GetPayDesc(int type)
        {
            switch (type)
            {
                case 1:
                    return ConfigManager.GetInstance().GetLanguage("#00403");
                case 2:
                    return ConfigManager.GetInstance().GetLanguage("#00402");
            }
            return string.Empty;
        }

        private void OnClickSelector(GameObject button)
        {
            GameSound.Instance.Play("CommonSelect.wav");
            // Index in _selectorButtonObjList, which also holds hidden buttons, so list position
            // matches slot order.
            int index = _selectorButtonObjList.IndexOf(button);
            if (index == _selectIndex)
            {
                return;
            }
            // Moves the tick from the old button to the new one before _selectIndex is updated.
            _selectorButtonObjList[_selectIndex].transform.Find("Tick").gameObject.SetActive(false);
            button.transform.Find("Tick").gameObject.SetActive(true);
            _selectIndex = index;

            // Selector index is zero-based while price and duration slots are 1-based: the third
            // button reads slot 3.
            int countIndex = _selectIndex + 1;
            int price = GetPriceFromIndex(countIndex);
            if (GetDuration(countIndex) == 0)
            {
                _priceInfo.SetActive(false);
            }
            else
            {
                _priceInfo.SetActive(true);
                _unitPriceLabel.text = PlayerDataUtil.CountPrice(price, GetDuration(countIndex)) + _uintDayText;
            }
            _priceLabel.text = PlayerDataUtil.GetItemCountString(price);
            MarketUI.AlignChildObject(_buyBtn);
            _descLabel.text = GetDescFromIndex(countIndex);
        }

        /// <summary>
        /// Normalises the typed count before pricing it. Empty text or a lone "-" resets to the
        /// default, a value above a non-negative quota is clamped (quota 5, "8" becomes "5"), and
        /// zero or negative values reset to the default.
        /// </summary>
        private void OnInputChange()
        {
            if (string.IsNullOrEmpty(_inputField.value.Trim()))
            {
                _inputField.value = _defaultValue;
            }
            else if (_inputField.value.Equals("-"))
            {
                _inputField.value = _defaultValue;
            }
            else if (_quota >= 0 && int.Parse(_inputField.value) > _quota)
            {
                _inputField.value = _quota + string.Empty;
            }
            else if (int.Parse(_inputField.value) <= 0)
            {
                _inputField.value = _defaultValue;
            }

            int currentCount = int.Parse(_inputField.value);
            // Total shown is count times the current unit price from slot 1.
            _priceLabel.text = PlayerDataUtil.GetItemCountString(currentCount * GetPriceFromIndex(1));
            MarketUI.AlignChildObject(_buyBtn);
        }

        private void OnSubmit()
        {
        }

        /// <summary>
        /// Dispatches on the clicked object's name. Both buttons play a sound; Confirm also fires
        /// the callback. Any other object, such as the backdrop, just closes.
        /// </summary>
        private void OnClick(GameObject obj)
        {
            switch (obj.name)
            {
                case "Close Button":
                    GameSound.Instance.Play("CommonSelect.wav");
                    AnimationEnd();
                    break;
                case "Confirm Button":
                    GameSound.Instance.Play("CommonConfirm.wav");
                    if (DelegateReutrn != null)
                    {
                        // Selection mode passes the 1-based slot; counter mode passes the number
                        // shown on the counter label.
                        DelegateReutrn(_selectIndex == -1 ? int.Parse(_buttonContorller.NumberLabel.text) : (_selectIndex + 1));
                    }
                    AnimationEnd();
                    break;
                default:
                    AnimationEnd();
                    break;
            }
        }

        private void KillAllTimer() 
        {
            GameTimer.GetInstance().UnRegister("CountPropPanel_Time_Limit");
            GameTimer.GetInstance().UnRegister("CountPropPanel_Disount" + _dTimerCount);
        }

        /// <summary>
        /// Starts the close. It stops the timers, adds a one-second fade on "Container" (which also
        /// marks the close as begun for the Event_1000 listener), queues the shrink clip, and calls
        /// Destroy once the clip's length in milliseconds has passed.
        /// </summary>
        private void AnimationEnd()
        {
            KillAllTimer();
            TweenAlpha tp = _mainPanel.transform.Find("Container").gameObject.AddComponent<TweenAlpha>();
            tp.from = 1f;
            tp.to = 0f;
            tp.duration = 1f;
            tp.enabled = true;
            UIAnimation.PlayQueued("tongyongsuoxiao");
            GameTimer.GetInstance().Register("CountPropPanel", UIAnimation.GetClip("tongyongsuoxiao").length * 1000, 1, (int timeCount, float millisecond) =>
            {
                Destroy();
            });
        }

        /// <summary>
        /// Clears the callback chain and removes the panel, so a later ShowPanel starts with only
        /// its own callback.
        /// </summary>
        public void Destroy()
        {
            DelegateReutrn = null;
            if (_mainPanel != null)
            {
                Object.Destroy(_mainPanel);
                _mainPanel = null;
            }
        }
    }
}
