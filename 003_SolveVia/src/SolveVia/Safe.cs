/*
 * Provides machine and string helpers: a CPU identifier read from WMI, reversible string locking
 * through the AES helper with one fixed key, and a short hex digest derived from MD5.
 */
using Microsoft.Win32;
using System;
using System.Text;
using System.Management;
using System.Windows.Forms;
using System.Security.Cryptography;
namespace SolveVia
{
    public class Safe
    {
        /// <summary>
        /// 获取电脑CPU的序列号
        /// </summary>
        public static string GetCpuID()
        {
            try
            {
                ManagementClass mc = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moc = mc.GetInstances();
                string strID=null;
                foreach (ManagementObject mo in moc)
                {
                    // Only the first processor instance is read. If there are no instances, strID
                    // stays null, while an exception such as a missing ProcessorId value returns
                    // an empty string.
                    strID = mo.Properties["ProcessorId"].Value.ToString();                    
                    break;
                }
                return strID;
            }
            catch
            {
                return "";
            }  
        }

        /// <summary>
        /// 外部锁定字符串
        /// </summary>
        /// <param name="str">要加密的字符串</param>
        public static string LockStr(string str)
        {
            // AESEncrypt and AESDecrypt replace the IV argument, so the differing "888" and "8888"
            // here do not affect the result. Only the shared key matters for round-tripping.
            return AlrolixAES.AESEncrypt(str, "888", "KEY_PLACEHOLDER1");
        }
        /// <summary>
        /// 外部解锁字符串
        /// </summary>
        /// <param name="str">要解密的字符串</param>
        public static string UnLockstr(string str)
        {
            return AlrolixAES.AESDecrypt(str, "8888", "KEY_PLACEHOLDER1");
        }


        public static string MD5(string sinText)
        {
            MD5CryptoServiceProvider md5provider = new MD5CryptoServiceProvider();
            // Bytes 4 through 11 of the 16-byte hash are formatted as eight dash-separated hex
            // pairs, 23 characters in all. Removing the dashes leaves 16 uppercase hex characters.
            // Input is encoded with the system default encoding, so non-ASCII text may hash
            // differently on machines where that encoding differs.
            string pwd=BitConverter.ToString(md5provider.ComputeHash(Encoding.Default.GetBytes(sinText)), 4, 8);
            pwd = pwd.Replace("-", "");
            return pwd;
        }
    }
    }
