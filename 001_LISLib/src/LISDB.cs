/*
 * Provides static access to two SQL Server databases: a main LIS database and a separate "out"
 * database, each with its own connection string read lazily from a settings file and then cached.
 * Queries fill a DataTable named "t1", and a failed query yields null rather than an exception.
 * Statements run through LIS_Run_sql, which reports "ok" or the database error text. Out_TJ_num
 * builds on these helpers to take the next "B" specimen number and register it with its patient
 * and instrument in one transaction. UserLISNumGetTJresult reads results for such a number back
 * from the out database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SolveVia;

namespace LISLib
{
    public class LISDB
    {
        /// <summary>
        /// Cached connection string for the main database; Connectionstring fills it on first read.
        /// </summary>
        static string _ConnectionString = null;
        static string _SetFileName = null;
        /// <summary>
        /// Cached connection string for the out database, filled by ConnectionString_Out.
        /// </summary>
        static string _ConnectionString_OUT = null;
        public static string ConnectionString_Out
        {

            get
            {
                // String == accepts null, so the non-short-circuit | is harmless here; an empty
                // cached value triggers a fresh read on every get.
                if (_ConnectionString_OUT == null | _ConnectionString_OUT == "")
                {
                    _ConnectionString_OUT = TXT_Setting.ReadSetting(SetFilename, "LISConnectionstring_out");
                }
                return _ConnectionString_OUT;
            }
            set
            {
                TXT_Setting.WriteStting(SetFilename, "LISConnectionstring_out", value);
            }
        }
        public static string SetFilename
        {
            // Both connection strings are stored as keys in this settings file.
            get { return "LISCONFIG.REB"; }
        }
        public static string Connectionstring
        {
            get
            {
                if (_ConnectionString == null | _ConnectionString == "")
                {
                    _ConnectionString = TXT_Setting.ReadSetting(SetFilename, "LISConnectionstring");
                }
                return _ConnectionString;
            }
            set
            {
                TXT_Setting.WriteStting(SetFilename, "LISConnectionstring", value);
            }
        }
        //连接数据库
        public static DataTable GET_Datatable_LIS(string SQL)
        {
            // The adapter opens and closes the connection itself during Fill.
            SqlDataAdapter SqlAdapter = new SqlDataAdapter(SQL, Connectionstring);
            DataSet ds = new DataSet();
            try
            {
                // Any exception is swallowed here, so no "t1" table is added.
                SqlAdapter.Fill(ds, "t1");
            }
            catch
            {

            }
            SqlAdapter.Dispose();
            // The DataTableCollection indexer returns null for a missing name, so a failed fill
            // returns null.
            return ds.Tables["t1"];

        }

        private static DataTable GET_Datatable_LIS(string SQL, SqlParameter[] parameters)
        {
            SqlDataAdapter SqlAdapter = new SqlDataAdapter(SQL, Connectionstring);
            // Values travel as parameters rather than being spliced into the SQL text.
            SqlAdapter.SelectCommand.Parameters.AddRange(parameters);
            DataSet ds = new DataSet();
            try
            {
                SqlAdapter.Fill(ds, "t1");
            }
            catch
            {

            }
            SqlAdapter.Dispose();
            return ds.Tables["t1"];
        }

        public static DataTable GET_Datatable_LIS_OUT(string SQL)
        {
            SqlDataAdapter SqlAdapter = new SqlDataAdapter(SQL, ConnectionString_Out);
            DataSet ds = new DataSet();
            // Only SqlException is swallowed here; other exceptions reach the caller, unlike the
            // main-database version.
            try
            {
                SqlAdapter.Fill(ds, "t1");
            }
            catch (SqlException)
            {

            }
            SqlAdapter.Dispose();
            return ds.Tables["t1"];

        }

        private static DataTable GET_Datatable_LIS_OUT(string SQL, SqlParameter[] parameters)
        {
            SqlDataAdapter SqlAdapter = new SqlDataAdapter(SQL, ConnectionString_Out);
            SqlAdapter.SelectCommand.Parameters.AddRange(parameters);
            DataSet ds = new DataSet();
            try
            {
                SqlAdapter.Fill(ds, "t1");
            }
            catch (SqlException)
            {

            }
            SqlAdapter.Dispose();
            return ds.Tables["t1"];
        }

        //执行SQ语句LIS
        public static string LIS_Run_sql(string sql)
        {
            string s = "ok";
            SqlConnection sqlcon = new SqlConnection(Connectionstring);
            // Open runs outside the try, so a connection failure throws instead of being returned
            // as a message.
            sqlcon.Open();
            SqlCommand sqlcom = new SqlCommand();
            sqlcom.Connection = sqlcon;
            sqlcom.CommandText = sql;
            try
            {
                sqlcom.ExecuteNonQuery();
            }
            catch (SqlException e)
            {

                // The error text replaces "ok", and callers detect success by comparing the result
                // with "ok".
                s = e.Message;
            }
            finally
            {
                sqlcon.Close();
                sqlcon.Dispose();
                sqlcom.Dispose();
            }
            return s;
        }

        private static string LIS_Run_sql(string sql, SqlParameter[] parameters)
        {
            string s = "ok";
            SqlConnection sqlcon = new SqlConnection(Connectionstring);
            sqlcon.Open();
            SqlCommand sqlcom = new SqlCommand();
            sqlcom.Connection = sqlcon;
            sqlcom.CommandText = sql;
            sqlcom.Parameters.AddRange(parameters);
            try
            {
                sqlcom.ExecuteNonQuery();
            }
            catch (SqlException e)
            {
                s = e.Message;
            }
            finally
            {
                sqlcon.Close();
                sqlcon.Dispose();
                sqlcom.Dispose();
            }
            return s;
        }

        public static DataTable GetLis_Item()
        {
            // Lists each distinct item that has an equipment id, joined to its equipment name.
            // Every row gets a constant "_select" column of 'false'.
            string sql = "select distinct xmdm as 项目代码,xmmc as 项目名称,f_name as 仪器代码,xmshrm as 拼音简码,'_select'='false'  from tb_xmb,tb_equipment where tb_xmb.F_EQUIPMENT_ID != '' and tb_xmb.f_equipment_id=tb_equipment.f_equipment_id order by xmmc asc";
            return LISDB.GET_Datatable_LIS(sql);
        }


        public static string Out_TJ_num(string _name, string _xmid, string _DoctorId, string _sex, string _age)
        {
            string _num = "";
            // Sorting by length first and then by the text after the first character makes string
            // order match numeric order. For example, B100 ranks above B99 because it is longer.
            string sql = "select top 1 F_SPECIAL_NUMBER from TB_SPECIAL_NUMBER where F_special_number like 'B%' order by len(F_SPECIAL_NUMBER) desc, Right(F_SPECIAL_NUMBER, Len(F_SPECIAL_NUMBER) - 1) desc";


            DataTable dt = LISDB.GET_Datatable_LIS(sql);
            // The query helper gives null when the LIS database can't be read.
            if (dt == null)
            {
                return "ERRORMESSAGE:读取LIS标本号失败";
            }
            // If no "B" numbers exist yet, nothing is inserted and an empty string is returned.
            if (dt.Rows.Count > 0)
            {
                _num = dt.Rows[0][0].ToString().Trim();
                // Replace removes every "B", not just the prefix; ToInt32 throws if what remains
                // isn't an integer. For example, "B100" becomes 100, then 101, giving "B101".
                _num = _num.Replace("B", "").Trim();
                int _intNum = Convert.ToInt32(_num);
                _intNum++;
                _num = "B" + _intNum;
                sql = "Select 设备代码 from 项目和设备 where 项目代码=@xmdm";
                // The "|" characters are stripped only for this lookup; the raw _xmid is what gets
                // inserted as f_formal_id.
                DataTable _dtXMSB = LISDB.GET_Datatable_LIS(sql, new SqlParameter[] { new SqlParameter("@xmdm", _xmid.Replace("|", "")) });
                if (_dtXMSB == null || _dtXMSB.Rows.Count == 0)
                {
                    return "ERRORMESSAGE:读取不到LIS项目" + _xmid.Replace("|", "") + "的仪器";
                }
                string _sbdm = _dtXMSB.Rows[0][0].ToString().Trim();
                // The timestamp is sent as text in the current culture's format, not as a
                // DateTime.
                string _date = System.DateTime.Now.ToString();

                // Any value other than "男", including an empty string, is stored as "F".
                if (_sex.Trim() == "男")
                {
                    _sex = "M";
                }
                else
                {
                    _sex = "F";
                }
                // Both inserts go in one batch inside a single transaction, so they share the same
                // number, instrument and name; with XACT_ABORT an error in either rolls both back.
                sql = "Set XACT_ABORT ON\nBegin Transaction\n";
                sql += " insert into TB_SPECIAL_NUMBER (F_SPECIAL_NUMBER,F_FLAG,F_DATETIME,F_EQUIPMENT_ID,f_patient_name,f_formal_id,f_employee_id)";
                sql += " values(@num,0,@date,@sbdm,@name,@xmid,@doctorid)";
                sql += " \n";
                sql += "insert into tb_special_patient_name (f_special_number,f_patient_name,f_flag,F_EQUIPMENT_ID,f_gender,f_birthday)";
                sql += " values(@num,@name,0,@sbdm,@sex,@age)";
                sql += "\n commit transaction";

                SqlParameter[] _parameters = new SqlParameter[]
                {
                    new SqlParameter("@num", _num),
                    new SqlParameter("@date", _date),
                    new SqlParameter("@sbdm", _sbdm),
                    new SqlParameter("@name", (object)_name ?? DBNull.Value),
                    new SqlParameter("@xmid", (object)_xmid ?? DBNull.Value),
                    new SqlParameter("@doctorid", (object)_DoctorId ?? DBNull.Value),
                    new SqlParameter("@sex", _sex),
                    new SqlParameter("@age", (object)_age ?? DBNull.Value)
                };

                string _CanGo = LIS_Run_sql(sql, _parameters);

                // The comparison is case-insensitive. On failure, the caller receives the database
                // message behind the "ERRORMESSAGE:" prefix instead of a number.
                if (_CanGo.ToLower() == "ok")
                {
                    //ok
                }
                else
                {
                    _num = "ERRORMESSAGE:" + _CanGo;
                }





            }
            return _num;


        }



        public static DataTable UserLISNumGetTJresult(string LISnum)
        {


            // The query runs against the out database, so a SqlException yields null. A null
            // LISnum is sent as DBNull.
            return GET_Datatable_LIS_OUT("Select 送检标本,项目名称,测试结果,单位,异常标志,正常值范围,项目编号 from _Alrolix where 病案号=@lisnum", new SqlParameter[] { new SqlParameter("@lisnum", (object)LISnum ?? DBNull.Value) });
        }






    }
}
