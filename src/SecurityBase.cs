/*
 * Provides static helpers for hashing and DES encryption. The string DES pair turns text into
 * Base64 ciphertext and back, returning the input unchanged when it is null or empty or when the
 * cipher stream fails; the byte pair uses zero padding and lets exceptions through. All four DES
 * methods take the first eight characters of the key string as ASCII key bytes and share one fixed
 * IV. The hash helpers differ in hex casing and digit width, so their outputs are not
 * interchangeable.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace SOLRINIX.Bases
{
    /// <summary>
    /// 系统安全类。用于处理数据安全的基类信息。集成MD5、DAS、SHA1加解密等方法。
    /// </summary>
    public sealed class SecurityBase
    {
        /// <summary>
        /// 加密安全字符串
        /// </summary>
        public const string SECURITY_KEY = "CHANGEME";

        /// <summary>
        /// Each thread has its own copy, which every DES call sets right before use, so concurrent
        /// calls on different threads do not overwrite each other's key.
        /// </summary>
        [ThreadStatic]
        private static byte[] key;
        /// <summary>
        /// Shared by all four DES methods. Ciphertext from any of them decrypts only with this same
        /// IV, so changing it makes previously stored values unreadable.
        /// </summary>
        private static byte[] iv = System.Text.Encoding.ASCII.GetBytes("software");

        /// <summary>
        /// 系统安全类。用于处理数据安全的基类信息。集成MD5、DAS、SHA1加解密等方法。
        /// </summary>
        public SecurityBase()
        {
        }

        /// <summary>
        /// 加密字符串转为SHA1HASH
        /// </summary>
        /// <param name="inputString"></param>
        /// <returns></returns>
        public static string StringToSHA1Hash(string inputString)
        {
            // Hashes the UTF-8 bytes of the input with SHA-1; a null input throws.
            SHA1CryptoServiceProvider sha =
                      new SHA1CryptoServiceProvider();
            byte[] output = sha.ComputeHash(
                      System.Text.Encoding.UTF8.GetBytes(inputString));
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < output.Length; i++)
            {
                // Each byte becomes two lowercase hex digits, so the result is always 40
                // characters; for example, byte 10 gives "0a".
                sb.AppendFormat("{0:x2}", output[i]);
            }
            return sb.ToString();
        }

        #region DES
        /// <summary>
        /// DES 加密
        /// </summary>
        /// <seealso cref="SECURITY_KEY" />
        /// <param name="inputString">待加密字符串</param>
        /// <param name="keyString">密钥字符串</param>
        /// <returns>加密后的字符串,如果输入的字符串为NULL或长度为零则返回原始输入值</returns>
        public static string DESEncrypt(string inputString, string keyString)
        {
            MemoryStream ms = null;
            CryptoStream cs = null;
            StreamWriter sw = null;

            // Null or empty input skips encryption and is returned as is.
            if (inputString != null && inputString.Length > 0)
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                // Runs outside the try, so a key shorter than eight characters throws
                // ArgumentOutOfRangeException to the caller instead of returning the input.
                // Characters past the eighth are ignored, so "abcdefgh" and "abcdefghXYZ" give the
                // same key.
                key = System.Text.Encoding.ASCII.GetBytes(keyString.Substring(0, 8));

                try
                {
                    ms = new MemoryStream();
                    cs = new CryptoStream(ms, des.CreateEncryptor(key, iv), CryptoStreamMode.Write);
                    // StreamWriter encodes with UTF-8 by default, and the StreamReader in
                    // DESDecrypt reads the text back as UTF-8.
                    sw = new StreamWriter(cs);
                    sw.Write(inputString);
                    // Flush pushes the writer's buffered characters into the crypto stream, then
                    // FlushFinalBlock pads and encrypts the last partial block; without both steps
                    // ms would lack the tail of the ciphertext.
                    sw.Flush();
                    cs.FlushFinalBlock();

                    // GetBuffer returns the whole internal buffer, which can be longer than the
                    // data, so only ms.Length bytes are encoded. With the default PKCS7 padding, a
                    // 5-byte input gives 8 cipher bytes and 12 Base64 characters.
                    return Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);
                }
                catch
                {
                    // Any failure inside the try returns the plaintext unchanged.
                    return inputString;
                }
                finally
                {
                    // Closing the writer also closes the crypto stream and the memory stream
                    // beneath it.
                    if (sw != null) sw.Close();
                    if (ms != null) ms.Close();
                }
            }
            return inputString;
        }

        /// <summary>
        /// DES 解密
        /// </summary>
        /// <seealso cref="SECURITY_KEY" />		
        /// <param name="inputString">待解密字符串</param>
        /// <param name="keyString">密钥字符串</param>
        /// <returns>解密后的字符串,如果输入的字符串为NULL或长度为零则返回原始输入值</returns>
        public static string DESDecrypt(string inputString, string keyString)
        {
            MemoryStream ms = null;
            CryptoStream cs = null;
            StreamReader sr = null;

            if (inputString != null && inputString.Length > 0)
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                key = System.Text.Encoding.ASCII.GetBytes(keyString.Substring(0, 8));

                try
                {
                    // Invalid Base64 throws FormatException here. Like a wrong key or bad padding,
                    // it ends in the catch, which hands back the input unchanged, so a plain
                    // non-Base64 string passes through as is.
                    ms = new MemoryStream(Convert.FromBase64String(inputString));
                    cs = new CryptoStream(ms, des.CreateDecryptor(key, iv), System.Security.Cryptography.CryptoStreamMode.Read);
                    sr = new StreamReader(cs);
                    return sr.ReadToEnd();
                }
                catch
                {
                    return inputString;
                }
                finally
                {
                    if (sr != null) sr.Close();
                    if (ms != null) ms.Close();
                }
            }
            return inputString;
        }

        /// <summary>
        /// DES 加密
        /// </summary>
        /// <seealso cref="SECURITY_KEY" />
        /// <param name="inputByte">加密字节数组</param>
        /// <param name="keyString">密钥字符串</param>
        /// <returns>加密后的字符串</returns>
        public static byte[] DESEncrypt(byte[] inputByte, string keyString)
        {
            MemoryStream ms = null;
            CryptoStream cs = null;

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // CBC is already the DES default; zero padding replaces the default PKCS7, so this
            // pair pads ciphertext differently from the string pair.
            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.Zeros;
            key = Encoding.ASCII.GetBytes(keyString.Substring(0, 8));

            try
            {
                ms = new MemoryStream();
                cs = new CryptoStream(ms, des.CreateEncryptor(key, iv), System.Security.Cryptography.CryptoStreamMode.Write);

                // Pads a 5-byte input with three zero bytes and encrypts it to 8 bytes; an input
                // that is already a multiple of 8 gets no padding. A null inputByte throws, since
                // there is no catch.
                cs.Write(inputByte, 0, inputByte.Length);
                cs.FlushFinalBlock();
                cs.Close();

                // ToArray still works after cs.Close has closed the memory stream, and it copies
                // only the bytes written.
                byte[] b_Out = ms.ToArray();
                ms.Close();

                return b_Out;
            }
            finally
            {
                if (cs!=null) cs.Close();
                if (ms != null) ms.Close();
            }
        }

        /// <summary>
        /// DES 解密
        /// </summary>
        /// <seealso cref="SECURITY_KEY" />		
        /// <param name="inputByte">解密字节数组</param>
        /// <param name="keyString">密钥字符串</param>
        /// <returns>解密后的字符串</returns>
        public static byte[] DESDecrypt(byte[] inputByte, string keyString)
        {
            MemoryStream ms = null;
            CryptoStream cs = null;

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Mode = CipherMode.CBC;
            // Zero padding is not removed on decryption, so the 8-byte output for a 5-byte input
            // decrypts to 8 bytes ending in three zeros, and callers must track the real length
            // themselves.
            des.Padding = PaddingMode.Zeros;
            key = Encoding.ASCII.GetBytes(keyString.Substring(0, 8));

            try
            {
                ms = new MemoryStream();
                // Decryption also uses write mode: ciphertext is pushed through the decryptor and
                // the plaintext collects in ms.
                cs = new CryptoStream(ms, des.CreateDecryptor(key, iv), CryptoStreamMode.Write);

                cs.Write(inputByte, 0, inputByte.Length);
                cs.FlushFinalBlock();
                cs.Close();

                byte[] b_Out = ms.ToArray();
                ms.Close();

                return b_Out;
            }
            finally
            {
                if (cs!=null) cs.Close();
                if (ms != null) ms.Close();
            }
        }
        #endregion

        #region MD5
        /// <summary>
        /// MD5 函数
        /// </summary>
        /// <param name="inputString">原始字符输入</param>
        /// <returns>加密后的字符串</returns>
        public static string MD5Encrypt(string inputString)
        {
            string str = inputString;
            string str1 = "";

            MD5 md5 = MD5.Create();

            //str 为转化字符串
            byte[] hash_byte = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(str));
            // Hashes the UTF-16 little-endian bytes (Encoding.Unicode), so the result differs from
            // an MD5 of UTF-8 text. Each byte is written with "x" and no leading zero, so byte 10
            // gives "a" and 171 gives "ab". The result can therefore be shorter than 32 characters
            // and does not match the CretaeMD5 format.
            for (int i = 0; i < hash_byte.Length; i++)
            {
                str1 += hash_byte[i].ToString("x");
            }
            return str1;
        }

        /// <summary>
        /// 从文件得到一个MD5签名
        /// </summary>
        /// <param name="fileName">文件的路径</param>
        /// <returns>MD5签名字符串</returns>
        public static string CretaeMD5(string fileName)
        {
            string md5Hash = string.Empty;

            try
            {
                // FileShare.Read lets other readers open the file while it is hashed. A missing
                // file throws FileNotFoundException, which the catch below rethrows.
                using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    MD5CryptoServiceProvider md5CSP = new MD5CryptoServiceProvider();

                    byte[] md5 = md5CSP.ComputeHash(fileStream);

                    md5Hash = ByteArrayToHexString(md5);

                    fileStream.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return md5Hash;
        }

        /// <summary>
        /// 从流得到一个MD5签名
        /// </summary>
        /// <param name="stream">数据流</param>
        /// <returns>MD5签名字符串</returns>
        public static string CretaeMD5(Stream stream)
        {
            MD5CryptoServiceProvider md5CSP = new MD5CryptoServiceProvider();
            // Hashes from the stream's current position to its end and leaves the stream open.
            byte[] md5 = md5CSP.ComputeHash(stream);
            return ByteArrayToHexString(md5);
        }

        /// <summary>
        /// 从数据流得到一个MD5签名
        /// </summary>
        /// <param name="buffer">数据流</param>
        /// <param name="offset">开始位置</param>
        /// <param name="count">数量</param>
        /// <returns>MD5签名字符串</returns>
        public static string CretaeMD5(byte[] buffer, int offset, int count)
        {
            MD5CryptoServiceProvider md5CSP = new MD5CryptoServiceProvider();
            // Hashes only the count bytes that start at offset.
            byte[] md5 = md5CSP.ComputeHash(buffer, offset, count);
            return ByteArrayToHexString(md5);
        }   

        private static string ByteArrayToHexString(byte[] values)
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

            foreach (byte b in values)
            {
                // Writes two uppercase hex digits per byte, so an MD5 digest always yields 32
                // characters; for example, byte 10 gives "0A".
                stringBuilder.AppendFormat("{0:X2}", b);
            }

            return stringBuilder.ToString();
        }

        #endregion
    }
}
