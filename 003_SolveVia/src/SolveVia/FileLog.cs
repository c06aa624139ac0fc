/*
 * Appends timestamped entries to a text log through TXT_FILE.InsertFile, creating the directory
 * and a header block first when they are missing. Write failures do not throw; they come back as
 * Chinese messages, and "ok" means every write succeeded.
 */
using System;
using System.IO;

namespace SolveVia
{
    public class FileLog
    {
        public static string InsLog(string path, string Filepath, string Type, string Action)
        {
            string back="ok";
            // Only path is created, while Filepath is used as given, so this step helps only when
            // Filepath lies inside path. Directory creation sits outside any try, so its
            // exceptions reach the caller.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }


            if (!File.Exists(Filepath))
            {
                try
                {
                    bool IsWriteOK = TXT_FILE.InsertFile(Filepath, "***********AlrolixSoft SystemLogin File**************\r\n" + "*System File Create Date:" + DateTime.Now.ToString() + "\r\n*This System Design By AlrolixSoft(2000-2009)\r\n****************************************************\r\n");
                    if (!IsWriteOK)
                    {
                        back = "系统无法写入文件，请联系管理员\r\n";
                    }

                }
                catch (Exception ex)
                {
                    if (back != "ok")
                    {
                        back += "系统无法创建文件，请联系管理员\r\n"+ex.Message;
                    }
                    else
                    {
                        back = "系统无法创建文件，请联系管理员\r\n" + ex.Message;
                    }
                }
            }
            // Each entry has the form "[time]  [Type]:Action" followed by CRLF, with the time in
            // the current culture's format. The entry is attempted even if the header write
            // failed.
            bool WriteLogOK = TXT_FILE.InsertFile(Filepath, "[" + DateTime.Now.ToString() + "]" + "  [" + Type + "]:" + Action + "\r\n");
            if (!WriteLogOK)
            {
                // Messages are appended rather than replaced, so a header failure and an entry
                // failure are both reported in one string.
                if (back != "ok")
                {
                    back += "系统日志模块在写入过程中发生未预知的错误\r\n请联系管理员";
                }
                else
                {
                    back = "系统日志模块在写入过程中发生未预知的错误\r\n请联系管理员";
                }
            }
            return back;
        }
    }
}
