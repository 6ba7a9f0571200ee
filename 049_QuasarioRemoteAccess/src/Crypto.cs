using System;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;

namespace Quasario.RemoteAccess
{
    class Crypto
    {

        private static readonly string m_encryptionKey = "<DESKEY>";
        private static readonly string m_initializationVector = "<DES_IV>";

        internal static string Encrypt(string text)
        {
            if (string.IsNullOrEmpty(text)) { return null; }

            string returnString = null;

            try
            {
                byte[] inputByteArray = System.Text.Encoding.UTF8.GetBytes(text);

                //Set up encryption objects.
                byte[] key = System.Text.Encoding.UTF8.GetBytes(m_encryptionKey);
                byte[] IV = System.Text.Encoding.UTF8.GetBytes(m_initializationVector);
                DESCryptoServiceProvider DES = new DESCryptoServiceProvider();

                using (MemoryStream ms = new MemoryStream())
                {

                    //Write the output into a MemoryStream.
                    using (CryptoStream cs = new CryptoStream(
                        ms, DES.CreateEncryptor(key, IV),
                        CryptoStreamMode.Write))
                    {
                        cs.Write(inputByteArray, 0, inputByteArray.Length);
                        cs.FlushFinalBlock();
                        returnString = Convert.ToBase64String(ms.ToArray());
                    }

                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

            return returnString;
        }

        internal static string Decrypt(string text)
        {
            if (string.IsNullOrEmpty(text)) { return null; }

            string returnString = null;

            try
            {
                byte[] inputByteArray = Convert.FromBase64String(text);

                //Set up the encryption objects
                byte[] key = System.Text.Encoding.UTF8.GetBytes(m_encryptionKey);
                byte[] IV = System.Text.Encoding.UTF8.GetBytes(m_initializationVector);
                DESCryptoServiceProvider DES = new DESCryptoServiceProvider();

                using (MemoryStream ms = new MemoryStream())
                {

                    //Write the output into memory stream
                    using (CryptoStream cs = new CryptoStream(
                            ms, DES.CreateDecryptor(key, IV),
                            CryptoStreamMode.Write))
                    {
                        cs.Write(inputByteArray, 0, inputByteArray.Length);
                        cs.FlushFinalBlock();
                        returnString = System.Text.Encoding.UTF8.GetString(ms.ToArray());
                    }

                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

            return returnString;
        }
    }
}
