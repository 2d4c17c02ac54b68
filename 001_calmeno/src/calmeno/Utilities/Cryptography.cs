using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace calmeno.Utilities
{
	/// <summary>
	/// Encrypting and decrypting strings...
	/// </summary>
	public static class Cryptography
	{
		/// <summary>
		/// Encrypt a string value.
		/// </summary>
		/// <param name="textToEncrypt">The string value to be encrypted.</param>
		/// <param name="publickey">An encryption key.</param>
		/// <returns>An encrypted string.</returns>
		public static string Encrypt(string textToEncrypt, string publickey)
		{
			// Output is PKCS7-padded to whole 8-byte DES blocks, then Base64. For example, 5 bytes
			// become 8 bytes and 12 characters; 8 bytes become 16 bytes and 24 characters.
			string ret = "";
			string sAlgIV = "Example Software Company";

			Byte[] bAlgIV = new Byte[0];
			bAlgIV   = System.Text.Encoding.UTF8.GetBytes(sAlgIV);

			Byte[] bKey = new Byte[0];
			// DES needs a 64-bit key, so publickey must encode to exactly 8 UTF-8 bytes.
			bKey = System.Text.Encoding.UTF8.GetBytes(publickey);
			//Convert to a byte array the string to encrypt
			byte[] byToEncrypt = System.Text.Encoding.UTF8.GetBytes(textToEncrypt);

			//setup to use the DESCryptoServiceProvider for Encryption
			using (DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider())
			{
				using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
				{
					using (System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, des.CreateEncryptor(bKey, bAlgIV), System.Security.Cryptography.CryptoStreamMode.Write))
					{
						cs.Write(byToEncrypt, 0, byToEncrypt.Length);
						// The final padded block is only written here, so ms.ToArray must come
						// after this call.
						cs.FlushFinalBlock();
						ret = Convert.ToBase64String(ms.ToArray());
					}
				}
			}

			return ret;
		}
		/// <summary>
		/// Decrypt an encrypted string.
		/// </summary>
		/// <param name="textToDecrypt">The encrypted string.</param>
		/// <param name="publickey">Same encryption key as used for encryption.</param>
		/// <returns>The decrypted string.</returns>
		public static string Decrypt(string textToDecrypt, string publickey)
		{
			string ret = "";
			// Must match the IV used in Encrypt, or decryption fails.
			string sAlgIV = "Example Software Company";

			Byte[] bAlgIV = new Byte[0];
			bAlgIV   = System.Text.Encoding.UTF8.GetBytes(sAlgIV);

			Byte[] bKey = new Byte[0];
			bKey = System.Text.Encoding.UTF8.GetBytes(publickey);

			System.IO.MemoryStream msDecrypt = null;
			byte[] inputByteArray = new byte[textToDecrypt.Replace(" ", "+").Length];

			// Puts back '+' characters that became spaces, as happens to Base64 sent through URL
			// form encoding.
			inputByteArray = Convert.FromBase64String(textToDecrypt.Replace(" ", "+"));
			using (DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider())
			{
				msDecrypt = new System.IO.MemoryStream();
				System.Security.Cryptography.CryptoStream encStream = new System.Security.Cryptography.CryptoStream(msDecrypt, des.CreateDecryptor(bKey, bAlgIV), System.Security.Cryptography.CryptoStreamMode.Write);

				encStream.Write(inputByteArray, 0, inputByteArray.Length);
				// Throws CryptographicException when the key or the data does not match, because
				// the padding check fails.
				encStream.FlushFinalBlock();

				ret = System.Text.Encoding.UTF8.GetString(msDecrypt.ToArray());
			}

			return ret;
		}
	}
}
