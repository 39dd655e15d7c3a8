// Stand-in for the IIPSMobile version/resource updater: reports that nothing is new, unless POCKET_UPDATE_DIR names a local folder of a newer version whose files (zips unpacked) are a resource update; extracts the shipped pack (a folder under the streaming assets).
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace IIPSMobile
{
    public class IIPSMobileVersionCallBack
    {
        /// <summary>
        /// Stages up to VERSIONSTAGE_MORETREE are the version check; later ones move data.
        /// </summary>
        public enum VERSIONSTAGE
        {
            VS_Start = 0,
            VERSIONSTAGE_MORETREE = 1,
            VS_DownApkConfig = 2,
            VS_CreateApk = 3,
            VS_FullUpdate_CreateTask = 4,
            VS_FullUpdate = 5,
            VS_Success = 6,
            VS_Fail = 7,
        }

        public struct PROGRAMMEVERSION
        {
            public ushort MajorVersion_Number;
            public ushort MinorVersion_Number;
            public ushort Revision_Number;
        }

        public struct DATAVERSION
        {
            public ushort DataVersion;
        }

        public struct APPVERSION
        {
            public PROGRAMMEVERSION programmeVersion;
            public DATAVERSION dataVersion;
        }

        public struct VERSIONINFO
        {
            public bool isForcedUpdating;
            public APPVERSION newAppVersion;
        }
    }

    public interface IIPSMobileVersionCallBackInterface
    {
        byte OnGetNewVersionInfo(IIPSMobileVersionCallBack.VERSIONINFO newVersionInfo);
        void OnProgress(IIPSMobileVersionCallBack.VERSIONSTAGE curVersionStage, ulong totalSize, ulong nowSize);
        void OnError(IIPSMobileVersionCallBack.VERSIONSTAGE curVersionStage, uint errorCode);
        void OnSuccess();
        void SaveConfig(uint bufferSize, IntPtr configBuffer);
        byte OnNoticeInstallApk(string path);
        byte OnActionMsg(string msg);
    }

    public interface IIPSMobileVersionMgrInterface
    {
        bool MgrCheckAppUpdate();
        uint MgrGetVersionMgrLastError();
        ulong MgrGetActionDownloadSpeed();
        void MgrSetNextStage(bool goOn);
        void MgrPoll();
        void MgrCancelUpdate();
        void MgrUnitVersionManager();
        void InstallApk(string path);
    }

    /// <summary>
    /// Makes version managers from a JSON config (m_update_type 4: app, with first_extract for the
    /// shipped pack; 5: resources into full_diff.m_file_extract_path).
    /// </summary>
    public class IIPSMobileVersion
    {
        private VersionMgr mgr;

        public IIPSMobileVersionMgrInterface CreateVersionMgr(IIPSMobileVersionCallBackInterface callBack, string config)
        {
            if (callBack == null || config == null)
            {
                return null;
            }
            mgr = new VersionMgr(callBack, config);
            return mgr;
        }

        public void DeleteVersionMgr()
        {
            mgr = null;
        }
    }

    /// <summary>
    /// Each MgrPoll moves one step: version info, then (after MgrSetNextStage) the copy and the
    /// finish call.
    /// </summary>
    internal class VersionMgr : IIPSMobileVersionMgrInterface
    {
        private enum Step
        {
            Idle,
            SendVersion,
            WaitNextStage,
            Update,
            Done,
        }

        private IIPSMobileVersionCallBackInterface callBack;
        private int updateType;
        private bool firstExtract;
        private string extractPath;
        private string updateDir;
        private string newVersion = "0.0.0.0";
        private Step step = Step.Idle;
        private uint lastError;

        public VersionMgr(IIPSMobileVersionCallBackInterface callBack, string config)
        {
            this.callBack = callBack;
            Match m = Regex.Match(config, "\"m_update_type\"\\s*:\\s*(\\d+)");
            updateType = m.Success ? int.Parse(m.Groups[1].Value) : 0;
            firstExtract = config.Contains("\"first_extract\"");
            m = Regex.Match(config, "\"m_file_extract_path\"\\s*:\\s*\"([^\"]*)\"");
            extractPath = m.Success ? m.Groups[1].Value : string.Empty;

            string dir = Environment.GetEnvironmentVariable("POCKET_UPDATE_DIR");
            m = Regex.Match(config, "\"m_current_version_str\"\\s*:\\s*\"([^\"]*)\"");
            if (updateType == 5 && !string.IsNullOrEmpty(dir) && Directory.Exists(dir) && extractPath != string.Empty)
            {
                // The folder's "version" file names the version it brings (four numbers); one no newer
                // than the current version is nothing new.
                string versionFile = Path.Combine(dir, "version");
                string version = File.Exists(versionFile) ? File.ReadAllText(versionFile).Trim() : "0.0.0.1";
                if (System.Version.Parse(version) > System.Version.Parse(m.Groups[1].Value))
                {
                    updateDir = dir;
                    newVersion = version;
                }
            }
            // The pack shipped with the app ("apk://...?assets/<file>": a folder of that name under the
            // streaming assets, its files unpacked) is extracted into m_ifs_extract_path.
            m = Regex.Match(config, "\"filepath\"\\s*:\\s*\"[^\"]*\\?assets/([^\"]*)\"");
            if (firstExtract && m.Success && Directory.Exists(Path.Combine(UnityEngine.Application.streamingAssetsPath, m.Groups[1].Value)))
            {
                updateDir = Path.Combine(UnityEngine.Application.streamingAssetsPath, m.Groups[1].Value);
                extractPath = Regex.Match(config, "\"m_ifs_extract_path\"\\s*:\\s*\"([^\"]*)\"").Groups[1].Value;
            }
        }

        public bool MgrCheckAppUpdate()
        {
            step = Step.SendVersion;
            return true;
        }

        public uint MgrGetVersionMgrLastError()
        {
            return lastError;
        }

        public ulong MgrGetActionDownloadSpeed()
        {
            return 0;
        }

        public void MgrSetNextStage(bool goOn)
        {
            if (step == Step.WaitNextStage)
            {
                step = goOn ? Step.Update : Step.Done;
            }
        }

        public void MgrPoll()
        {
            if (step == Step.SendVersion)
            {
                step = Step.WaitNextStage;
                callBack.OnGetNewVersionInfo(VersionInfo());
                if (firstExtract && step == Step.WaitNextStage)
                {
                    step = Step.Done;
                    if (updateDir != null && !CopyUpdate())
                    {
                        lastError = 1;
                        callBack.OnError(IIPSMobileVersionCallBack.VERSIONSTAGE.VS_Fail, lastError);
                        return;
                    }
                    callBack.OnActionMsg("first_extract_finish");
                }
            }
            else if (step == Step.Update)
            {
                step = Step.Done;
                if (updateDir != null)
                {
                    if (!CopyUpdate())
                    {
                        lastError = 1;
                        callBack.OnError(IIPSMobileVersionCallBack.VERSIONSTAGE.VS_FullUpdate, lastError);
                        return;
                    }
                }
                callBack.OnSuccess();
            }
        }

        public void MgrCancelUpdate()
        {
            step = Step.Done;
        }

        public void MgrUnitVersionManager()
        {
            step = Step.Done;
        }

        public void InstallApk(string path)
        {
        }

        private IIPSMobileVersionCallBack.VERSIONINFO VersionInfo()
        {
            ushort[] parts = new ushort[4];
            string[] text = newVersion.Split('.');
            for (int i = 0; i < parts.Length && i < text.Length; i++)
            {
                ushort.TryParse(text[i], out parts[i]);
            }
            IIPSMobileVersionCallBack.VERSIONINFO info = new IIPSMobileVersionCallBack.VERSIONINFO();
            info.isForcedUpdating = false;
            info.newAppVersion.programmeVersion.MajorVersion_Number = parts[0];
            info.newAppVersion.programmeVersion.MinorVersion_Number = parts[1];
            info.newAppVersion.programmeVersion.Revision_Number = parts[2];
            info.newAppVersion.dataVersion.DataVersion = parts[3];
            return info;
        }

        /// <summary>
        /// Copies every file of the update folder (but "version") into the extract path, keeping
        /// sub-folders, unpacks the zips there, and reports the bytes as progress.
        /// </summary>
        private bool CopyUpdate()
        {
            try
            {
                string[] files = Directory.GetFiles(updateDir, "*", SearchOption.AllDirectories);
                ulong total = 0;
                for (int i = 0; i < files.Length; i++)
                {
                    if (Path.GetRelativePath(updateDir, files[i]) != "version")
                    {
                        total += (ulong)new FileInfo(files[i]).Length;
                    }
                }
                callBack.OnProgress(IIPSMobileVersionCallBack.VERSIONSTAGE.VS_FullUpdate_CreateTask, total, 0);
                ulong done = 0;
                for (int i = 0; i < files.Length; i++)
                {
                    string relative = Path.GetRelativePath(updateDir, files[i]);
                    if (relative == "version")
                    {
                        continue;
                    }
                    string target = Path.Combine(extractPath, relative);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(files[i], target, true);
                    if (target.EndsWith(".zip"))
                    {
                        using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(target))
                        {
                            zip.ExtractAll(extractPath, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                        }
                    }
                    done += (ulong)new FileInfo(files[i]).Length;
                    callBack.OnProgress(IIPSMobileVersionCallBack.VERSIONSTAGE.VS_FullUpdate, total, done);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
