/*
 * Turns byte buffers into strings and decodes them as UTF-8 or GBK. Some overloads stop at the
 * first zero byte, and the UTF-8 byte overload trims trailing zeros instead. EncodingConvert
 * re-encodes strings between UTF-8 and Encoding.Default.
 */
using System;
using System.Text;
using UnityEngine;

/// <summary>
/// 数组到字符串的转换，其中包含以GBK编码的字符串到QString字符串的转化方法（包含所有中文字符），其次在网络包传输时，如果被传过来的字符串数组中
/// 不存在0，则可以直接强制转换 （除非字母数字，都会编程乱码），否则将无法tostring
/// </summary>
public class CByteArray2String
{
    public CByteArray2String()
    {
    }

    public static string Convent(byte[] byteArray)
    {
        if (byteArray == null)
        {
            return string.Empty;
        }
        else
        {
            // Decodes the whole array, so a zero byte in the middle stays in the string as '\0';
            // only zeros at the end are trimmed off.
            return System.Text.UTF8Encoding.UTF8.GetString(byteArray).TrimEnd('\0');
        }
    }

    public static string Convent(sbyte[] byteArray)
    {
        if (byteArray == null)
        {
            return string.Empty;
        }

        // Finds the first zero byte; i ends as the string length, or the array length when no zero
        // exists. For {65, 66, 0, 67} i is 2 and the result is "AB", the 67 after the terminator
        // being dropped.
        int i = 0;
        for (int j = byteArray.Length; i < j; i++) {
            if (byteArray[i] == 0) {
                break;
            }
        }
        byte[] utf8Array = new byte[i];
        for (int k = 0; k < i; k++)
        {
            // The cast keeps the bit pattern, so a negative sbyte such as -28 becomes the byte
            // 228, as multi-byte UTF-8 sequences need.
            utf8Array[k] = (byte)byteArray[k];
        }
        return System.Text.UTF8Encoding.UTF8.GetString(utf8Array);
    }

    /// <summary>
    /// 其中包含以GBK编码的字符串到QString字符串的转化方法（包含所有中文字符）
    /// </summary>
    /// <param name="byteArray"></param>
    /// <returns></returns>
    public static string ConventFromGBK(sbyte[] byteArray)
    {
        if (byteArray == null)
        {
            return string.Empty;
        }

        int i = 0;
        for (int j = byteArray.Length; i < j; i++)
        {
            if (byteArray[i] == 0)
            {
                break;
            }
        }
        byte[] utf8Array = new byte[i];
        for (int k = 0; k < i; k++)
        {
            utf8Array[k] = (byte)byteArray[k];
        }
        // Encoding.GetEncoding throws if the runtime offers no encoding named GBK.
        return System.Text.Encoding.GetEncoding("GBK").GetString(utf8Array);
    }

    /// <summary>
    /// 其中包含以GBK编码的字符串到QString字符串的转化方法（包含所有中文字符）
    /// </summary>
    /// <param name="byteArray"></param>
    /// <returns></returns>
    public static string ConventFromGBK(byte[] byteArray)
    {
        if (byteArray == null)
        {
            return string.Empty;
        }
        else
        {
            int i = 0;
            for (int j = byteArray.Length; i < j; i++) {
                if (byteArray[i] == 0) {
                    break;
                }
            }
            byte[] utf8Array = new byte[i];
            for (int k = 0; k < i; k++) {
                utf8Array[k] = byteArray[k];
            }
            return System.Text.Encoding.GetEncoding("GBK").GetString(utf8Array);
        }
    }

    /// <summary>
    /// GB2312编码转Utf-8编码
    /// </summary>
    /// <param name="gb2312String"></param>
    /// <returns></returns>
    public static String GB2312ToUtf8(String gb2312String)
    {
        Encoding gb2312 = Encoding.Default;
        Encoding utf8 = Encoding.UTF8;

        return EncodingConvert(gb2312String, gb2312, utf8); 
    }

    /// <summary>
    /// Utf-8编码转GB2312编码
    /// </summary>
    /// <param name="utf8String"></param>
    /// <returns></returns>
    public static String Utf8ToGB2312(String utf8String)
    {
        Encoding utf8 = Encoding.UTF8;
        Encoding gb2312 = Encoding.Default;

        return EncodingConvert(utf8String, utf8, gb2312);
    }

    /// <summary>
    /// 在编码中转化
    /// </summary>
    /// <param name="fromString"></param>
    /// <param name="fromEncoding"></param>
    /// <param name="toEncoding"></param>
    /// <returns></returns>
    public static String EncodingConvert(String fromString, Encoding fromEncoding, Encoding toEncoding)
    {
        // The text is turned into fromEncoding bytes, converted to toEncoding bytes and decoded
        // again; characters an encoding cannot represent are replaced by its fallback character
        // rather than kept.
        byte[] fromBytes = fromEncoding.GetBytes(fromString);
        byte[] toBytes = Encoding.Convert(fromEncoding, toEncoding, fromBytes);     
        String toString = toEncoding.GetString(toBytes);
        return toString;
    }

    public static void ExampleLoadFromGBK()
    {
    }
    public static void ExampleLoadFromUTF8() {

        //byte数组转UTF8
        byte[] array = new byte[10];
        // Ten bytes with everything past index 5 zero: Convent decodes all ten and TrimEnd removes
        // the four trailing null characters.
        array[0] = 0xe4;
        array[1] = 0xbf;
        array[2] = 0x8a;
        array[3] = 0xe6;
        array[4] = 0x9d;
        array[5] = 0xb0;
        array[6] = 0;

        string str = Convent(array);
    }


}
