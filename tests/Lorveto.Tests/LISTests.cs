/*
 * Calls the static LISDB class against the laboratory databases, covering the item list, specimen
 * number allocation through Out_TJ_num, result lookup from the output database and the raw query
 * and execute helpers. Every test shares the same LIS tables, so tests that delete rows or swap
 * the connection string put them back in a finally block. LastNumber gives the highest specimen
 * number in use, which the allocation tests compare before and after.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using LISLib;
using Xunit;

namespace Lorveto.Tests
{
    /// <summary>The link to the laboratory system.</summary>
    public class LISTests
    {
        static string LastNumber()
        {
            // Sorting by length first makes B10 rank above B9; plain text order would put B9
            // first.
            return LISDB.GET_Datatable_LIS("select top 1 F_SPECIAL_NUMBER from TB_SPECIAL_NUMBER order by len(F_SPECIAL_NUMBER) desc, F_SPECIAL_NUMBER desc").Rows[0][0].ToString();
        }

        [Fact]
        public void ItemList_LeavesOutItemsWithoutAnInstrument()
        {
            DataTable items = LISDB.GetLis_Item();
            // Only one item has an instrument; the last column comes back as the string "false".
            Assert.Equal(1, items.Rows.Count);
            Assert.Equal(new object[] { "XCG", "血常规", "血球仪", "xcg", "false" }, items.Rows[0].ItemArray);
        }

        [Fact]
        public void SpecimenNumbers_CountPastB9_BothRowsWritten()
        {
            // The item code is accepted with or without a trailing pipe.
            string first = LISDB.Out_TJ_num("冯标本", "XCG|", "17", "男", "40");
            string second = LISDB.Out_TJ_num("冯标本", "XCG", "17", "女", "40");
            Assert.Matches("^B[0-9]+$", first);
            // The second number is the first plus one, for example B10 then B11, and it becomes
            // the highest number in the table.
            Assert.Equal("B" + (int.Parse(first.Substring(1)) + 1), second);
            Assert.Equal(second, LastNumber());
            DataTable patient = LISDB.GET_Datatable_LIS("select f_patient_name,F_EQUIPMENT_ID,f_gender from tb_special_patient_name where f_special_number='" + first + "'");
            // The examinee row gets the instrument E01 of the item, and 男 is stored as M.
            Assert.Equal(new object[] { "冯标本", "E01", "M" }, patient.Rows[0].ItemArray);
        }

        [Fact]
        public void SpecimenNumber_FailureRollsBackBothRows()
        {
            string before = LastNumber();
            // A null name makes the insert fail; the error text names the column, and the
            // unchanged last number shows that neither row stayed.
            string failed = LISDB.Out_TJ_num(null, "XCG", "17", "男", "40");
            Assert.StartsWith("ERRORMESSAGE:", failed);
            Assert.Contains("f_patient_name", failed);
            Assert.Equal(before, LastNumber());

            // an item with no instrument, and a LIS that does not answer, come back as errors too
            Assert.StartsWith("ERRORMESSAGE:", LISDB.Out_TJ_num("冯标本", "NOPE", "17", "男", "40"));
            Assert.Equal(before, LastNumber());
            // The private static connection string is replaced through reflection with a local
            // port 1 and a one-second timeout, and the finally block puts it back so later tests
            // still reach the LIS.
            FieldInfo connection = typeof(LISDB).GetField("_ConnectionString", BindingFlags.NonPublic | BindingFlags.Static);
            string saved = LISDB.Connectionstring;
            connection.SetValue(null, "Server=127.0.0.1,1;uid=sa;pwd=sa;database=LIS;Connect Timeout=1;");
            try
            {
                Assert.StartsWith("ERRORMESSAGE:", LISDB.Out_TJ_num("冯标本", "XCG", "17", "男", "40"));
            }
            finally
            {
                connection.SetValue(null, saved);
            }
        }

        [Fact]
        public void SpecimenNumber_EmptyWhileNoBNumberExists()
        {
            // Every B number is saved and removed first, so the allocation has no number to
            // continue from.
            DataTable saved = Db.Query(Db.Lis, "select * from TB_SPECIAL_NUMBER where F_SPECIAL_NUMBER like 'B%'");
            Db.Execute(Db.Lis, "delete from TB_SPECIAL_NUMBER where F_SPECIAL_NUMBER like 'B%'");
            try
            {
                // With no B number, Out_TJ_num returns an empty string and writes nothing at all.
                Assert.Equal("", LISDB.Out_TJ_num("陈空号", "XCG", "17", "男", "40"));
                Assert.Equal(0, Db.Query(Db.Lis, "select * from TB_SPECIAL_NUMBER").Rows.Count);
            }
            finally
            {
                foreach (DataRow row in saved.Rows)
                {
                    // The saved rows go back by position into the table's seven columns.
                    Db.Execute(Db.Lis, "insert into TB_SPECIAL_NUMBER values (@p0,@p1,@p2,@p3,@p4,@p5,@p6)", row.ItemArray);
                }
            }
        }

        [Fact]
        public void LabResults_ComeFromTheOutDatabase()
        {
            // Results for a number come back in order with the value kept as text; an unknown
            // number gives an empty table, not null.
            DataTable results = LISDB.UserLISNumGetTJresult("B9");
            Assert.Equal(new[] { "白细胞", "红细胞" }, results.Rows.Cast<DataRow>().Select(r => r["项目名称"].ToString()).ToArray());
            Assert.Equal("11.2", results.Rows[0]["测试结果"]);
            Assert.Equal(0, LISDB.UserLISNumGetTJresult("B999").Rows.Count);
        }

        [Fact]
        public void Connections_QueriesAndExecute()
        {
            Assert.EndsWith("database=LIS;", LISDB.Connectionstring);
            Assert.EndsWith("database=LIS_out;", LISDB.ConnectionString_Out);
            Assert.Equal(1, LISDB.GET_Datatable_LIS_OUT("select distinct 病案号 from _Alrolix where 病案号='B9'").Rows.Count);
            // A failed query gives null here, whereas LIS_Run_sql reports success as "ok" and a
            // failure as the error text.
            Assert.Null(LISDB.GET_Datatable_LIS("select * from no_such_table"));
            Assert.Equal("ok", LISDB.LIS_Run_sql("update tb_equipment set f_name='血球仪' where f_equipment_id='E01'"));
            Assert.Contains("no_such_table", LISDB.LIS_Run_sql("update no_such_table set a=1"));
        }
    }
}
