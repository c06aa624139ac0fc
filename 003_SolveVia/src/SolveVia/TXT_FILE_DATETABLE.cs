/*
 * Converts between a two-column DataTable of setting names and values and a text file that holds
 * one tab-separated line per row. Values are locked with Safe.LockStr on write and unlocked with
 * Safe.UnLockstr on read, while names stay plain text.
 */
using System;
using System.Data;

namespace SolveVia
{
    public class TXT_FILE_DATETABLE
    {
        /// <summary>
        /// 写入数据到文件，传入参数地址及Datatable，格式[第一列变量名][制表符][第二列数值]
        /// </summary>
        /// <param name="_path">文件路径</param>
        /// <param name="DT">要写入的数据表</param>
        /// <returns>成功返回"TRUE"，失败返回"FALSE"</returns>
        public static string Write_DATAtoTXT(string _path, DataTable DT)
        {
            string back = "TRUE";
            string _Count = "";
            try
            {
                for(int i=0;i<=DT.Rows.Count-1;i++)
                {
                    // Only the first two columns are used. A row ("port", "1433") becomes "port",
                    // a tab, the Base64 ciphertext of "1433", then CRLF. A table with fewer than
                    // two columns throws here, and the method returns "FALSE".
                    _Count = _Count + DT.Rows[i][0].ToString().Trim() + "\t" + Safe.LockStr(DT.Rows[i][1].ToString().Trim()) + "\r\n";
                }
                // The whole file is rewritten, so any line not represented in DT is lost.
                back = TXT_FILE.WriteTXT(_path, _Count);
            }
            catch
            {
                back = "FALSE";
            }
            return back;
        }
        /// <summary>
        /// 读取数据文件至Datatable，格式[第一列变量名][制表符][第二列数值]
        /// </summary>
        /// <param name="_path">文件路径</param>
        public static DataTable Read_TXTtoDatatable(string _path)
        {
            DataTable DT = new DataTable("set");
            string readcout = TXT_FILE.readTXT(_path);


            if (readcout != "FALSE" && readcout != null)//读取文件成功
            {
                // Splitting on '\r' leaves the '\n' of each CRLF at the start of the next piece,
                // so every name after the first line carries a leading '\n'. Callers trim names
                // before comparing them.
                string[] split = readcout.Split('\r');

                DT.Columns.Add("Set_name", typeof(string));
                DT.Columns.Add("Set_Value", typeof(string));
                for(int i=0;i<=split.Length-1;i++)
                {
                    // Blank pieces are skipped, including the bare '\n' after the last CRLF. Lines
                    // starting with "**" and lines without a tab are skipped too.
                    if (split[i].Trim().Length != 0 && !split[i].Trim().StartsWith("**") && split[i].IndexOf('\t') >= 0)
                    {
                    DataRow dr = DT.NewRow();
                    int Fenge = split[i].IndexOf('\t');
                    int lenth=split[i].Length - 1;
                    dr[0] = split[i].Substring(0, Fenge);
                    // The length lenth-Fenge covers everything after the tab. For "\nport\tABC="
                    // (length 10, tab at 5) this is Substring(6, 4), which gives "ABC=". A value
                    // that fails to decrypt is stored as "false".
                    dr[1] = Safe.UnLockstr(split[i].Substring(Fenge + 1, lenth-Fenge));
                    DT.Rows.Add(dr);
                    }
                }
            }
            else//出现异常读取不了
            {
                // Both branches create the same two columns, so callers always get the same
                // schema. An absent or unreadable file gives an empty table.
                DT.Columns.Add("Set_name", typeof(string));
                DT.Columns.Add("Set_Value", typeof(string));
            }
            return DT;
        }
    }
}
