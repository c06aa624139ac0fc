/*
 * Exercises the SolveVia utility classes: the encrypted settings file, the text and log file
 * helpers, the query wrapper, the connection-string builder, MD5, CPU id and system information.
 * The system checks compare results against Linux's /proc files and the root drive, allowing set
 * margins for values that change between reads. Each test that makes files deletes them first, so
 * it starts from an empty state.
 */
using System;
using System.IO;
using System.Linq;
using SolveVia;
using Xunit;

namespace Lorveto.Tests
{
    /// <summary>The vendor's utility library.</summary>
    public class SolveViaTests
    {
        static string Here(string name)
        {
            // Files are located under the application base directory, where TXT_Setting also
            // places a bare file name, as the read of Test.REB shows.
            return AppDomain.CurrentDomain.SetupInformation.ApplicationBase + name;
        }

        [Fact]
        public void Settings_RoundTripThroughTheEncryption()
        {
            File.Delete(Here("Test.REB"));
            TXT_Setting.WriteStting("Test.REB", "Name", "体检 中心");
            TXT_Setting.WriteStting("Test.REB", "Other", "2");
            // Writing a key that already exists replaces its value and leaves the other keys as
            // they are.
            TXT_Setting.WriteStting("Test.REB", "Name", "新值");
            Assert.Equal("新值", TXT_Setting.ReadSetting("Test.REB", "Name"));
            Assert.Equal("2", TXT_Setting.ReadSetting("Test.REB", "Other"));
            // A key that is not in the file reads as null.
            Assert.Null(TXT_Setting.ReadSetting("Test.REB", "Missing"));
            string stored = File.ReadAllText(Here("Test.REB"));
            // Keys are stored in plain text followed by a tab; the value after the tab is not the
            // plain text.
            Assert.StartsWith("Name\t", stored);
            Assert.DoesNotContain("新值", stored);

            // a line without a tab is passed over, and a value that is not the cipher's text reads as "false"
            File.AppendAllText(Here("Test.REB"), "没有制表符的一行\r\nBroken\t不是密文\r\n");
            Assert.Equal("新值", TXT_Setting.ReadSetting("Test.REB", "Name"));
            Assert.Equal("false", TXT_Setting.ReadSetting("Test.REB", "Broken"));
        }

        [Fact]
        public void TextFiles_AppendCreateAndRead()
        {
            string path = Here("text.txt");
            File.Delete(path);
            // Reading a file that is not there gives null; InsertFile appends and creates the file
            // when needed.
            Assert.Null(TXT_FILE.readTXT(path));
            Assert.True(TXT_FILE.InsertFile(path, "a"));
            Assert.True(TXT_FILE.InsertFile(path, "b"));
            Assert.Equal("ab", TXT_FILE.readTXT(path));
            // WriteTXT replaces the whole content and reports success as the string "TRUE".
            Assert.Equal("TRUE", TXT_FILE.WriteTXT(path, "c"));
            Assert.Equal("c", TXT_FILE.readTXT(path));
        }

        [Fact]
        public void LogFile_MadeWithItsHeaderThenAppended()
        {
            string folder = Here("testlog/");
            // The folder is removed so that InsLog has to create it and the header.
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
            // An error gives an empty table here, whereas LISDB.GET_Datatable_LIS gives null.
            Assert.Equal(0, DB.GetDatatable(Db.Main, "select * from no_such_table").Rows.Count);
        }

        [Fact]
        public void ConnectionStrings_SqlServerAndOracle()
        {
            DataBase_Connstring connection = new DataBase_Connstring { Path = "127.0.0.1", Userid = "sa", PWD = "p", BD_name = "Lorveto" };
            // With no DB_type set, the SQL Server form is built; "oracle" switches the form and
            // any other type gives null.
            Assert.Equal("Server=127.0.0.1;uid=sa;pwd=p;database=Lorveto;", connection.DataBase_Str);
            connection.DB_type = "oracle";
            Assert.Equal("data source=127.0.0.1;Provider=OracleOLEDB;initial catalog=Lorveto;user id=sa;password=p", connection.DataBase_Str);
            connection.DB_type = "other";
            Assert.Null(connection.DataBase_Str);
        }

        [Fact]
        public void MD5_IsSixteenHexCharacters()
        {
            // A fixed input must give this fixed value of sixteen uppercase hex characters.
            Assert.Equal("AC59075B964B0715", Safe.MD5("123"));
        }

        static long MemInfoMB(string name)
        {
            // A line such as "MemTotal:    16384000 kB" splits into non-empty parts, the second
            // being kilobytes, so 16384000 / 1024 = 16000 MB.
            long kb = long.Parse(File.ReadAllLines("/proc/meminfo").First(l => l.StartsWith(name + ":")).Split(' ').Where(p => p.Length > 0).ElementAt(1));
            return kb / 1024;
        }

        [Fact]
        public void SystemInfo_ReadsThisMachine()
        {
            string cpuinfo = File.ReadAllText("/proc/cpuinfo");
            string model = cpuinfo.Split('\n').FirstOrDefault(l => l.StartsWith("model name"));
            // Checked only when /proc/cpuinfo has the line, since some machines do not show it.
            if (model != null) Assert.Equal(model.Split(':')[1].Trim(), SystemInfo.GetCPUName());
            string mhz = cpuinfo.Split('\n').FirstOrDefault(l => l.StartsWith("cpu MHz"));
            // The MHz text is parsed with the invariant culture and rounded, so 2399.998 must give
            // 2400.
            if (mhz != null) Assert.Equal((int)Math.Round(double.Parse(mhz.Split(':')[1], System.Globalization.CultureInfo.InvariantCulture)), SystemInfo.GetCPUFrequency());
            DriveInfo root = new DriveInfo("/");
            // Drive "C" is matched against the root drive and sizes are in MB; free space may move
            // by 100 MB between the two reads.
            Assert.Equal(root.TotalSize / 1024 / 1024, SystemInfo.GetDiskSize("C"));
            Assert.InRange(SystemInfo.GetFreeDiskSpace("C"), root.TotalFreeSpace / 1024 / 1024 - 100, root.TotalFreeSpace / 1024 / 1024 + 100);
            string[] memory = SystemInfo.GetMemoryStatus().Split('|');
            Assert.Equal(MemInfoMB("MemTotal"), long.Parse(memory[0]));
            Assert.InRange(long.Parse(memory[1]), MemInfoMB("MemAvailable") - 200, MemInfoMB("MemAvailable") + 200);
            // The memory load is the available share in percent rounded to two places, for example
            // 8000 of 16000 MB gives 50.00, and it may differ by 2.
            double press = Math.Round(MemInfoMB("MemAvailable") * 100.0 / MemInfoMB("MemTotal"), 2);
            Assert.InRange(SystemInfo.GetMemoryPress(), press - 2, press + 2);
            Assert.Matches("^[0-9A-F]{16}$", Safe.GetCpuID());
        }
    }
}
