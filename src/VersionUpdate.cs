/*
 * Drives the in-game version update screen from shared static state. The update and download
 * callbacks feed that state: UpdateCallBack passes each callback on to a VersionUpdateControl when
 * one is attached, and DownloadCallBack writes the error code and success flag straight into
 * GlobalVariables. Each frame, VersionUpdate reads the same globals to set the title, percentage
 * label and progress bar. When the loop state asks for a size reminder and the download is large
 * enough, it opens one confirm dialog, and the player's answer sets loopState and is passed to the
 * callback registered through SetCallBack.
 */
using System;
using UnityEngine;
using Pocket;
using IIPSMobile;

public static class GlobalVariables
{
    /// <summary>
    /// Read as a percentage from 0 to 100: the view divides it by 100 for the bar and prints it
    /// with a percent sign.
    /// </summary>
    public static ulong            progress;
    public static ulong            updateSpeed;
    public static bool             isGetVersion = false;
    public static bool             isUpdateSuccess = false;
    /// <summary>
    /// Any nonzero value makes Update show a failure title in place of progress, whatever the
    /// stage. Nothing shown here resets it to zero.
    /// </summary>
    public static uint             errorCode = 0;
    public static VersionUpdateType updateType;
    public static IIPSMobileVersionCallBack.VERSIONSTAGE curStage;
    public static IIPSMobileVersionCallBack.VERSIONSTAGE preStage;
    public static string           apkPath = string.Empty;
    public static LoopState        loopState;
    /// <summary>
    /// Compared against GameConfig.MaxRemindSize to decide whether the reminder dialog opens; a
    /// value of zero never opens it.
    /// </summary>
    public static ulong            needDownLoadSize = 0;
    /// <summary>
    /// Text written into the tip string between full-width parentheses before the reminder dialog
    /// is shown.
    /// </summary>
    public static string           needDownloadSizeHuman = string.Empty;

    public static bool             isNeedInstallApk = false;
    public static bool             hasRemind = false;
}

/// <summary>
/// Adapter whose methods each forward to StubCallback when it is set. While it is null, void
/// callbacks are dropped and the byte-returning ones answer 1.
/// </summary>
class UpdateCallBack: IIPSMobileVersionCallBackInterface
{
    public VersionUpdateControl StubCallback;

    ~UpdateCallBack()
    {
    }

    public byte OnGetNewVersionInfo(IIPSMobileVersionCallBack.VERSIONINFO newVersionInfo)
    {
        if (StubCallback != null)
            return StubCallback.OnGetNewVersionInfo(newVersionInfo);
        return (byte)0x01;
    }

    public void OnProgress(IIPSMobileVersionCallBack.VERSIONSTAGE curVersionStage, ulong totalSize, ulong nowSize)
    {
        if (StubCallback != null)
            StubCallback.OnProgress(curVersionStage, totalSize, nowSize);
    }

    public void OnError(IIPSMobileVersionCallBack.VERSIONSTAGE curVersionStage, uint errorCode)
    {
        if (StubCallback != null)
            StubCallback.OnError(curVersionStage, errorCode);
    }

    public void OnSuccess()
    {
        if (StubCallback != null)
            StubCallback.OnSuccess();
    }

    public void SaveConfig(uint bufferSize, System.IntPtr/*char**/ configBuffer)
    {
        if (StubCallback != null)
            StubCallback.SaveConfig(bufferSize, configBuffer);
    }

    public byte OnNoticeInstallApk(string path)
    {
        if (StubCallback != null)
            return StubCallback.OnNoticeInstallApk(path);
        return (byte)0x01;
    }

    public byte OnActionMsg(string msg)
    {
        if( StubCallback != null)
            return StubCallback.OnActionMsg(msg);
        return (byte)0x01;
    }
}

/// <summary>
/// Writes only into GlobalVariables and ignores taskId, so an error or success from any task sets
/// the shared flag.
/// </summary>
class DownloadCallBack : IIPSMobileDownloadCallbackInterface
{
    public void OnDownloadError(uint taskId, uint errorCode)
    {
        GlobalVariables.errorCode = errorCode;
    }

    public void OnDownloadSuccess(uint taskId)
    {
        GlobalVariables.isUpdateSuccess = true;
    }

    public void OnDownloadProgress(uint taskId, IIPSMobile.DataDownloader.DownloadInfo info)
    {
    }
}

public class VersionUpdate : MonoBehaviour
{
    private const int SPEED_UPDATE_TIME = 500;        //update time (ms)
    public GameObject title;
    public GameObject completed;
    public GameObject progressBar;
    /// <summary>
    /// Update checks only _title before it also uses _completed and _progressBar, so whenever title
    /// is assigned, completed and progressBar must be assigned too.
    /// </summary>
    private UILabel _title;
    private UILabel _completed;
    private UIProgressBar _progressBar;

    Action<bool> _callBack;
    /// <summary>
    /// Set while the reminder dialog is open so that Update does not open it again on every frame;
    /// CallBackContinue clears it.
    /// </summary>
    bool _bHasPop;

    /// <summary>
    /// Puts the labels and bar into their starting state, at 0%, before the first Update runs.
    /// </summary>
    void Awake()
    {
        if (title != null)
        {
            _title = title.GetComponent<UILabel>();
            _title.text = "版本更新，请稍候...";
        }

        if (completed != null)
        {
            _completed = completed.GetComponent<UILabel>();
            _completed.text = "已完成 0%";
        }

        if (progressBar != null)
        {
            _progressBar = progressBar.GetComponent<UIProgressBar>();
            _progressBar.value = 0;
        }
    }

    /// <summary>
    /// Polls GlobalVariables every frame instead of receiving events, so the view always reflects
    /// the latest callback values.
    /// </summary>
    void Update()
    {
        if (_title != null)
        {
            if (GlobalVariables.errorCode > 0)
            {
                if (GlobalVariables.updateType == VersionUpdateType.TypeDecRes)
                {
                    _title.text = "解压失败，请重试!";
                }
                else
                {
                    _title.text = "更新失败，请重试!";
                }

            }
            else if (GlobalVariables.curStage <= IIPSMobileVersionCallBack.VERSIONSTAGE.VERSIONSTAGE_MORETREE)
            {
                // Up to VERSIONSTAGE_MORETREE, only resource decompression shows real progress;
                // code and resource downloads stay at 0% until a later stage.
                if (GlobalVariables.updateType == VersionUpdateType.TypeDecRes)
                {
                    _progressBar.value = (float)GlobalVariables.progress / 100;
                    _completed.text = "已完成  " + GlobalVariables.progress.ToString() + "%";

                    _title.text = "正在解压资源包(不消耗手机流量，请放心)";
                }
                else
                {
                    _progressBar.value = 0.0f;
                    _completed.text = "已完成  " + 0.ToString() + "%";

                    if (GlobalVariables.updateType == VersionUpdateType.TypeCode)
                    {
                        _title.text = "更新安装包...";
                    }
                    else
                    {
                        _title.text = "更新资源...";
                    }
                }
            }
            else
            {
                // Past that stage every type shows progress; for example, progress 37 gives a bar
                // value of 0.37 and a 37% label.
                _progressBar.value = (float)GlobalVariables.progress / 100;
                _completed.text = "已完成  " + GlobalVariables.progress.ToString() + "%";

                if (GlobalVariables.updateType == VersionUpdateType.TypeCode)
                {
                    _title.text = "更新安装包...";
                }
                else if (GlobalVariables.updateType == VersionUpdateType.TypeRes)
                {
                    _title.text = "更新资源...";
                }
                else if(GlobalVariables.updateType == VersionUpdateType.TypeDecRes)
                {
                    _title.text = "正在解压资源包(不消耗手机流量，请放心)";
                }
            }
        }

        // The dialog opens only in the two reminder loop states, when the tips UI exists, the size
        // is nonzero, no dialog is already open and the size exceeds MaxRemindSize. Otherwise the
        // loop state is left unchanged.
        if (GlobalVariables.loopState == LoopState.ForceRemindSize || GlobalVariables.loopState == LoopState.WiFiRemindSize)
        {
            if (LoginInTipsUI.Instance != null && GlobalVariables.needDownLoadSize > 0 && !_bHasPop)
            {
                if (GlobalVariables.needDownLoadSize > GameConfig.MaxRemindSize)
                {
                    if (GameConfig.UpdateVersionTips != string.Empty)
                    {
                        // Finds the first full-width parentheses; if either one is missing, or
                        // nothing lies between them, the text is left unchanged.
                        int tmpSt = GameConfig.UpdateVersionTips.IndexOf("（");
                        int tmpEd = GameConfig.UpdateVersionTips.IndexOf("）");
                        if (tmpSt != -1 && (tmpEd - tmpSt) > 1)
                        {
                            // For tips containing "（120MB）" this extracts "120MB". Replace then
                            // swaps every occurrence of it, and the result is written back to
                            // GameConfig, so a later dialog finds the previous size inside the
                            // parentheses.
                            string needDownloadSize = GameConfig.UpdateVersionTips.Substring(tmpSt + 1, tmpEd - tmpSt - 1);
                            GameConfig.UpdateVersionTips = GameConfig.UpdateVersionTips.Replace(needDownloadSize, GlobalVariables.needDownloadSizeHuman);
                        }
                    }
                    PopUpRemindDlg();
                }
            }
        }
    }

    void PopUpRemindDlg()
    {
        // Set before the dialog is shown so that the next frames skip the popup branch.
        _bHasPop = true;
        VersionUpdateTipsUI.Instance.ClickDlg = (string str) =>
        {
            // Any string other than "confirm" is handled as a cancel.
            if (str.Equals("confirm"))
            {
                GlobalVariables.loopState = LoopState.Continue;
                CallBackContinue();
            }
            else
            {
                Log.D(ELogTag.Login, "VersionUpdate Cancel as ForceRemindSize");
                GlobalVariables.loopState = LoopState.Stop;
                // On cancel the callback receives true only for a code update with apkForce 0 or a
                // resource update with ifsForce 0, and false otherwise.
                bool doExit = false;
               
                if (GlobalVariables.updateType == VersionUpdateType.TypeCode && GameConfig.apkForce == 0)
                        doExit = true;
                if (GlobalVariables.updateType == VersionUpdateType.TypeRes && GameConfig.ifsForce == 0)
                    doExit = true;

                CallBackContinue(doExit);
            }
        };

        // Zeroes the shared progress and speed before the dialog appears.
        GlobalVariables.progress = 0;
        GlobalVariables.updateSpeed = 0;
        VersionUpdateTipsUI.Instance.Refresh("版本更新", GameConfig.UpdateVersionTips, true);
    }

    public void SetCallBack(Action<bool> callBack)
    {
        _callBack = callBack;
    }

    /// <summary>
    /// Clears the popup guard so that a later reminder state can open the dialog again. A confirm
    /// passes the default false.
    /// </summary>
    void CallBackContinue(bool isContinue = false)
    {
        _bHasPop = false;
        if (_callBack != null)
        {
            _callBack(isContinue);
        }
    }
}
