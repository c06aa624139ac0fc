/*
 * Runs one SQL query through a SqlDataAdapter and returns its rows as a DataTable. Fill opens and
 * closes the connection itself.
 */
using System.Data.SqlClient;
using System.Data;

namespace SolveVia
{
    public class DB
    {
        ///<summary>
        ///执行查询语句并返回结果表
        ///</summary>
        /// <param name="ConnectionString">数据库连接字符串</param>
        /// <param name="sql">查询语句</param>
        public static DataTable GetDatatable(string ConnectionString,string sql)
        {
            DataTable backdt = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(sql, ConnectionString);
            DataSet ds = new DataSet();

            try
            {
                // Any failure, such as a bad connection string or a SQL error, is swallowed. The
                // caller then gets the empty, column-less table created above instead of an
                // exception.
                da.Fill(ds, "t1");
                backdt = ds.Tables["t1"];

            }
            catch
            {
            }
            finally
            {
                da.Dispose();
                ds.Dispose();
            }
            return backdt;
        }
        
    }
}
