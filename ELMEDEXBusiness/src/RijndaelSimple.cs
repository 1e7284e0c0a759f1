using System;
using System.Security.Cryptography;
using System.Text;

namespace ELMEDEX_Business
{
    /// <summary>
    /// Encrypts and decrypts the lines of the program's user files (info.txt, lic.txt): AES with
    /// this class's own key and IV, each line as Base64 text.
    /// </summary>
    public static class RijndaelSimple
    {
        static readonly byte[] Key = Convert.FromBase64String("OAjon/fn+nCmsstUr7/MQkkoNv1b6Iem9UKVbfcfezo=");
        static readonly byte[] IV = Convert.FromBase64String("3qLVSyWZm48mfgtqLAzSLw==");

        public static string Encrypt(string text)
        {
            using (var aes = Aes.Create())
            using (var encryptor = aes.CreateEncryptor(Key, IV))
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public static string Decrypt(string text)
        {
            using (var aes = Aes.Create())
            using (var decryptor = aes.CreateDecryptor(Key, IV))
            {
                byte[] cipher = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }
    }
}
