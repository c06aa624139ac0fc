/*
 * Checks the program's shared helpers against the rows the test databases hold. These are the
 * DB_Action look-ups used by registration, BasicVar settings read from and written back to the
 * settings file, the daily log file name under several cultures, and the CtrlClass input helpers.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lorveto._6.BasicClass;
using SolveVia;
using Xunit;

namespace Lorveto.Tests
{
    /// <summary>Look-ups for registration, settings and input helpers.</summary>
    public class BasicTests
    {
        /// <summary>
        /// Each cell goes through ToString, so the "false" expected for _select shows that column
        /// holds text; a bool would print False, and a DBNull cell would give an empty string.
        /// </summary>
        static string[] Column(DataTable table, string name)
        {
            return table.Rows.Cast<DataRow>().Select(r => r[name].ToString()).ToArray();
        }

        [Fact]
        public void LookUps_ForRegistration()
        {
            // Null is assigned first, and the getter is then expected to return the three offices,
            // so the list must load again once cleared.
            DB_Action.OfficeList = null;
            Assert.Equal(new[] { "内科", "外科", "检验科" }, Column(DB_Action.OfficeList, "_office_name"));
            DataTable items = DB_Action.GET_office_item("1");
            Assert.Equal(new[] { "血压", "心率" }, Column(items, "项目名称"));
            Assert.Equal(new[] { "false", "false" }, Column(items, "_select"));
            Assert.Equal(new[] { "外科常规" }, Column(DB_Action.Get_office_itemGroup("2"), "项目组合名称"));
            Assert.Equal("皮肤", DB_Action.Get_Item("3").Rows[0]["_itemname"]);
            Assert.Equal(new[] { "入职体检" }, Column(DB_Action.Taocan, "_group_name"));
            Assert.Equal(new[] { "内科常规", "外科常规", "血常规" }, Column(DB_Action.Xiangmu, "_groupname"));
            Assert.Equal(new[] { "1", "2", "3" }, Column(DB_Action.Itemgroup, "_groupid"));
            Assert.Equal(new[] { "示例公司" }, Column(DB_Action.Unit, "_unitname"));
            Assert.Equal("1", DB_Action.JC_IsHaveSufferer("李四").Rows[0]["_myid"].ToString());
            Assert.Equal("李四", DB_Action.JC_ISHaveSufferer_times("1").Rows[0]["_name"]);
            // The expected "ZS?" shows that the initials helper writes ? for a character it gives
            // no initial for, here the third.
            Assert.Equal("ZS?", DB_Action.Get_PYM_Longcher("张三丰"));
            Assert.Equal(new[] { "XCG" }, Column(DB_Action.Get_LIS_item(), "项目代码"));
            Assert.Equal("3", DB_Action.Get_Item_group_print_order("3"));
            Assert.Equal("检验科", DB_Action.Get_Sql_Return_one_char("select _office_name from _office where _office_id=3"));
            // A query that finds no row gives null, not an empty string.
            Assert.Null(DB_Action.Get_Sql_Return_one_char("select _office_name from _office where _office_id=9"));
        }

        [Fact]
        public void Settings_ReadFromTheFileAndWrittenThrough()
        {
            Assert.Equal("示例医院", BasicVar.P_userUnitName);
            Assert.Equal("检验科", BasicVar.P_LISofficename);
            Assert.Equal("6.0", BasicVar.P_Sysversion);
            Assert.StartsWith("Server=127.0.0.1,", BasicVar.P_DatabaseConnectionString);
            // Setting the property must write the value into Setfile.REB under UserUnitFAX, where
            // TXT_Setting reads it back.
            BasicVar.P_UserUnitFAX = "010-87654321";
            Assert.Equal("010-87654321", TXT_Setting.ReadSetting("Setfile.REB", "UserUnitFAX"));
            Assert.Equal("010-87654321", BasicVar.P_UserUnitFAX);
        }

        [Fact]
        public void LogFileName_IsTheDayUnderAnyCulture()
        {
            // The culture is restored in finally so later tests see the original one; "" is the
            // invariant culture. Null before each read makes the name be built again under the
            // culture just set.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                foreach (string name in new[] { "zh-CN", "en-US", "" })
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
                    BasicVar.P_SystemLogFileName = null;
                    Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + ".Log", BasicVar.P_SystemLogFileName);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void InputHelpers_DigitsOnlyAndFullWidthDigits()
        {
            // Digits, the dot, an opening bracket and backspace pass with Handled left false,
            // while the letter below must set Handled.
            foreach (char key in "7.(\b")
            {
                KeyPressEventArgs allowed = new KeyPressEventArgs(key);
                CtrlClass.KeyPress_ISnum(null, allowed);
                Assert.False(allowed.Handled);
            }
            KeyPressEventArgs letter = new KeyPressEventArgs('a');
            CtrlClass.KeyPress_ISnum(null, letter);
            Assert.True(letter.Handled);
            // Full-width digits become ASCII digits, and the space in the input is absent from the
            // result.
            Assert.Equal("1234567890", CtrlClass.QuanjiaoTobanjiao("１２３４５ ６７８９０"));
        }
    }
}
