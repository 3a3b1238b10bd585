using System;
using System.Linq;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace CyvaRia
{
    /// <summary>
    /// AES encryption with key and IV derived from strings, plus MD5 helpers returning Base64.
    /// </summary>
    public class Cryptography
    {
        /// <summary>
        /// Size in bytes used when computing the file MD5 Hash
        /// </summary>
        private const int BufferSize = 512000;
        private readonly byte[] key;
        private readonly byte[] iv;

        /// <summary>
        /// Global switch affecting every Base64 output of this class. Decrypt restores the padding,
        /// so both forms decode.
        /// </summary>
        public static bool TrimTrailingEq = false;
        private static string ToBStr (byte[] b)
        {
            // Example: "AAE=" becomes "AAE". An empty array gives "", because the match fails and
            // the group is empty.
            return TrimTrailingEq ? Regex.Match(Convert.ToBase64String(b), @"^([^=]+)=*$").Groups[1].ToString() : Convert.ToBase64String(b);
        }

        public Cryptography(string password, string ivstring)
        {
            // The static overloads skip this check. An empty string there throws
            // DivideByZeroException in Str2Vec.
            if (password == null || ivstring == null || password.Length == 0 || ivstring.Length == 0)
                throw new ArgumentException("Password and IV must be defined");
            key = Pass2Key(password);
            iv = Desc2Iv(ivstring);
        }

        private static byte[] Str2Vec(string pass, int size)
        {
            // The string bytes repeat cyclically to fill size. When size is a multiple of the
            // length, a comma is added so the repetition is not exact. Example: "abcd" for 16
            // bytes gives "abcd,abcd,abcd,a".
            byte[] passBytes = new UTF8Encoding().GetBytes(pass + (((size % pass.Length) == 0) ? "," : ""));
            var result = new byte[size];
            for (var i = 0; i < result.Length; i++)
                result[i] = passBytes[i % passBytes.Length];
            return result;
        }

        private static byte[] Pass2Key(string pass)
        {
            // The default AES key size is 256 bits, giving 32 bytes; the block size of 128 bits
            // gives a 16-byte IV.
            return Str2Vec(pass, new AesCryptoServiceProvider().KeySize / 8);
        }

        private static byte[] Desc2Iv(string ivString)
        {
            return Str2Vec(ivString, new AesCryptoServiceProvider().BlockSize / 8);
        }

        /// <summary>
        /// Returns the MD5 Hash of a string either encrypted or not
        /// </summary>
        public static string CalculateMD5Hash(string input)
        {
            // step 1, calculate MD5 hash from input
            using (MD5 md5 = MD5.Create())
            {
                var inputBytes = Encoding.UTF8.GetBytes(input);
                var hash = md5.ComputeHash(inputBytes);

                // 16 hash bytes give 24 Base64 characters, or 22 with TrimTrailingEq.
                return ToBStr(hash);
            }
        }

        /// <summary>
        /// Compute MD5 Hash of an entire file
        /// </summary>
        /// <param name="fileName">File path to recive MD5 calculation</param>
        /// <returns>Hash computed</returns>
        public static string GetMD5HashFromFile(string fileName)
        {
            using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (var md5 = new MD5CryptoServiceProvider())
                {
                    return ToBStr(md5.ComputeHash(fileStream));
                }
            }
        }

        /// <summary>
        /// Compute MD5 Hash of an entire file
        /// </summary>
        /// <param name="stream">Stream to recive MD5 calculation</param>
        /// <returns>Hash computed</returns>
        public static string CalculateMD5Hash(Stream stream)
        {
            // Rewinds so the whole stream is hashed; a stream that cannot seek throws here.
            stream.Seek(0, SeekOrigin.Begin);
            using (var md5 = new MD5CryptoServiceProvider())
            {
                return ToBStr(md5.ComputeHash(stream));
            }
        }
        /// <returns>Encrypted string in UTF8 encoding and Base64 representation</returns>
        public string Encrypt(string input)
        {
            return Encrypt(input, key, iv);
        }

        /// <param name="input">String to encrypt</param>
        /// <param name="pass">Encryption password</param>
        /// <param name="strIv">IV in case we are using CBC (64 bit length string)</param>
        /// <returns>Encrypted string in UTF8 encoding and Base64 representation</returns>
        public static string Encrypt(string input, string pass, string strIv)
        {
            return Encrypt(input, Pass2Key(pass), Desc2Iv(strIv));
        }

        /// <returns>Encrypted string in UTF8 encoding and Base64 representation</returns>
        public static string Encrypt(string input, byte[] localKey, byte[] localIv)
        {
            // Null or empty input gives "" instead of ciphertext, and Decrypt maps "" back to "".
            if (input == null || input.Length == 0)
                return "";

            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, new AesCryptoServiceProvider().CreateEncryptor(localKey, localIv),
                    CryptoStreamMode.Write))
                {
                    var inBytes = Encoding.UTF8.GetBytes(input);
                    cs.Write(inBytes, 0, inBytes.Length);
                    // The padded last block is written only on FlushFinalBlock, so it must happen
                    // before ms.ToArray.
                    cs.FlushFinalBlock();

                    return ToBStr(ms.ToArray());
                }
            }
        }

        /// <param name="input">String to decrypt. The string must be in UTF8 encoding and Base64 representation</param>
        /// <returns>Encrypted string</returns>
        public string Decrypt(string input)
        {
            return Decrypt(input, key, iv);
        }
        /// <param name="input">String to decrypt</param>
        /// <param name="pass">Decryption password</param>
        /// <param name="strIv">IV in case we are using CBC (64 bit length string)</param>
        /// <returns>Encrypted string in UTF8 encoding and Base64 representation</returns>
        public static string Decrypt(string input, string pass, string strIv)
        {
            return Decrypt(input, Pass2Key(pass), Desc2Iv(strIv));
        }

        /// <returns>Encrypted string</returns>
        private static string Decrypt(string input, byte[] localKey, byte[] localIv)
        {
            if (string.IsNullOrEmpty(input))
                return "";

            byte[] outBytes;
            // Text written with TrimTrailingEq lacks the "=" padding that decoding needs
            using (var ms = new MemoryStream(Convert.FromBase64String(input.PadRight(input.Length + (4 - input.Length % 4) % 4, '='))))
            {
                using (var cs = new CryptoStream(ms, new AesCryptoServiceProvider().CreateDecryptor(localKey, localIv),
                    CryptoStreamMode.Read))
                {
                    // The ciphertext length is at least the plaintext length, since padding only
                    // adds bytes; the unused tail stays zero.
                    outBytes = new byte[ms.Length];
                    // A read may return less than asked, so it is repeated until the end
                    int read = 0, got;
                    while ((got = cs.Read(outBytes, read, outBytes.Length - read)) > 0)
                        read += got;
                }
            }
            string ans = Encoding.UTF8.GetString(outBytes);
            // Cutting at the first NUL drops that zero tail, and also cuts a plaintext that itself
            // contains '\0'.
            int eos = ans.IndexOf('\0');
            return eos < 0 ? ans : ans.Substring(0, eos);
        }

        public int EncryptFile(string path)
        {
            return EncryptFile(path, key, iv);
        }

        public static int EncryptFile(string path, string pass, string strIv)
        {
            return EncryptFile(path, Pass2Key(pass), Desc2Iv(strIv));
        }

        public static int EncryptFile(string path, byte[] localKey, byte[] localIv)
        {
            if (File.Exists(path) == false)
            {
                throw new FileNotFoundException("File not found", path);
            }
            // The original is moved aside so the output can take its path. If the "_toenc" file
            // already exists, the move throws. Any later failure leaves the plaintext under that
            // name.
            string tmpFile = path + "_toenc";
            File.Move(path, tmpFile);

            int bytes;
            using (var inStream = new FileStream(tmpFile, FileMode.Open, FileAccess.Read))
            {
                using (var outStream = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    using (CryptoStream cs = new CryptoStream(outStream, new AesCryptoServiceProvider().CreateEncryptor(localKey, localIv),
                        CryptoStreamMode.Write))
                    {
                        byte[] inBuff = new byte[BufferSize];

                        bytes = inStream.Read(inBuff, 0, BufferSize);
                        while (bytes > 0)
                        {
                            cs.Write(inBuff, 0, bytes);
                            bytes = inStream.Read(inBuff, 0, BufferSize);
                        }
                    }
                }
            }
            File.Delete(tmpFile);
            // The loop exits only on a read returning 0, so every successful call returns 0.
            return bytes;
        }

        public int DecryptFile(string path)
        {
            return DecryptFile(path, key, iv);
        }

        public static int DecryptFile(string path, string pass, string strIv)
        {
            return DecryptFile(path, Pass2Key(pass), Desc2Iv(strIv));
        }

        private static int DecryptFile(string path, byte[] localKey, byte[] localIv)
        {
            if (File.Exists(path) == false)
            {
                throw new FileNotFoundException("File not found", path);
            }
            string tmpFile = path + "_todec";
            File.Move(path, tmpFile);

            int bytes;
            try
            {
                using (FileStream inStream = new FileStream(tmpFile, FileMode.Open, FileAccess.Read))
                using (CryptoStream cs = new CryptoStream(inStream, new AesCryptoServiceProvider().CreateDecryptor(localKey, localIv),
                    CryptoStreamMode.Read))
                using (FileStream outStream = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    byte[] inBuff = new byte[BufferSize];
                    bytes = cs.Read(inBuff, 0, BufferSize);
                    while (bytes > 0)
                    {
                        outStream.Write(inBuff, 0, bytes);
                        bytes = cs.Read(inBuff, 0, BufferSize);
                    }
                    outStream.Flush();
                }
            }
            catch
            {
                // A wrong key or a damaged file puts the encrypted file back in place
                File.Delete(path);
                File.Move(tmpFile, path);
                throw;
            }
            File.Delete(tmpFile);
            // As in EncryptFile, this is always 0 here.
            return bytes;
        }

        /// <summary>
        /// A random 32-byte key, to use with the byte-array overloads.
        /// </summary>
        public static byte[] GenerateKey()
        {
            var csp = new AesCryptoServiceProvider();
            csp.GenerateKey();
            return csp.Key;
        }

        /// <summary>
        /// A random 16-byte IV, matching the AES block size.
        /// </summary>
        public static byte[] GenerateIV()
        {
            var csp = new AesCryptoServiceProvider();
            csp.GenerateIV();
            return csp.IV;
        }
    }
}
