/*
 * Lazily created singleton. On the first show it loads the UploadLogUI prefab through AssetManager
 * and parents an instance under UI Root. The instance stays hidden until UploadLogMainView.ShowUI
 * activates it and lists the logs. The view calls DisposeUploadLogMainView when it closes, and
 * that releases the asset.
 */
using UnityEngine;

namespace pocket.tencent.com
{
    public class UploadLogMgr
    {
        // 需要缓存AssetManager.GetInstance().LoadAsset反回的Asset对象,
        // 否则可能会因对象被资源加载系统清理而引起异常
        private Asset asset;

        /// <summary>
        /// The instance is reused by later show calls. Once the view destroys itself, Unity's
        /// overloaded null check treats this reference as null, so the next show loads the prefab
        /// again.
        /// </summary>
        private GameObject _uploadLogObj = null;
        private UploadLogMainView uploadLogMainView;

        //构造函数,私有防止外部可以自己构造
        private UploadLogMgr()
        {
        }
        
        private static UploadLogMgr m_instance = null;
        private static object m_lockHelper = new object();
        /// <summary>
        /// Double-checked creation: after the first instance exists, the outer check skips the
        /// lock.
        /// </summary>
        public static UploadLogMgr GetInstance()
        {
            if ( m_instance == null )
            {
                lock ( m_lockHelper )
                {
                    if ( m_instance == null )
                    {
                        m_instance = new UploadLogMgr();
                    }
                }
            }
            return m_instance;
        }

        public void ShowUploadLogMainView()
        {
            if ( _uploadLogObj == null)
            {
                GameObject uiroot = GameObject.Find( "UI Root" );
                asset = AssetManager.GetInstance().LoadAsset( "UploadLogUI", eAssetType.UIPrefab );
                // A missing asset, a missing Value or a failed instantiation returns without
                // showing anything. _uploadLogObj stays null, so the next call tries again.
                if (asset == null || asset.Value == null)
                {
                    return;
                }
                _uploadLogObj = asset.Instantiate() as GameObject;
                if (_uploadLogObj == null)
                {
                    return;
                }
                _uploadLogObj.name = "UploadLogUI";
                _uploadLogObj.transform.parent = uiroot.transform;
                _uploadLogObj.transform.localPosition = Vector3.zero;
                _uploadLogObj.transform.localRotation = Quaternion.identity;
                _uploadLogObj.transform.localScale = Vector3.one;
                // Kept inactive until ShowUI activates it and builds the list.
                _uploadLogObj.SetActive( false );

                uploadLogMainView = _uploadLogObj.GetComponent<UploadLogMainView>();
            }
            // If the prefab has no UploadLogMainView, the instance stays hidden.
            if ( uploadLogMainView != null )
            {
                uploadLogMainView.ShowUI();
            }
        }

        /// <summary>
        /// Releases the asset cached in the field; the view calls this from CloseUI.
        /// </summary>
        public void DisposeUploadLogMainView()
        {
            AssetManager.GetInstance().DisposeAsset(asset);
        }
    }
}
