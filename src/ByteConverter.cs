using System;
using System.Text;

/// <summary>
/// Text in the message structs' fixed byte arrays: UTF-8, ending at the first zero byte.
/// </summary>
public class ByteConverter
{
    public static string Bytes2String(byte[] bytes)
    {
        if (bytes == null)
        {
            return string.Empty;
        }
        int length = Array.IndexOf<byte>(bytes, 0);
        if (length < 0)
        {
            length = bytes.Length;
        }
        return Encoding.UTF8.GetString(bytes, 0, length);
    }

    public static byte[] String2Bytes(string str)
    {
        if (str == null)
        {
            return new byte[0];
        }
        return Encoding.UTF8.GetBytes(str);
    }
}
