// Stand-in for the IIPSMobile downloader and error-code checker: the types the game's callbacks and error dialog use.
namespace IIPSMobile
{
    public class DataDownloader
    {
        public struct DownloadInfo
        {
            public ulong range;
            public ulong totalSize;
            public ulong downloadSize;
        }
    }

    public interface IIPSMobileDownloadCallbackInterface
    {
        void OnDownloadError(uint taskId, uint errorCode);
        void OnDownloadSuccess(uint taskId);
        void OnDownloadProgress(uint taskId, DataDownloader.DownloadInfo info);
    }

    /// <summary>
    /// Sorts an update error code into a kind. This updater's only code (1, a failed local copy)
    /// is a system error; every other code cannot be sorted.
    /// </summary>
    public class IIPSMobileErrorCodeCheck
    {
        public enum error_type
        {
            error_type_init = 0,
            error_type_network = 1,
            error_type_net_timeout = 2,
            error_type_device_hasno_space = 3,
            error_type_other_system_error = 4,
            error_type_other_error = 5,
            error_type_cur_version_not_support_update = 6,
            error_type_can_not_sure = 7,
        }

        public struct ErrorCodeInfo
        {
            public int m_nErrorType;
        }

        public ErrorCodeInfo CheckIIPSErrorCode(int errorCode)
        {
            ErrorCodeInfo info = new ErrorCodeInfo();
            info.m_nErrorType = (int)(errorCode == 1 ? error_type.error_type_other_system_error : error_type.error_type_can_not_sure);
            return info;
        }
    }
}
