/*
 * Singleton downloader that holds candidate URLs, the selected one and a per-key retry counter;
 * its result delegates hand back the finished WWW request, and one of them also passes an id.
 */
using UnityEngine;

using System.Collections.Generic;

using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using LitJson;

public class ImageDownloader : SingletonGameObject<ImageDownloader>
{
    public delegate void ResultHandle(WWW error);
    public delegate void ResultHandle2(WWW error, string id);
    List<string> urlArray = new List<string>();
    string urlSelected = "";
    class RetryDownloadInfo
    {
        Dictionary<string, int> mValueList = new Dictionary<string, int>();

        /// <summary>
        /// An unknown key counts as 0 retries, and Set overwrites any previous count for that key.
        /// </summary>
        public int Get(string key)
        {
            if (true == mValueList.ContainsKey(key))
            {
                return mValueList[key];
            }
            else
            {
                return 0;
            }
        }

        public void Set(string key, int value)
        {
            mValueList[key] = value;
        }
    }
    RetryDownloadInfo mRetryDownloadInfo = new RetryDownloadInfo();
}
