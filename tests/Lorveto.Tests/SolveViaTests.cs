using System;
using System.IO;
using SolveVia;
using Xunit;

namespace Lorveto.Tests
{
    /// <summary>The vendor's utility library.</summary>
    public class SolveViaTests
    {
        static string Here(string name)
        {
            return AppDomain.CurrentDomain.SetupInformation.ApplicationBase + name;
        }

        [Fact]
        public void Settings_RoundTripThroughTheEncryption()
        {
            File.Delete(Here("Test.REB"));
            TXT_Setting.WriteStting("Test.REB", "Name", "体检 中心");
            TXT_Setting.WriteStting("Test.REB", "Other", "2");
            TXT_Setting.WriteStting("Test.REB", "Name", "新值");
            Assert.Equal("新值", TXT_Setting.ReadSetting("Test.REB", "Name"));
            Assert.Equal("2", TXT_Setting.ReadSetting("Test.REB", "Other"));
            Assert.Null(TXT_Setting.ReadSetting("Test.REB", "Missing"));
            string stored = File.ReadAllText(Here("Test.REB"));
            Assert.StartsWith("Name\t", stored);
            Assert.DoesNotContain("新值", stored);
        }

        [Fact]
        public void TextFiles_AppendCreateAndRead()
        {
            string path = Here("text.txt");
            File.Delete(path);
            Assert.Null(TXT_FILE.readTXT(path));
            Assert.True(TXT_FILE.InsertFile(path, "a"));
            Assert.True(TXT_FILE.InsertFile(path, "b"));
            Assert.Equal("ab", TXT_FILE.readTXT(path));
            Assert.Equal("TRUE", TXT_FILE.WriteTXT(path, "c"));
            Assert.Equal("c", TXT_FILE.readTXT(path));
        }

        [Fact]
        public void LogFile_MadeWithItsHeaderThenAppended()
        {
            string folder = Here("testlog/");
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Assert.Equal("ok", FileLog.InsLog(folder, folder + "day.Log", "类型", "动作1"));
            Assert.Equal("ok", FileLog.InsLog(folder, folder + "day.Log", "类型", "动作2"));
            string[] lines = File.ReadAllLines(folder + "day.Log");
            Assert.Equal("***********AlrolixSoft SystemLogin File**************", lines[0]);
            Assert.EndsWith("]  [类型]:动作1", lines[4]);
            Assert.EndsWith("]  [类型]:动作2", lines[5]);
        }

        [Fact]
        public void Query_GivesRowsOrAnEmptyTableOnError()
        {
            Assert.Equal(3, DB.GetDatatable(Db.Main, "select * from _office").Rows.Count);
            Assert.Equal(0, DB.GetDatatable(Db.Main, "select * from no_such_table").Rows.Count);
        }

        [Fact]
        public void ConnectionStrings_SqlServerAndOracle()
        {
            DataBase_Connstring connection = new DataBase_Connstring { Path = "127.0.0.1", Userid = "sa", PWD = "p", BD_name = "Lorveto" };
            Assert.Equal("Server=127.0.0.1;uid=sa;pwd=p;database=Lorveto;", connection.DataBase_Str);
            connection.DB_type = "oracle";
            Assert.Equal("data source=127.0.0.1;Provider=OracleOLEDB;initial catalog=Lorveto;user id=sa;password=p", connection.DataBase_Str);
            connection.DB_type = "other";
            Assert.Null(connection.DataBase_Str);
        }

        [Fact]
        public void MD5_IsSixteenHexCharacters()
        {
            Assert.Equal("AC59075B964B0715", Safe.MD5("123"));
        }
    }
}
