using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using Pocket;

namespace pocket.tencent.com
{
    /// <summary>
    /// The activity panel (prefab "ActivityUI" under "UI Root"): a list of the activities the
    /// server sent (ActivityMediator.RefreshListStored), the chosen one shown in
    /// ActivityPanel/Root/SubUIRoot by its sub view (ActTotalLoginUI, ActTotalChargeUI), a red mark
    /// on entries with something to claim. Close plays the shrink and tells the mediator.
    /// </summary>
    public class ActivityUI : View
    {
        /// <summary>
        /// Set by the last Initialize. OnDestroy clears it only while it still points here, so
        /// destroying an older panel never clears a newer one.
        /// </summary>
        public static ActivityUI Instacne;

        /// <summary>
        /// A sub view's "go there" button (shared by every activity view).
        /// </summary>
        public static Signal<ActivityEntryGotoType> ReqGotoSig = new Signal<ActivityEntryGotoType>();

        public Signal closeSignal = new Signal();
        public Signal choiceActivitySignal = new Signal();

        private Asset asset;
        private GameObject UIRoot;
        private GameObject CloseBtn;
        private UIGrid listGrid;
        private GameObject itemTemplate;
        private List<ActivityEntryData> _entries = new List<ActivityEntryData>();
        private List<GameObject> _items = new List<GameObject>();
        private List<IActSubUI> _subUIs = new List<IActSubUI>();
        private int _choice = -1;

        public void Initialize()
        {
            Instacne = this;
            GameObject parent = GameObject.Find("UI Root");
            asset = AssetManager.GetInstance().LoadAsset("ActivityUI", eAssetType.UIPrefab, null);
            // On a missing asset or a failed Instantiate the view stays empty: listGrid is null
            // and RefreshListStored does nothing.
            if (asset == null || asset.Value == null)
            {
                return;
            }
            GameObject uiprefab = UnityEngine.Object.Instantiate(asset.Value) as GameObject;
            if (uiprefab == null)
            {
                return;
            }
            UiUtil.AddToParent(uiprefab, parent, "ActivityUI");
            UIRoot = uiprefab;
            Transform tran = uiprefab.transform;
            CloseBtn = tran.Find("ActivityPanel/Root/CloseBtn").gameObject;
            listGrid = tran.Find("ActivityPanel/Root/List/Grid").GetComponent<UIGrid>();
            itemTemplate = tran.Find("ActivityPanel/Root/List/Grid/Item").gameObject;
            // The template stays in the grid, hidden. Each list entry is an activated copy of it.
            itemTemplate.SetActive(false);
            UIEventListener.Get(CloseBtn).onClick = OnCloseClick;

            // The order matters: SubUIFor returns index 0 for the total-login activity and index 1
            // for total-charge ones.
            _subUIs.Add(AddSubUI<ActTotalLoginUI>("ActTotalLoginUI"));
            _subUIs.Add(AddSubUI<ActTotalChargeUI>("ActTotalChargeUI"));
        }

        private IActSubUI AddSubUI<T>(string name) where T : View, IActSubUI
        {
            GameObject obj = new GameObject();
            obj.name = name;
            T sub = obj.AddComponent<T>();
            // Sub views hang under this view's object, not under the prefab, so destroying the
            // view takes them with it.
            obj.transform.parent = transform;
            return sub;
        }

        /// <summary>
        /// Destroying this object also destroys the separate prefab instance and releases the
        /// loaded asset.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (Instacne == this)
            {
                Instacne = null;
            }
            if (UIRoot)
            {
                UnityEngine.Object.Destroy(UIRoot);
            }
            if (asset != null)
            {
                AssetManager.GetInstance().DisposeAsset(asset);
            }
        }

        /// <summary>
        /// Shows the sorted list; openActID picks the entry opened first (0: the first one).
        /// </summary>
        public void RefreshListStored(List<ActivityEntryData> para, int openActID)
        {
            if (listGrid == null)
            {
                return;
            }
            for (int i = 0; i < _items.Count; i++)
            {
                UnityEngine.Object.Destroy(_items[i]);
            }
            _items.Clear();
            // The list is kept as given, not copied.
            _entries = para;
            // If no entry has openActID, the first one opens. With duplicate IDs the last match
            // wins, and an empty list opens nothing.
            int open = 0;
            for (int i = 0; i < _entries.Count; i++)
            {
                GameObject item = NGUITools.AddChild(listGrid.gameObject, itemTemplate);
                item.name = "Item" + i;
                item.SetActive(true);
                UILabel label = item.GetComponentInChildren<UILabel>();
                if (label != null)
                {
                    label.text = ByteConverter.Bytes2String(_entries[i].szName);
                }
                UIEventListener.Get(item).onClick = OnItemClick;
                _items.Add(item);
                if (_entries[i].iID == openActID)
                {
                    open = i;
                }
            }
            listGrid.Reposition();
            // Choose runs first so that the red marks below use the new choice.
            Choose(open);
            UpdateActivitySign();
        }

        /// <summary>
        /// Red marks: an entry whose sub view has something to claim.
        /// </summary>
        public void UpdateActivitySign()
        {
            for (int i = 0; i < _items.Count; i++)
            {
                Transform red = _items[i].transform.Find("RedSign");
                if (red != null)
                {
                    // Only the chosen entry can show a mark, since only its sub view is asked.
                    red.gameObject.SetActive(i == _choice && IsChosenRedSign());
                }
            }
        }

        public void CloseFun(bool isPlayCloseSound = true)
        {
            if (isPlayCloseSound)
            {
                GameSound.Instance.Play("CommonSelect.wav", 1);
            }
            // Listeners hear the close before the object is destroyed.
            closeSignal.Dispatch();
            UnityEngine.Object.Destroy(gameObject);
        }

        private void OnCloseClick(GameObject go)
        {
            CloseFun();
        }

        private void OnItemClick(GameObject go)
        {
            // A clicked object that is not in the list gives -1, which Choose ignores, but the
            // signal is still sent.
            Choose(_items.IndexOf(go));
            choiceActivitySignal.Dispatch();
        }

        private void Choose(int index)
        {
            if (index < 0 || index >= _entries.Count)
            {
                return;
            }
            _choice = index;
            // Every sub view is switched off first so that at most one shows. An entry with no
            // matching sub view leaves the panel empty.
            for (int i = 0; i < _subUIs.Count; i++)
            {
                _subUIs[i].SwitchUI(false);
            }
            IActSubUI sub = SubUIFor(_entries[index]);
            if (sub != null)
            {
                sub.SwitchUI(true, _entries[index]);
            }
        }

        private bool IsChosenRedSign()
        {
            IActSubUI sub = _choice >= 0 && _choice < _entries.Count ? SubUIFor(_entries[_choice]) : null;
            return sub != null && sub.IsRedsignShow();
        }

        private IActSubUI SubUIFor(ActivityEntryData entry)
        {
            // The ID test comes first, so the total-login activity goes to its own view whatever
            // its type.
            if (entry.iID == (int)EACTIVITY_ID.ACTIVITY_ID_TOTAL_LOGIN)
            {
                return _subUIs[0];
            }
            if (entry.chActivityType == (int)EACTIVITY_TYPE.ACTIVITY_TYPE_TOTALCHARGE)
            {
                return _subUIs[1];
            }
            return null;
        }
    }
}
