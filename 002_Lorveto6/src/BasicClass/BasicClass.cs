/*
 * Provides the shared logging and database helpers the rest of the program calls. ISHaveSystemUser
 * checks a login against the _user table and, on a match, fills the BasicVar login fields. InsLog
 * reads those same fields to stamp each log entry, so entries written before a successful login
 * carry whatever the fields held earlier. Every database helper builds its own connection from
 * BasicVar.P_DatabaseConnectionString. Log.InsLog and Run_sqlCommand report failures through alert
 * windows and status strings, while ISHaveSystemUser and the two stored-procedure helpers have no
 * catch.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using SolveVia;

namespace Lorveto._6.BasicClass
{
    /// <summary>
    /// 日志处理
    /// </summary>
    public class Log
    {
        /// <summary>
        /// 写入日志
        /// </summary>
        public static void InsLog(string Type, string Action)
        {
            // The path pieces are joined directly, so P_systemPath must already end with a
            // separator.
            string FilePath = BasicVar.P_systemPath + @"log\";
            string LogFile = FilePath + BasicVar.P_SystemLogFileName;

            // The caller's type gets the current login appended: "Login" with username "Admin", ID
            // "7" and user "adm" becomes "Login(Admin|7|adm)".
            Type = Type + "(" + BasicVar.P_LoginUsername + @"|" + BasicVar.P_LoginUserID + @"|" + BasicVar.P_LoginUser + @")";
            string strLogErr;
            strLogErr = FileLog.InsLog(FilePath, LogFile, Type, Action);

            // FileLog.InsLog signals success with the exact string "ok"; anything else is treated
            // as an error text and shown to the user instead of thrown.
            if (strLogErr != "ok")
            {
                PubForm.ShowAlertWindows("写入日志文件错误", strLogErr);
            }
        }

    }

    /// <summary>
    /// 数据库操作处理
    /// </summary>
    public class DB
    {
        /// <summary>
        /// 连接主数据库
        /// </summary>
        public SqlConnection MasterConn()
        {
            // The connection is returned unopened, so the caller must open and dispose it.
            SqlConnection MyConnection = new SqlConnection();
            try
            {
                MyConnection.ConnectionString = BasicVar.P_DatabaseConnectionString;
            }
            catch (SqlException e)
            {
                PubForm.ShowAlertWindows("数据库连接发生错误", "不能与数据库通讯，请联系管理员.\r\n" + e.Message);
            }
            return MyConnection;
        }
        /// <summary>
        /// 返回满足条件的Datatable集
        /// </summary>
        public static DataTable GetDatatable(string sql)
        {
            // Delegates to SolveVia.DB with the global connection string; Get_Sql_Return_one_char
            // builds on this call.
            return SolveVia.DB.GetDatatable(BasicVar.P_DatabaseConnectionString, sql);
        }
        /// <summary>
        /// 判断系统中有无给定的登陆用户名
        /// </summary>
        public static bool ISHaveSystemUser(string user, string pwd)
        {
            bool IsHave = false;
            DataTable dt = new DataTable();

            using (SqlConnection conn = new SqlConnection(BasicVar.P_DatabaseConnectionString))
            using (SqlDataAdapter adapter = new SqlDataAdapter("select * from _user where _loginname=@user and _pwd=@pwd", conn))
            {
                // Parameters keep the login name and password out of the SQL text, and null
                // arguments become empty strings.
                adapter.SelectCommand.Parameters.AddWithValue("@user", user ?? "");
                adapter.SelectCommand.Parameters.AddWithValue("@pwd", pwd ?? "");
                adapter.Fill(dt);
            }
            // Only the first matching row is read; with no match the BasicVar login fields keep
            // their previous values.
            if (dt.Rows.Count > 0)
            {
                IsHave = true;
                BasicVar.P_LoginPermissions = dt.Rows[0]["_qx"].ToString();
                // P_LoginUser stores the name as the caller passed it, while the other fields come
                // from the row.
                BasicVar.P_LoginUser = user;
                BasicVar.P_LoginUsername = dt.Rows[0]["_Username"].ToString();
                BasicVar.P_LoginUserOffice = dt.Rows[0]["_office"].ToString();
                BasicVar.P_LoginUserID = dt.Rows[0]["id"].ToString();
            }
            return IsHave;
        }

        /// <summary>
        /// 执行某一个SQL语句
        /// </summary>
        public static string Run_sqlCommand(string sql)
        {
            // Callers test the result against "ok"; only a SqlException turns it into "error".
            string returned = "ok";
            try
            {
                using (SqlConnection myConnection = new SqlConnection())
                {
                    myConnection.ConnectionString = BasicVar.P_DatabaseConnectionString;
                    myConnection.Open();
                    SqlCommand myCommand = new SqlCommand();
                    myCommand.CommandText = sql;
                    myCommand.Connection = myConnection;
                    myCommand.ExecuteNonQuery();
                    myConnection.Close();
                }
            }
            catch (SqlException e)
            {
                returned = "error";
                PubForm.ShowAlertWindows_okButton("数据发生错误", "错误SQL语句：" + sql + "\r\n" + "错误代码：" + e.Message);
                // The failed statement is also written to the log file, which stamps it with the
                // current login.
                BasicClass.Log.InsLog("【严重】数据插入错误", sql);
            }
            return returned;
        }
        /// <summary>
        /// 返回新的受检者ID号
        /// </summary>
        public static string SuffererNewID()
        {
            //存储过程返回新的受检者ID号
            using (SqlConnection myConnection = new SqlConnection())
            {
                myConnection.ConnectionString = BasicVar.P_DatabaseConnectionString;
                myConnection.Open();
                SqlCommand myCommand = new SqlCommand();
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "Sufferer_num";
                myCommand.Connection = myConnection;
                // The procedure is expected to set the int output @num; a DBNull result would turn
                // into an empty string.
                SqlParameter parm = new SqlParameter("@num", SqlDbType.Int, 4);
                parm.Direction = ParameterDirection.Output;
                myCommand.Parameters.Add(parm);
                myCommand.ExecuteNonQuery();
                string num = myCommand.Parameters["@num"].Value.ToString();
                myConnection.Close();
                myConnection.Dispose();
                myCommand.Dispose();
                return num;
            }
        }
        /// <summary>
        /// 返回新的次数ID
        /// </summary>
        public static string Times_num()
        {
            //存储过程返回新的次数ID
            using (SqlConnection myConnection = new SqlConnection())
            {
                myConnection.ConnectionString = BasicVar.P_DatabaseConnectionString;
                myConnection.Open();
                SqlCommand myCommand = new SqlCommand();
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "Times_num";
                myCommand.Connection = myConnection;
                // Same output-parameter pattern as SuffererNewID, calling the Times_num procedure
                // instead.
                SqlParameter parm = new SqlParameter("@num", SqlDbType.Int, 4);
                parm.Direction = ParameterDirection.Output;
                myCommand.Parameters.Add(parm);
                myCommand.ExecuteNonQuery();
                string num = myCommand.Parameters["@num"].Value.ToString();
                myConnection.Close();
                myConnection.Dispose();
                myCommand.Dispose();
                return num;
            }
        }
        /// <summary>
        /// 得到一个字符串变量
        /// </summary>
        public static string Get_Sql_Return_one_char(string sql)
        {
            //查询序列部分
            DataTable sjjh = Lorveto._6.BasicClass.DB.GetDatatable(sql);
            // Stays null when the query returns no rows.
            string returnChar = null;
            if (sjjh.Rows.Count > 0)
            {
                // A database NULL arrives as DBNull rather than null, passes this check and
                // becomes an empty string.
                if (sjjh.Rows[0][0] != null)
                {
                    returnChar = sjjh.Rows[0][0].ToString();
                }
            }
            sjjh.Dispose();
            return returnChar;
        }
    }
}
