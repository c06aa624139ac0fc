/*
 * Wraps text file access: appending a string, overwriting a file with a string, and reading a
 * whole file back. Each method catches every exception and signals the outcome through its return
 * value instead of throwing. Callers rely on readTXT's three outcomes to tell a missing file from
 * a read failure.
 */
using System.IO;
namespace SolveVia
{
    public class TXT_FILE
    { 
        /// <summary>
        /// 始终返回true
        /// </summary>
        public static bool ISHaveFile(string _path)
       {
            return true;
        }

        /// <summary>
       /// 写入字符串到文件
       /// </summary>
       /// <param name="FullFilepath">写入文件的完整路径</param>
       /// <param name="Count">要写入的字符串</param>
       /// <returns>写入成功返回true</returns>
        public static bool InsertFile(string FullFilepath, string Count)
        {
            bool back = true;
            try
            {
 
               // FileMode.Append creates the file if it does not exist and places writes at its
               // end, so successive calls accumulate text.
               using (FileStream fs = new FileStream(FullFilepath, FileMode.Append))
               {
                   // By default StreamWriter writes UTF-8 without a byte order mark. Closing it
                   // also closes fs.
                   StreamWriter sw = new StreamWriter(fs);
                   sw.Write(Count);
                   sw.Flush();
                   sw.Close();
                   fs.Close();
               }
               
            }
            catch
            {
                back = false;
            }
            return back;
        }


        /// <summary>
        /// 写入文件，跟InsertFile用法一样，此方法是完全新建一个txt文件，或者重新写入一个文件
        /// </summary>
        /// <param name="_path">写入文件的完整路径</param>
        /// <param name="_Count">要写入的字符串</param>
        /// <returns>成功返回"TRUE"，失败返回"FALSE"</returns>
        public static string WriteTXT(string _path, string _Count)
        {
            string back = "TRUE";
            
            try
            {
                    // FileMode.Create truncates an existing file, so _Count replaces the previous
                    // content entirely.
                    using (FileStream fs = new FileStream(_path, FileMode.Create))
                    {
                        StreamWriter sw = new StreamWriter(fs);
                        sw.Write(_Count);
                        sw.Flush();
                        sw.Close();
                        fs.Close();
                    }
                
            }
            catch
            {
                back = "FALSE";
            }
            return back;
        }
        /// <summary>
        /// Returns the whole file text, null when the file does not exist, or "FALSE" when reading
        /// throws. A file whose entire content is "FALSE" therefore reads the same as a failure.
        /// </summary>
        public static string readTXT(string _path)
        {
            string back = "TRUE";
            try
            {
                if (File.Exists(_path))
                {
                    // StreamReader detects the encoding from a byte order mark and otherwise reads
                    // UTF-8, which matches what InsertFile and WriteTXT write.
                    using (StreamReader sr = new StreamReader(_path))
                    {
                        back = sr.ReadToEnd();
                        sr.Close();
                    }
                }
                else
                {
                    back = null;
                }
            }
            catch
            {
                back = "FALSE";
            }
            return back;
        }

        public static string WriteByte(string _path, string _Count)
        {
            return "none";
        }

        public static string ReadByte(string _path)
        {
            return "none";
        }
     
    }
}
