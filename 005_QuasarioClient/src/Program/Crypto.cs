using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// Encrypts the passwords the program keeps (the project's system password, the dealer's
	/// password): DES with the program's key, as Base64 text.
	/// </summary>
	public static class Crypto
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private static readonly string m_encryptionKey = "<DESKEY>";
		private static readonly string m_initializationVector = "<DES_IV>";

		/// <summary>
		/// The text encrypted; null for null or empty text, or when it could not be (logged).
		/// </summary>
		public static string Encrypt(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return null;
			}
			try
			{
				byte[] input = Encoding.UTF8.GetBytes(text);
				return Convert.ToBase64String(Transform(input, true));
			}
			catch (Exception ex)
			{
				log.Error("Unable to encrypt", ex);
				return null;
			}
		}

		/// <summary>
		/// The text decrypted; null for null or empty text, or when it is not an encrypted text (logged).
		/// </summary>
		public static string Decrypt(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return null;
			}
			try
			{
				byte[] input = Convert.FromBase64String(text);
				return Encoding.UTF8.GetString(Transform(input, false));
			}
			catch (Exception ex)
			{
				log.Error("Unable to decrypt", ex);
				return null;
			}
		}

		private static byte[] Transform(byte[] input, bool encrypt)
		{
			byte[] key = Encoding.UTF8.GetBytes(m_encryptionKey);
			byte[] iv = Encoding.UTF8.GetBytes(m_initializationVector);
			using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
			using (MemoryStream output = new MemoryStream())
			{
				using (CryptoStream stream = new CryptoStream(output, encrypt ? des.CreateEncryptor(key, iv) : des.CreateDecryptor(key, iv), CryptoStreamMode.Write))
				{
					stream.Write(input, 0, input.Length);
					stream.FlushFinalBlock();
				}
				return output.ToArray();
			}
		}
	}
}
