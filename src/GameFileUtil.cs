/*
 * Stores string values in text files under GameConfig.fileSavePath as lines of the form key=value;
 * separated by \r\n. Each lookup reads the whole file, finds the line that starts with key=, and
 * takes the text up to the next semicolon. Setting a value either appends a new line or rewrites
 * the file with the old value spliced out. Any I/O error is swallowed, so a read then yields an
 * empty string and a write does nothing. The Key-only methods work on one fixed file name.
 */
using System.IO;
using UnityEngine;
using System;
using System.Text;

/// <summary>
/// 读写客户端设备文件类
/// </summary>
public class GameFileUtil
{
    static string GAME_COOKIE_FILE_NAME = "PocketGameConfig.txt";

    //读取文件数据
    public static string GetFileContent(string fileName)
    {
        // Reads the whole file as UTF-8; a missing or unreadable file yields an empty string.
        FileStream fs = null;
        string fileContents = String.Empty;
        try
        {
            fs = new FileStream(GameConfig.fileSavePath + fileName, FileMode.Open);

            if (null != fs)
            {
                byte[] byteData = new byte[fs.Length];
                fs.Read(byteData, 0, (int)fs.Length);

                fileContents = System.Text.Encoding.UTF8.GetString(byteData);
            }

        }
        catch (System.Exception)
        {

        }
        finally
        {
            if (null != fs)
            {
                fs.Close();
            }
        }
        return fileContents;
    }

    /// <summary>
    /// Where the entry whose line starts with key= begins in the content, or -1.
    /// </summary>
    static int EntryIndex(string fileContent, string key)
    {
        // The leading \r\n lets the first line match, and matching \r\nkey= keeps a key such as ol
        // from matching inside vol. The index in the prefixed string equals the key's index in the
        // original: in "a=1;\r\nvol=5;", vol is found at 6.
        return ("\r\n" + fileContent).IndexOf("\r\n" + key + "=");
    }

    //从指定的文件中读取key储存的内容
    public static string GetValueByFileKey(string fileName, string key)
    {
        if (key == String.Empty)
        {
            return String.Empty;
        }
        string fileContent = GetFileContent(fileName);

        FileStream fs = null;
        string valueStr = String.Empty;
        try
        {
            // Opening with FileMode.Open throws when the file is missing, and the catch then
            // leaves the result empty.
            fs = new FileStream(GameConfig.fileSavePath + fileName, FileMode.Open);
            if (null == fs)
            {
            }
            else
            {
                //获取文件内容并查找key的内容
                int entry = EntryIndex(fileContent, key);
                if (fileContent != String.Empty && entry != -1)
                {
                    // The entry whose line starts with key= is used, and the value runs
                    // from the next '=' to the next ';'. With "vol=5;\r\n" and key vol, the result
                    // is 5.
                    string keyStr = fileContent.Substring(entry);
                    if (keyStr != String.Empty)
                    {
                        int start = keyStr.IndexOf("=");
                        int end = keyStr.IndexOf(";");
                        // With no semicolon after the entry's '=', the value stays empty.
                        if (start >= 0 && end >= 0 && end > start)
                        {
                            valueStr = keyStr.Substring(start + 1, end - start - 1);
                        }
                    }
                }

            }
        }
        catch (System.Exception)
        {
        }
        finally
        {
            if (null != fs)
            {
                fs.Close();
            }
        }
        return valueStr;
    }

    //替换指定文件中Key字段的值为value
    public static void SetValueByFileKey(string fileName, string key, string value)
    {
        if (key == String.Empty || value == String.Empty)
        {
            return;
        }
        string fileContent = GetFileContent(fileName);
        //尝试获取指定key的值
        string oldValue = GetValueByFileKey(fileName, key);

        FileStream fs = null;
        try
        {
            // OpenOrCreate positions the stream at 0 without truncating the file.
            fs = new FileStream(GameConfig.fileSavePath + fileName, FileMode.OpenOrCreate);
            if (null == fs)
            {
            }
            else
            {
                // An empty old value means no usable entry, so a new line is appended. Writing the
                // whole content from position 0 covers every old byte, because the old content is
                // a prefix of the new one.
                if (oldValue == String.Empty)
                {
                    fileContent = fileContent + key + "=" + value + ";\r\n";
                    //替换key储存的值
                    byte[] bs = Encoding.UTF8.GetBytes(fileContent);
                    fs.Write(bs, 0, bs.Length);
                }
                else
                {
                    // Keeps the text before the entry and everything from its semicolon on, and
                    // puts key=value between them: "vol=5;\r\n" set to 10 becomes "vol=10;\r\n".
                    int entry = EntryIndex(fileContent, key);
                    if (fileContent != String.Empty && entry != -1)
                    {
                        string valueIndex = fileContent.Substring(entry);
                        if (valueIndex != String.Empty)
                        {
                            int start = valueIndex.IndexOf("=");
                            int end = valueIndex.IndexOf(";");

                            // Only the entry found above is replaced.
                            if (start >= 0 && end >= 0 && end > start)
                            {
                                //替换旧的值为新的value
                                fileContent = fileContent.Substring(0, fileContent.Length - valueIndex.Length) + key + "=" + value + valueIndex.Substring(end);
                                byte[] bs = Encoding.UTF8.GetBytes(fileContent);
                                // Truncates first because the new content can be shorter than the
                                // file, which would otherwise leave stale bytes at the end.
                                fs.SetLength(0);
                                fs.Write(bs, 0, bs.Length);

                            }
                        }
                    }
                }

            }
            Log.D(ELogTag.Buff, "GameFileUtil SetValueByKey key is:{0}, value is:{1} ", key, value);
        }
        catch (System.Exception)
        {
        }
        finally
        {
            if (null != fs)
            {
                fs.Close();
            }
        }
    }
    public static void SetValueByKey(string key, string value)
    {
        Log.D(ELogTag.Buff, "GameFileUtil SetValueByKey key is:{0}, value is:{1} ", key, value);
        // The value is written to the fixed file under GameConfig.fileSavePath. Empty keys or
        // values are ignored.
        SetValueByFileKey(GAME_COOKIE_FILE_NAME, key, value);
    }

    //查看客户端Key的值
    public static string GetValueByKey(string key)
    {
        // Returns an empty string when the key, the file or the trailing semicolon is missing.
        string valueIndex = GetValueByFileKey(GAME_COOKIE_FILE_NAME, key);
        Log.D(ELogTag.Buff, "GameFileUtil GetValueByKey key is:{0}, value is:{1} ", key, valueIndex);
        return valueIndex;
    }
}
