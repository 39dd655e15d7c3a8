/*
 * Fills UITexture widgets with images fetched by URL, trying a 100-entry in-memory cache first,
 * then a disk cache under the temporary cache path, then the network. callbackTextures remembers
 * the latest URL requested for each widget, so a slower earlier request never overwrites a newer
 * one and the callback fires only for the current request. requestedDic tracks in-flight downloads
 * by URL with their start times; it caps concurrency at five and makes duplicate requests wait for
 * the first, and entries older than twenty seconds are dropped. Images are then saved back to disk
 * as PNG.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace pocket.tencent.com
{
    class CacheImageLoader
    {
        /// <summary>
        /// Decoded textures narrower or shorter than this many pixels are treated as not decoded,
        /// and their bytes are checked against GIF_HEADER_FLAGS.
        /// </summary>
        private const int MIN_VALID_SIZE = 10;
        /// <summary>
        /// Number of network attempts per download.
        /// </summary>
        private const int REPEAT_COUNT = 3;
        private const int TEXTURE_MAX_CACHE_COUNT = 100;
        private const int MAX_REQUEST_NUM = 5;
        private const float _waitForSeconds = 0.1f;
        /// <summary>
        /// Seconds after which a requestedDic entry counts as stale.
        /// </summary>
        private const int TIME_OUT_SECOND = 20;

        /// <summary>
        /// Once directory creation or a file write fails, the matching flag stays false and disk
        /// saving stops for as long as this static state lives.
        /// </summary>
        static private bool _createDirSuccess = true;
        static private bool _writeFileSuccess = true;
        static Dictionary<string, Texture2D> cacheTexture2Ds = new Dictionary<string, Texture2D>();
        static List<string> orderList = new List<string>();
        static Dictionary<UITexture, string> callbackTextures = new Dictionary<UITexture, string>();
        static byte[] GIF_HEADER_FLAGS = new byte[] { 71, 73, 70 };
        static Dictionary<string, int> requestedDic = new Dictionary<string, int>();
        static List<string> removeKeys = new List<string>();

        public static void ClearCacheImageFolder()
        {
            string path = GetCachePath();
            if (Directory.Exists(path))
            {
                try
                {
                    Directory.Delete(path, true);
                }
                catch (Exception ex)
                {
                    Log.E(ELogTag.Cache, "Delete dir {0} error: {1}", path, ex.ToString());
                }
            }
        }

        public static void LoadCacheImage(string key, string url, UITexture texture, Callback<bool> callback = null)
        {
            if (texture == null)
            {
                return;
            }
            // Recorded before the URL check so that an empty URL still replaces the widget's
            // pending URL, which keeps any earlier in-flight load from being applied to it.
            callbackTextures[texture] = url;
            if (url == null || url.Length == 0)
            {
                return;
            }
            Texture2D texture2d = null;
            texture2d = GetCacheTexture2D(key);
            if (texture2d == null)
            {
                // On a cache miss, the coroutine checks the disk, then the network, and calls back
                // when done.
                CoroutineManager.Instance.StartCoroutine(LoadImage(key, url, texture, callback));
            }
            else
            {
                handleTexture(url, texture, texture2d);
                HandleCallback(url, texture, callback, texture2d);
            }
        }

        //获取缓存纹理对象
        private static Texture2D GetCacheTexture2D(string key)
        {
            if (cacheTexture2Ds.ContainsKey(key))
            {
                // Moves the key to the end of orderList to mark it most recently used, so
                // AddCacheTexture evicts it last.
                orderList.Remove(key);
                orderList.Add(key);
                return cacheTexture2Ds[key];
            }
            return null;
        }

        //获取缓存纹理对象(无排序)
        private static Texture2D GetCacheTexture2DNoSort(string key)
        {
            // Looks up the key without touching the eviction order; LoadImage uses it while
            // checking progress.
            if (cacheTexture2Ds.ContainsKey(key))
            {
                return cacheTexture2Ds[key];
            }
            return null;
        }

        //从URL去加载.
        static IEnumerator LoadImageFromUrl(string url, string key, UITexture texture)
        {
            int repeat = 0;
            // An error, a null texture or an undecodable small image each uses up one attempt.
            // After three failures nothing is cached, and the caller sees a null texture.
            while (repeat < REPEAT_COUNT)
            {
                repeat += 1;
                WWW www = new WWW(url);
                yield return www;
                if (!string.IsNullOrEmpty(www.error))
                {
                    Log.D(ELogTag.Cache, "LoadImage {0} error: {1}", url, www.error);
                    www.Dispose();
                    continue;
                }
                Texture2D texture2d = www.texture;
                if (texture2d != null)
                {
                    if (texture2d.width < MIN_VALID_SIZE || texture2d.height < MIN_VALID_SIZE)
                    {
                        texture2d = null;
                        byte[] bytes = www.bytes;
                        if (bytes == null || bytes.Length < 4)
                        {
                            www.Dispose();
                            continue;
                        }
                        // Compares the first bytes with GIF_HEADER_FLAGS; the length check above
                        // keeps the indices in range.
                        int count = GIF_HEADER_FLAGS.Length;
                        bool gifFormat = true;
                        for (int i = 0; i < count; ++i)
                        {
                            if (GIF_HEADER_FLAGS[i] != bytes[i])
                            {
                                gifFormat = false;
                                break;
                            }
                        }
                        if (!gifFormat)
                        {
                            www.Dispose();
                            continue;
                        }
                        MemoryStream ms = new MemoryStream(bytes);
                        // 读取GIF文件第一帧所以是0
                        texture2d = GifHelper.GifToTexture(ms, 0);
                        //流转为图片之后，这个流可以进行释放了
                        ms.Close();
                        ms.Dispose();
                        ms = null;
                    }
                    if (texture != null)
                    {
                        handleTexture(url, texture, texture2d);
                    }
                    AddCacheTexture(key, texture2d);
                    www.Dispose();
                    break;
                }
                www.Dispose();
                www = null;
            }
        }

        static void handleTexture(string url, UITexture texture, Texture2D texture2d)
        {
            // Applies the image only while the widget is still waiting for this exact URL; a newer
            // request or a completed callback turns this into a no-op.
            if (callbackTextures.ContainsKey(texture) && url.Equals(callbackTextures[texture]))
            {
                texture.mainTexture = texture2d;
            }
        }

        static IEnumerator LoadImageFromFile(string fileName, string cachePath, string key, string url, UITexture texture)
        {
            if (File.Exists(fileName))
            {
                // The file is read back through WWW with a file URL, and the file name is the key
                // itself.
                string path = string.Format("file:///{0}{1}", cachePath, key);
                DateTime time = File.GetLastWriteTime(fileName);
                TimeSpan timeSpan = DateTime.Now - time;
                // Files last written seven or more days ago are ignored but not deleted. For a
                // file written 8 days ago, TotalDays is 8, so the image is downloaded again, and
                // saving it rewrites the file with a fresh write time.
                if (timeSpan.TotalDays < 7)
                {
                    WWW www = new WWW(path);
                    yield return www;
                    Texture2D texture2d = www.texture;
                    if (texture2d != null)
                    {
                        if (texture != null)
                        {
                            handleTexture(url, texture, texture2d);
                        }
                        AddCacheTexture(key, texture2d);
                    }
                    www.Dispose();
                    www = null;
                }
            }
        }

        static void removeTimeoutRequest()
        {
            int nowTimeStamp = TimeHelper.GetNowDateTimeStamp();
            removeKeys.Clear();
            // Keys are gathered first and removed afterwards because a Dictionary cannot be
            // changed while it is enumerated. With a stamp of 100 and a current time of 121, the
            // gap of 21 exceeds 20, so the entry is dropped.
            foreach (var key in requestedDic.Keys)
            {
                int timeStamp = requestedDic[key];
                if (nowTimeStamp - timeStamp > TIME_OUT_SECOND)
                {
                    removeKeys.Add(key);
                }
            }
            int count = removeKeys.Count;
            if (count > 0)
            {
                for (int i = 0; i < count; ++i)
                {
                    string key = removeKeys[i];
                    requestedDic.Remove(key);
                }
            }
        }

        static IEnumerator LoadImage(string key, string url, UITexture texture, Callback<bool> callback)
        {
            string cachePath = GetCachePath();
            Texture2D texture2d = null;
            string fileName = string.Format("{0}{1}", cachePath, key);

            // Yielding on StartCoroutine waits for the disk read to finish before the cache is
            // checked.
            yield return CoroutineManager.Instance.StartCoroutine(LoadImageFromFile(fileName, cachePath, key, url, texture));
            texture2d = GetCacheTexture2DNoSort(key);
            if (texture2d == null)
            {
                removeTimeoutRequest();
                // Another coroutine is downloading this URL: poll every 0.1 s until it finishes or
                // times out, then read the disk again, where that download saves the image.
                if (requestedDic.ContainsKey(url))
                {
                    while (requestedDic.ContainsKey(url))
                    {
                        yield return new WaitForSeconds(_waitForSeconds);
                    }
                    yield return CoroutineManager.Instance.StartCoroutine(LoadImageFromFile(fileName, cachePath, key, url, texture));
                }
                else
                {
                    // Otherwise, wait until fewer than five downloads are in flight.
                    while (requestedDic.Count >= MAX_REQUEST_NUM)
                    {
                        yield return new WaitForSeconds(_waitForSeconds);
                    }
                }
                texture2d = GetCacheTexture2DNoSort(key);
                if (texture2d == null)
                {
                    // Several waiters can reach this point for one URL; the check stops Add from
                    // throwing on a duplicate key.
                    if (!requestedDic.ContainsKey(url))
                    {
                        requestedDic.Add(url, TimeHelper.GetNowDateTimeStamp());
                    }
                    yield return CoroutineManager.Instance.StartCoroutine(LoadImageFromUrl(url, key, texture));
                    // Removing the entry releases any coroutines that are polling on this URL.
                    requestedDic.Remove(url);
                }
            }
            texture2d = GetCacheTexture2DNoSort(key);
            // The callback runs before the disk save and reports whether any texture was found.
            HandleCallback(url, texture, callback, texture2d);
            if (texture2d != null)//保存到文件
            {
                if (!Directory.Exists(cachePath) && _createDirSuccess)
                {
                    // The flag is cleared before the attempt and set again only on success, so a
                    // single failure stops all further attempts.
                    _createDirSuccess = false;
                    try
                    {
                        DirectoryInfo directoryInfo = Directory.CreateDirectory(cachePath);
                        if (directoryInfo != null)
                        {
                            _createDirSuccess = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.E(ELogTag.Cache, "创建目录失败：{0}，Exception: {1}", cachePath, ex.Message);
                    }
                }

                if (_createDirSuccess && _writeFileSuccess)
                {
                    // Saving also runs when the image came from disk, so the file is rewritten and
                    // its write time refreshed.
                    byte[] bytes = texture2d.EncodeToPNG();
                    try
                    {
                        File.WriteAllBytes(fileName, bytes);
                    }
                    catch (Exception ex)
                    {
                        Log.E(ELogTag.Cache, "保存文件失败：{0}，Exception: {1}", fileName, ex.Message);
                        _writeFileSuccess = false;
                    }
                }
            }
        }

        /// <summary>
        /// Fires the callback only for the widget's current URL, then drops the widget's entry so
        /// later results for it are no longer applied; a null widget gets no callback.
        /// </summary>
        private static void HandleCallback(string url, UITexture texture, Callback<bool> callback, Texture2D texture2d)
        {
            if (texture != null)
            {
                if (callbackTextures.ContainsKey(texture) && url.Equals(callbackTextures[texture]))
                {
                    if (callback != null)
                    {
                        callback(texture2d != null);
                    }
                    callbackTextures.Remove(texture);
                }
            }
        }

        static string GetCachePath()
        {
            // Each image is stored as this folder plus its key, so a key has to be a valid file
            // name.
            return string.Format("{0}/ImageCache/", Application.temporaryCachePath);
        }

        /**
          * 加入缓存的当前shape, 如果大于最大缓存数量, 删除最上面一个
          */
        static void AddCacheTexture(string key, Texture2D texture2d)
        {
            // A new key is stored first. The oldest keys are then evicted from the front of
            // orderList until fewer than 100 remain, and the new key is appended: with 100 cached,
            // one eviction leaves 99 plus the new one. Evicted textures are only dropped from the
            // dictionary.
            if (!cacheTexture2Ds.ContainsKey(key))
            {
                cacheTexture2Ds[key] = texture2d;
                while (orderList.Count >= TEXTURE_MAX_CACHE_COUNT)
                {
                    cacheTexture2Ds.Remove(orderList[0]);
                    orderList.RemoveAt(0);
                }
                orderList.Add(key);
            }
            else
            {
                // A known key keeps its existing texture and only moves to the most recently used
                // position.
                orderList.Remove(key);
                orderList.Add(key);
            }
        }
    }
}
