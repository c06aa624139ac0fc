/*
 * Encrypts and decrypts strings with Rijndael (AES) in its default mode and padding, converting
 * between UTF-8 text and Base64 ciphertext. Both methods build the key from the UTF-8 bytes of Key
 * and replace the IV argument with one fixed string before use, so text round-trips only when both
 * sides pass the same Key. Each method pushes the data through a CryptoStream that writes into a
 * MemoryStream, and reports any failure inside its try block as the string "false".
 */
using System;
using System.Security;
using System.Security.Cryptography; 
using System.Text;
using System.IO;

internal class AlrolixAES
{
     /// <summary>    
    /// AES 加密(高级加密标准，是下一代的加密算法标准，速度快，安全级别高，目前 AES 标准的一个实现是 Rijndael 算法)    
    /// </summary>    
    /// <param name="plainStr">明文字符串</param>    
    /// <param name="Key">密钥</param>  
    /// <param name="IV">密钥偏移量(传入值不使用，使用固定值)</param>  
    /// <returns>返回Base64编码的密文字符串，失败返回"false"</returns>    
    public static string AESEncrypt(string plainStr,string IV,string Key)
       { 
           // The IV must come to 16 bytes in UTF-8, the Rijndael default block size, and the key
           // to 16, 24 or 32 bytes. Other lengths make CreateEncryptor throw inside the try, which
           // returns "false".
           IV="IV_PLACEHOLDER16";
            // A null Key or plainStr throws here, before the try, so the exception reaches the
            // caller instead of becoming "false".
            byte[] _Key = Encoding.UTF8.GetBytes(Key);
            byte[] _IV = Encoding.UTF8.GetBytes(IV);
            byte[] inputByteArray = Encoding.UTF8.GetBytes(plainStr);
       string str;

       str = null;
            Rijndael RMCrypto = Rijndael.Create();

            try
            {
                //把数据写到内存里
                using (MemoryStream ms = new MemoryStream())
                {
                    //实例化CryptoStream 准备写入数据
                    using (CryptoStream cst = new CryptoStream(ms, RMCrypto.CreateEncryptor(_Key, _IV), CryptoStreamMode.Write))
                    {
                        cst.Write(
                            inputByteArray
                            , 0
                            , inputByteArray.Length
                            );
                        // FlushFinalBlock pads and encrypts the last partial block; without it, ms
                        // would lack the final block. With PKCS7 padding, a 5-byte input such as
                        // "hello" becomes 16 bytes (24 Base64 characters), and a 16-byte input
                        // becomes 32 bytes because a full padding block is added.
                        cst.FlushFinalBlock();
                        str = Convert.ToBase64String(ms.ToArray());
                    }
                }
            }
            catch
            {
                return "false";
            }
            //释放Rijndael
            RMCrypto.Clear();
            //返回加密后的密文字符串
            return str;
        }

    /// <summary>    
    /// AES 解密   
    /// </summary>    
    /// <param name="encryptStr">要解密的Base64字符串</param>      
    /// <param name="Key">密钥</param>    
    /// <param name="IV">密钥偏移量(传入值不使用，使用固定值)</param>  
    /// <returns>返回解密后的字符串，失败返回"false"</returns> 
    public static string AESDecrypt(string encryptStr,string IV,string Key)
       {

           IV = "IV_PLACEHOLDER16";
           byte[] _Key = Encoding.UTF8.GetBytes(Key);
           byte[] _IV = Encoding.UTF8.GetBytes(IV);
           string str;

           str = null;
            Rijndael RMCrypto = Rijndael.Create();

        try
            {
                // Invalid Base64 throws here inside the try, so it is reported as "false" in the
                // same way as a wrong key.
                byte[] encryptBytes = Convert.FromBase64String(encryptStr);
                //把数据写到内存里
                using (MemoryStream ms = new MemoryStream())
                {
                    //实例化CryptoStream 准备写入数据
                    using (CryptoStream cst = new CryptoStream(ms, RMCrypto.CreateDecryptor(_Key, _IV), CryptoStreamMode.Write))
                    {
                        cst.Write(encryptBytes, 0, encryptBytes.Length);
                        // A wrong key or damaged ciphertext usually fails the padding check here
                        // and is caught. The decrypted bytes are read as UTF-8, which matches how
                        // AESEncrypt encoded them.
                        cst.FlushFinalBlock();
                        str = Encoding.UTF8.GetString(ms.ToArray()); 
                    }
                }
            }
            catch
            {
                return "false";
            }
            //释放Rijndael
            RMCrypto.Clear();
            //返回解密后的字符串
            return str;
        }
}
