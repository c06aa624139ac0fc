// Stand-in for the Crystal Reports viewer control (CrystalDecisions.Windows.Forms): it shows its
// report as plain text, and PrintReport() stands in for the printer by writing that text to a
// file named after the report (PrintReport.rpt gives PrintReport.txt) in the working folder.
using System;
using System.IO;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        readonly TextBox page = new TextBox();
        object reportSource;

        public CrystalReportViewer()
        {
            page.Multiline = true;
            page.ReadOnly = true;
            page.ScrollBars = ScrollBars.Both;
            page.Dock = DockStyle.Fill;
            Controls.Add(page);
        }

        public int ActiveViewIndex { get; set; }
        public bool DisplayGroupTree { get; set; }
        public bool ShowGroupTreeButton { get; set; }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                ReportDocument report = value as ReportDocument;
                page.Text = report == null ? "" : report.ToText();
            }
        }

        public void PrintReport()
        {
            ReportDocument report = (ReportDocument)reportSource;
            page.Text = report.ToText();
            string name = Path.GetFileNameWithoutExtension(report.ResourceName ?? report.GetType().Name) + ".txt";
            File.WriteAllText(Path.Combine(Environment.CurrentDirectory, name), page.Text);
        }
    }
}
