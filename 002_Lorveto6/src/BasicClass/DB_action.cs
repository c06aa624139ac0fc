/*
 * Static helpers that build SQL strings for the register's tables, run them through DB, and return
 * DataTables or single strings. Text values pass through SqlText and numeric ids pass through
 * SqlNumber before they are spliced into the query text. Several lookup tables are cached in
 * static fields. Their getters load on first read, and assigning any value to the property, even
 * null, discards the cache and reloads it from the database. OfficeList is different: it loads
 * only on assignment. RuleDatatable has no setter, so it keeps its first load.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace Lorveto._6.BasicClass
{
    class DB_Action
    {
        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. Null stays null, and concatenating null gives an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Rewrites an id as an invariant-culture decimal. Surrounding whitespace, a sign and one
        /// decimal point are accepted, so " 42 " gives "42". Anything else, including thousands
        /// separators or an empty string, makes decimal.Parse throw before any SQL runs.
        /// </summary>
        private static string SqlNumber(string value)
        {
            return decimal.Parse(value, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// The success alert is shown once the update command returns; the number of rows affected
        /// is not checked.
        /// </summary>
        public static void ChangePWD(string Userid, string NewPWD)
        {
            string sql_ChangePWD = "Update _User set _pwd='" + SqlText(NewPWD) + "'  where id=" + SqlNumber(Userid);
            DB.Run_sqlCommand(sql_ChangePWD);
            PubForm.ShowAlertWindows_okButton("密码修改成功");
        }
        static DataTable _OfficeList;
        public static DataTable OfficeList
        {
            get
            {
                return _OfficeList;
            }
            // The assigned value is ignored, and any assignment reloads the offices in descending
            // print order. Until the first assignment, the getter returns null.
            set
            {
                string sql_office = "select id,_office_name,_office_id from _office order by _print_order desc";
                _OfficeList = DB.GetDatatable(sql_office);
            }
        }
        public static DataTable GET_office_item(string OfficeID)
        {
            // Besides the item columns, which get Chinese aliases, each row also gets a _select
            // column holding the text false.
            string sql = "Select _itemname as 项目名称,_item_id as 项目代码,_PY_CODE as 拼音简码,'_select'='false' from _item where _office_id=" + SqlNumber(OfficeID);
            return DB.GetDatatable(sql);
        }
        public static DataTable Get_office_itemGroup(string OfficeID)
        {
            string sql = "Select _Groupname as 项目组合名称,_groupid as 项目组合代码 from _item_group where _OfficeID=" + SqlNumber(OfficeID);
            return DB.GetDatatable(sql);
        }
        public static DataTable Get_Item(string ItemID)
        {
            string sql = "Select * from _item where id=" + SqlNumber(ItemID);
            return DB.GetDatatable(sql);
        }
        public static DataTable Get_LIS_item()
        {
            return LISLib.LISDB.GetLis_Item();
        }
        /// <summary>
        /// Looks up one character after trimming it, so a space becomes an empty-string lookup.
        /// Returns the first column of the first matching row, or "?" when nothing matches.
        /// </summary>
        public static string Get_PYM(string str)
        {
            string sql = "Select f_index from _tb_char_index where f_char='" + SqlText(str.Trim()) + "'";
            DataTable dt = DB.GetDatatable(sql);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][0].ToString();
            }
            else
            {
                return "?";
            }
        }
        /// <summary>
        /// Calls Get_PYM once per UTF-16 char and concatenates the results, so a string of n chars
        /// runs n queries. For example, two chars where only the first is found give its index
        /// followed by "?".
        /// </summary>
        public static string Get_PYM_Longcher(string str)
        {
            string pym = "";
            for (int i = 0; i <= str.Length - 1; i++)
            {
                pym = pym + Get_PYM(str.Substring(i, 1));
            }
            return pym;
        }
        /// <summary>
        /// Returns null when there are no rows. A database NULL arrives as DBNull, which passes the
        /// null check and gives an empty string. The table is disposed before the method returns.
        /// </summary>
        public static string Get_Sql_Return_one_char(string sql)
        {
            DataTable dt = DB.GetDatatable(sql);
            string strResult = null;
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0][0] != null)
                {
                    strResult = dt.Rows[0][0].ToString();
                }
            }
            dt.Dispose();
            return strResult;
        }

        private static DataTable Taocan_S;
        public static DataTable Taocan
        {
            get
            {
                if (Taocan_S == null)
                {
                    Taocan_S = GetTaocan();
                }
                return Taocan_S;
            }
            set
            {
                Taocan_S = GetTaocan();
            }
        }

        public static DataTable GetTaocan()
        {
            string sql = "Select _group_id,_group_name from _big_group order by _show_order,_group_name asc";
            return DB.GetDatatable(sql);
        }
        public static DataTable GetXiangmu()
        {
            string sql = "Select _groupid,_groupname,_officeID from _item_group order by _print_order,_groupname asc";
            return DB.GetDatatable(sql);
        }
        private static DataTable Xiangmu_S;
        public static DataTable Xiangmu
        {
            get
            {
                if (Xiangmu_S == null)
                {
                    Xiangmu_S = GetXiangmu();
                }
                return Xiangmu_S;
            }
            set
            {
                Xiangmu_S = GetXiangmu();
            }
        }
        private static DataTable Unit_S;
        public static DataTable Unit
        {
            get
            {
                if (Unit_S == null)
                {
                    Unit_S = GetUnit();
                }
                return Unit_S;
            }
            set
            {
                Unit_S = GetUnit();
            }
        }
        private static DataTable GetUnit()
        {
            string sql = "select _myid,_unitname from _unit order by _myid asc";
            return DB.GetDatatable(sql);
        }
        private static DataTable _ItemGroup;
        public static DataTable Itemgroup
        {
            get
            {
                if (_ItemGroup == null)
                {
                    _ItemGroup = GetItemGroup();
                }
                return _ItemGroup;
            }
            set
            {
                _ItemGroup = GetItemGroup();
            }
        }
        private static DataTable GetItemGroup()
        {
            string sql = "select * from _item_group order by _print_order asc";
            return DB.GetDatatable(sql);
        }
        public static string Get_Item_group_print_order(string GroupID)
        {
            // Defaults to "0" when the group id has no row.
            DataTable dt = DB.GetDatatable("select _print_order from _item_group where _groupID=" + SqlNumber(GroupID));
            string _GroupPrintorder = "0";
            if (dt.Rows.Count > 0)
            {
                _GroupPrintorder = dt.Rows[0][0].ToString();
            }
            return _GroupPrintorder;
        }
        public static DataTable JC_IsHaveSufferer(string _name)
        {
            return DB.GetDatatable("Select * from _sufferer_info where _name='" + SqlText(_name) + "'");
        }
        public static DataTable JC_ISHaveSufferer_times(string _ID)
        {
            return DB.GetDatatable("select * from _sufferer_times where _myid=" + SqlNumber(_ID));
        }
        public static DataTable FromItemGetInfo(string ItemID)
        {
            return DB.GetDatatable("Select * from _item where _item_ID=" + SqlNumber(ItemID));
        }
        /// <summary>
        /// Lowercases the code and matches it as a prefix, returning at most 500 names.
        /// </summary>
        public static DataTable GetBingzhong(string PYJM)
        {
            return DB.GetDatatable("select top 500 name from _Jbbm where jianma like '" + SqlText(PYJM.ToLower()) + "%'");
        }
        static DataTable _ruleDatatable;
        public static DataTable RuleDatatable
        {
            get
            {
                if (_ruleDatatable == null)
                {
                    _ruleDatatable = DB.GetDatatable("Select * from _rule_new");
                }
                return _ruleDatatable;
            }
        }
    }
}
