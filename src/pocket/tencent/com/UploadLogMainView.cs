/*
 * Lists the log files in the log writer's root directory as UploadLogItem rows, newest creation
 * time first, and uploads the checked names through LogUploadHelper. UploadLogMgr creates it and
 * calls ShowUI, which activates the view and runs Refresh. The close button plays the shrink
 * animation, then CloseUI hides the view, makes UploadLogMgr dispose the loaded asset and destroys
 * the object.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

namespace pocket.tencent.com
{
    public class UploadLogMainView : MonoBehaviour
    {
        public GameObject CloseBtn;
        public GameObject ConfirmBtn;
        public GameObject Grid;
        public UIScrollView MyView;
        public GameObject Item;
        public GameObject Tips;
        public Animation UIAnimation;

        /// <summary>
        /// Rows in display order. OnConfirmBtnClick reads each row's checkbox and name from here.
        /// </summary>
        private List<UploadLogItem> indexCloneList = new List<UploadLogItem>();

        void Awake()
        {
            RegisterEvent();
        }

        void RegisterEvent()
        {
            UIEventListener.Get( CloseBtn ).onClick = OnCloseBtnClick;
            UIEventListener.Get( ConfirmBtn).onClick = OnConfirmBtnClick;
        }

        void Start()
        {

        }

        public void ShowUI()
        {
            this.gameObject.SetActive( true );
            Refresh();
        }

        public void Refresh()
        {
            string[] logfiles = null;
            try
            {
                // The pattern matches .log names containing at least two hyphens. Any exception,
                // such as a missing directory, leaves the view unchanged.
                logfiles = Directory.GetFiles( Log.GetInstance().GetLogWriter()._pathRoot, "*-*-*.log" );
            }
            catch ( System.Exception )
            {
                return;
            }

            if ( null != logfiles )
            {
                int fileCount = logfiles.Length;
                // 有文件则不显示提示
                if ( fileCount > 0 )
                {
                    Tips.SetActive( false );
                }

                //冒泡排序
                for ( int i = 0; i < fileCount - 1; ++i )
                {
                    for ( int j = fileCount - 2; j >= i; --j )
                    {
                        System.DateTime time1 = File.GetCreationTime( logfiles[j] );
                        System.DateTime time2 = File.GetCreationTime( logfiles[j + 1] );

                        if ( time1.CompareTo( time2 ) < 0 )
                        {
                            string tempStr = logfiles[j + 1];
                            logfiles[j + 1] = logfiles[j];
                            logfiles[j] = tempStr;
                        }
                    }
                }


                for ( int i = 0; i < fileCount; ++i )
                {
                    string temp = logfiles[i];
                    // Keeps only the text after the last slash, so LogName and the upload list
                    // hold bare file names.
                    logfiles[i] = temp.Substring( temp.LastIndexOf( @"/" ) + 1 );
                    GameObject inst = Instantiate( Item ) as GameObject;
                    inst.name = i.ToString();
                    inst.transform.parent = Grid.transform;
                    inst.transform.localScale = Vector3.one;
                    inst.transform.localRotation = Quaternion.identity;
                    // Rows are placed 100 units apart by hand and named after their index.
                    inst.transform.localPosition = new Vector3( 0, ( -100 * i ), 0 );

                    UploadLogItem logItem = inst.GetComponent<UploadLogItem>();
                    if ( logItem != null )
                    {
                        logItem.Refresh( logfiles[i] );
                    }
                    indexCloneList.Add( logItem );
                    inst.SetActive( true );
                }
                // Scrolls back to the top once every row has been added.
                MyView.ResetPosition();

            }
        }

        /// <summary>
        /// OnDestroy also calls this, so destroying the object by any route still reaches
        /// DisposeUploadLogMainView.
        /// </summary>
        public void CloseUI()
        {
            this.gameObject.SetActive( false );
            UploadLogMgr.GetInstance().DisposeUploadLogMainView();

            if (gameObject != null)
            {
                Destroy(gameObject);
            }
        }

        void OnDestroy()
        {
            CloseUI();
        }

        void OnCloseBtnClick( GameObject obj )
        {
            GameSound.Instance.Play("CommonConfirm.wav", 1f);
            UIAnimation.PlayQueued( "tongyongsuoxiao" );
            // Closing is delayed by the clip length so the shrink animation finishes before the
            // view disappears.
            Invoke( "CloseUI", UIAnimation.GetClip( "tongyongsuoxiao" ).length );
        }

        /// <summary>
        /// Collects the names of the checked rows. With none checked, no upload runs and the toast
        /// keyed "#91052" is shown.
        /// </summary>
        void OnConfirmBtnClick( GameObject obj )
        {
            GameSound.Instance.Play("CommonConfirm.wav", 1f);
            // 上传选中的log
            int count = indexCloneList.Count;
            List<string> pathList = new List<string>();
            for ( int i = 0; i < count; i++ )
            {
                if ( indexCloneList[i].CheckBox.value )
                {
                    pathList.Add( indexCloneList[i].LogName );
                }
            }
            if (pathList.Count > 0)
            {
                LogUploadHelper.UploadLog( pathList );
            }
            else
            {
                MessageManager.GetInstance().Toast("#91052");
            }
        }
    }
}
