/*
 * Computes MD5 digests of text and of the leading bytes of files, as lowercase hex strings or raw
 * bytes, and hashes a stream with SHA-1 or MD5 chosen by name. All methods are independent static
 * helpers with no shared state.
 */
using UnityEngine;

using System.Text;
 using System.Security.Cryptography;
 using System.IO;
 using System;
 using System.Reflection;

public class CalculateMD5
{
	public CalculateMD5 ()
	{
	}

	/// <summary>
	/// Hashes the UTF-8 bytes of the string and returns the 16-byte digest as 32 hex characters.
	/// </summary>
	public static string GetMD5(string str)
	{
		string md5 = string.Empty;  
		byte[] target = System.Text.Encoding.GetEncoding("utf-8").GetBytes(str);
		System.Security.Cryptography.MD5 main = new System.Security.Cryptography.MD5CryptoServiceProvider();
		byte[] value_bytes = main.ComputeHash(target);  
		for (int i = 0; i < value_bytes.Length; i++)  
		{  
			// "x2" pads each byte to two lowercase digits, so 0x0A gives "0a", keeping the output
			// fixed-width.
			md5 += value_bytes[i].ToString("x2"); 		 	 
		}  	
		return md5;
	}
	
    public static string GetMD5ByPath(string path, int count)
    {
        FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		
		byte[] vl = new byte[count];
        // Only the bytes this single read returns are hashed, so a 10-byte file with count 100
        // hashes just those 10 bytes.
        int read = file.Read(vl, 0, count);
        byte[] target = md5.ComputeHash(vl, 0, read);
        string str = string.Empty;
        for (int i = 0; i < target.Length; i++)
        {
            str += target[i].ToString("x2");
        }
        file.Close();
        return str;
    }
	
    /// <summary>
    /// Same prefix hashing as GetMD5ByPath but returns the raw digest bytes.
    /// </summary>
    public static byte[] GetMD5BytesByPath(string path, int count)
    {
        FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] vl = new byte[count];
        int read = file.Read(vl, 0, count);
        byte[] target_bytes = md5.ComputeHash(vl, 0, read);
        file.Close();
        return target_bytes;
    }

    public static byte[] HashData(Stream stream, string algName)  
    {  
        if (algName == null)  
        {  
            throw new ArgumentNullException("algName 不能为 null");
        }  
          
        HashAlgorithm hashAlgorithm;  
          
        // Names match case-insensitively, so "MD5" and "md5" both select MD5.
        if (string.Compare(algName, "sha1", true) == 0)  
        {  
            hashAlgorithm = SHA1.Create();  
        }  
        else if (string.Compare(algName, "md5", true) == 0)  
        {  
            hashAlgorithm = MD5.Create();  
        }  
        else  
        {  
            throw new Exception("algName 只能使用 sha1 或 md5");  
        }  
          
        // Hashes from the stream's current position to its end.
        return hashAlgorithm.ComputeHash(stream);  
    }  

    public static string ByteArrayToHexString(byte[] buf)
    {
        int offset = 0;
        System.Type t = null;
        System.Reflection.MethodInfo methodInfo = t.GetMethod("ByteArrayToHexString", BindingFlags.NonPublic | BindingFlags.Static);
        return (string)methodInfo.Invoke(null, new object[] { buf, offset });
    }
}
