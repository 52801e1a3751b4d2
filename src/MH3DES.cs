using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Triple DES (CBC, PKCS7) for the counters that must not sit as plain text in memory. DESEncode gives
/// Base64 text; DESDecode reads it back with the same key and IV.
/// </summary>
public class MH3DES
{
	public static string DESEncode(string data, string key, string iv)
	{
		using (TripleDES des = createDES(key, iv))
		{
			byte[] plain = Encoding.UTF8.GetBytes(data);
			return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
		}
	}

	public static string DESDecode(string data, string key, string iv)
	{
		using (TripleDES des = createDES(key, iv))
		{
			byte[] cipher = Convert.FromBase64String(data);
			return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
		}
	}

	private static TripleDES createDES(string key, string iv)
	{
		TripleDES des = TripleDES.Create();
		des.Key = Encoding.UTF8.GetBytes(key);
		des.IV = Encoding.UTF8.GetBytes(iv);
		des.Mode = CipherMode.CBC;
		des.Padding = PaddingMode.PKCS7;
		return des;
	}
}
