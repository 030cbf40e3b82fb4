using System;
using System.Security.Cryptography;
using System.Text;

namespace TorvoRia.Common.CompactFramework
{
	/// <summary>
	/// Encrypts and decrypts text with AES, keyed by the SHA-256 of the key string; cipher text is
	/// Base64. A direction that is switched off hands its text back unchanged.
	/// </summary>
	public class EncryptionUtilities
	{
		private bool encryptEnabled ;
		private bool decryptEnabled ;
		private byte[] key ;
		private byte[] iv ;

		//constructor
		public EncryptionUtilities(bool encryptEnabled, bool decryptEnabled, string encryptionKey)
		{
			this.encryptEnabled = encryptEnabled ;
			this.decryptEnabled = decryptEnabled ;
			byte[] keyBytes = Encoding.UTF8.GetBytes(encryptionKey) ;
			this.key = SHA256.Create().ComputeHash(keyBytes) ;
			this.iv = MD5.Create().ComputeHash(keyBytes) ;
		}

		//class methods
		public string EncryptString(string plainText)
		{
			string outText = plainText ;
			if (encryptEnabled)
			{
				outText = Convert.ToBase64String(Transform(Encoding.UTF8.GetBytes(plainText), true)) ;
			}
			return outText ;
		}

		/// <summary>
		/// Text that was not encrypted with this key throws, mostly as a CryptographicException.
		/// </summary>
		public string DecryptString(string cipherText)
		{
			string outText = cipherText ;
			if (decryptEnabled)
			{
				outText = Encoding.UTF8.GetString(Transform(Convert.FromBase64String(cipherText), false)) ;
			}
			return outText ;
		}

		private byte[] Transform(byte[] data, bool encrypt)
		{
			using (Aes aes = Aes.Create())
			{
				ICryptoTransform transform = encrypt ? aes.CreateEncryptor(key, iv) : aes.CreateDecryptor(key, iv) ;
				return transform.TransformFinalBlock(data, 0, data.Length) ;
			}
		}
	}
}
