/*
 * Covers the final report screen and the cached report components. The first test logs in, opens
 * PrintReport for visit 1 through Ui.Start, turns the embedded viewer into text, prints twice and
 * then prints and closes; it checks the text, the file each print writes and the visit's printed
 * fields. The second test places each cached component in a Container so it has a Site, and checks
 * that the report it creates is of the right class and shares that Site.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lorveto._6;
using Lorveto._6.BasicClass;
using Xunit;

namespace Lorveto.Tests
{
    /// <summary>The final report and the report components.</summary>
    public class PrintReportTests
    {
        [Fact]
        public void Report_ShowsTheVisit_PrintMarksItPrinted()
        {
            // The login sets the name that printing records as the printer of the visit.
            DB.ISHaveSystemUser("admin", "123");
            // Deleting the file first means any file read later was written during this run.
            File.Delete("PrintReport.txt");
            string shown = null, printedAgain = null;
            int previews = 0;
            Ui.Start(f =>
            {
                // The viewer is the first child of the form's third control; Ui.Report renders it
                // as "Field: value" lines and tab-separated table rows.
                shown = Ui.Report(f.Controls[2].Controls[0]);
                // print keeps the form open with its preview, for another print
                Button print = f.Controls.OfType<Button>().First(b => b.Text == "打印");
                print.PerformClick();
                // Read after the first print: still one preview, so printing neither closes nor
                // duplicates it.
                previews = f.Controls[2].Controls.Count;
                // Deleting between the two prints proves the second print writes the file again,
                // with the same text.
                File.Delete("PrintReport.txt");
                print.PerformClick();
                printedAgain = File.ReadAllText("PrintReport.txt");
                Ui.Button(f, "打印并关闭").PerformClick();
            }, "admin", "123", "PrintReport", "1");

            // The examinee's fields come one per line, with the age expected as the current year
            // minus 1980.
            Assert.Contains("Text45: 李四\r\nText43: 男\r\nText44: " + (DateTime.Now.Year - 1980) + "\r\nText42: 示例公司\r\nText34: 1\r\n", shown);
            Assert.Contains("Text2: *1*", shown);
            Assert.Contains("Text26: 示例医院体检报告单", shown);
            Assert.Contains("Text31: 示例医院 体检中心 电话010-12345678 网站:www.example.org  示例软件 体检系统6.0", shown);
            Assert.Contains("内科\t2026-12-01 09:00:00\t张医生\t血压偏高", shown);
            Assert.Contains("心率\t72\t次/分\t-\t-\t测量\t内科", shown);
            // The summary table numbers each line as (1)、, (2)、 and so on.
            Assert.Contains("[DataTable3]\r\n内容\r\n(1)、血压偏高\r\n(2)、建议低盐饮食\r\n", shown);
            Assert.Equal(shown, File.ReadAllText("PrintReport.txt"));
            Assert.Equal(1, previews);
            Assert.Equal(shown, printedAgain);
            // Only after print-and-close is the visit marked over, with a printer name and a print
            // time.
            DataRow visit = Db.Query(Db.Main, "select _ISover,_DR_print,_time_print from _sufferer_times where _Myid=1").Rows[0];
            Assert.Equal(true, visit["_ISover"]);
            Assert.Equal("张医生", visit["_DR_print"]);
            Assert.NotEqual("", visit["_time_print"].ToString());
        }

        [Fact]
        public void CachedReports_CreateTheirReports()
        {
            // Adding the components to a Container gives each of them a Site, which CreateReport
            // passes on to the report it builds.
            Container container = new Container();
            CachedPrintReport cachedReport = new CachedPrintReport();
            CachedGuidelines cachedGuidelines = new CachedGuidelines();
            container.Add(cachedReport);
            container.Add(cachedGuidelines);
            Lorveto._6.PrintReport report = Assert.IsType<Lorveto._6.PrintReport>(cachedReport.CreateReport());
            Assert.Equal("PrintReport.rpt", report.ResourceName);
            Assert.Same(cachedReport.Site, report.Site);
            Guidelines guidelines = Assert.IsType<Guidelines>(cachedGuidelines.CreateReport());
            Assert.Equal("Guidelines.rpt", guidelines.ResourceName);
            Assert.Same(cachedGuidelines.Site, guidelines.Site);
        }
    }
}
