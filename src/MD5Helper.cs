/*
 * Computes MD5 digests as lowercase hexadecimal strings, either of a string's UTF-8 bytes or of a
 * file read from a path.
 */
using System.Security.Cryptography;
using System.Text;
using System;
using System.IO;

public class MD5Helper
{
	public static string md5ByStr(string source)
	{
		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		byte[] buffer = Encoding.UTF8.GetBytes(source);
		byte[] newBuffer = md5.ComputeHash(buffer, 0, buffer.Length);
		md5.Clear();
		string str = "";
		for (int i = 0; i < newBuffer.Length; i++)
		{
			// Convert.ToString drops the leading zero of small bytes, so 0x0a becomes "a" and the
			// pad restores "0a".
			str += Convert.ToString(newBuffer[i], 16).PadLeft(2, '0');
		}
		// The 16 digest bytes already give 32 characters, so this pad leaves the string unchanged.
		str = str.PadLeft(32, '0');
		return str;
	}

	public static string md5ByFile(string path)
	{
		try
		{
			FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read);
			MD5 md5 = new MD5CryptoServiceProvider();
			byte[] retVal = md5.ComputeHash(file);
			file.Close();
			md5.Clear();

			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < retVal.Length; i++)
			{
				sb.Append(retVal[i].ToString("x2"));
			}
			string str = sb.ToString();
			sb.Clear();
			return str;
		}
		catch (Exception ex)
		{
			// Any failure, such as a missing file, surfaces as a plain Exception that carries only
			// the original message.
			throw new Exception("md5file() fail, error:" + ex.Message);
		}
	}
}
