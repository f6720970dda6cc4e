/*
 * Returns the MD5 digest of a string's UTF-8 bytes as lowercase hex.
 */
using System;
using System.Security.Cryptography; // Required to use MD5
using System.Text;                  // Required to use UTF8

public class LorviRo
{		
	protected static MD5 md5;
	
	public static string GetHash(string str)
	{
        UTF8Encoding u = new UTF8Encoding();
		byte[] bytes = u.GetBytes(str);
        MD5CryptoServiceProvider md = new MD5CryptoServiceProvider();
        byte[] output = md.ComputeHash(bytes);

        string temp = string.Empty; //byte array to string
        for (int i = 0; i < output.Length; i++)
        {
            // Each byte becomes two hex digits, e.g. 0x0A gives "0a", so 16 bytes make 32
            // characters.
            temp += Convert.ToString(output[i], 16).PadLeft(2, '0');
        }
        return temp.PadLeft(32, '0');
	}
}
