/*
 * Reads and writes single named settings in an encrypted settings file in the application's base
 * directory, using TXT_FILE_DATETABLE for the file format. A write loads every row, changes or
 * adds one, and writes the whole table back.
 */
using System;
using System.Data;

namespace SolveVia
{
    public class TXT_Setting
    {
        public static string ReadSetting(string _settingName,string _name)
        {
             string back=null;
           string sz_ini_path= AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
           // The file name is appended directly to ApplicationBase, so _settingName should be a
           // relative name with no leading separator.
           sz_ini_path = sz_ini_path + _settingName;
          DataTable DT= TXT_FILE_DATETABLE.Read_TXTtoDatatable(sz_ini_path);
            if (DT.Rows.Count >0)
            {

                for (int i = 0; i <= DT.Rows.Count - 1; i++)
                {
                    try
                    {
                        // Stored names are trimmed but _name is not, so _name must already be
                        // trimmed to match. Matching is case-sensitive, and the first match wins.
                        if (DT.Rows[i][0].ToString().Trim() == _name)
                        {
                            back = DT.Rows[i][1].ToString().Trim();
                            return back;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            return back;
        }
        public static void WriteStting(string settingname,string _name,string _value)
        {
            // An empty value skips the write entirely, so this method cannot clear a setting to
            // empty.
            if (_value != "")
            {
                string sz_ini_path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                sz_ini_path = sz_ini_path + settingname;
                // A settings file that is there but can't be read is left as it is, not overwritten
                // with this one setting.
                if (TXT_FILE.readTXT(sz_ini_path) == "FALSE") return;
                DataTable DT = TXT_FILE_DATETABLE.Read_TXTtoDatatable(sz_ini_path);
                bool IsHave = false;
                for (int i = 0; i <= DT.Rows.Count - 1; i++)
                {
                    // Every row with this name is updated, so duplicate entries all receive the
                    // value.
                    if (DT.Rows[i][0].ToString().Trim() == _name.Trim())
                    {
                        DT.Rows[i][1] = _value;
                        IsHave = true;
                    }
                }
                if (!IsHave)
                {                    
                    DataRow dr = DT.NewRow();
                    dr[0] = _name.Trim();
                    dr[1] = _value.Trim();
                    DT.Rows.Add(dr);                                       
                }
                // Only the table's rows are written back. Lines the reader skipped, such as those
                // starting with "**", are dropped, and every value is encrypted again. A missing
                // file reads as null rather than "FALSE", so this call creates it holding just
                // this setting.
                TXT_FILE_DATETABLE.Write_DATAtoTXT(sz_ini_path, DT);
            }
        }
    }
    }
