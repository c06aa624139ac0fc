/*
 * Collects the server, credentials and database name through write-only properties and joins them
 * into a connection string whose format depends on DB_type.
 */
using Microsoft.Win32;
using System.Data.SqlClient;


namespace SolveVia
{
    public class DataBase_Connstring
    {
        private string _DB_type;
        private string _UserID;
        private string _Pwd;
        private string _Path;
        private string _DB_name;
        public string Userid { set { this._UserID = value; } }
        public string Path { set { this._Path = value; } }
        public string PWD { set { this._Pwd = value; } }
        public string BD_name { set { this._DB_name = value; } }
        public string DB_type
        {
            get { return _DB_type; }
            set { _DB_type = value; }
        }
        public string DataBase_Str
        {
            get
            {
                // A null DB_type counts as SQL Server. For example, Path "srv", user "sa",
                // password "p" and database "d" give "Server=srv;uid=sa;pwd=p;database=d;". Fields
                // that were never set are concatenated as empty text.
                if (DB_type == null || DB_type == "sqlserver")
                {
                    return "Server=" + this._Path + ";uid=" + this._UserID + ";pwd=" + this._Pwd + ";database=" + this._DB_name + ";";
                }
                else
                {
                    if (DB_type == "oracle")
                    {
                        return "data source=" + this._Path + ";Provider=OracleOLEDB;initial catalog=" + this._DB_name
                            + ";user id=" + this._UserID + ";password=" + this._Pwd + "";
                    }
                }
                // The comparison is exact and case-sensitive, so any other value, such as
                // "SqlServer", yields null.
                return null;
            }
        }
    }
}
