// Stand-in for the Crystal Reports runtime (CrystalDecisions.CrystalReports.Engine, .Shared,
// .ReportSource): it renders no .rpt layout. A report keeps the text objects that the code sets
// and the tables of its data source, and gives them as plain text to the viewer stand-in.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportObject
    {
        public string Name { get; internal set; }
    }

    public class TextObject : ReportObject
    {
        public string Text { get; set; }
    }

    /// <summary>
    /// Section has no members here, whereas the library's Section carries its name, its format and
    /// its own report objects.
    /// </summary>
    public class Section
    {
    }

    public class ReportObjects
    {
        readonly List<TextObject> items = new List<TextObject>();

        internal IEnumerable<TextObject> Items { get { return items; } }

        /// <summary>The layout is not read, so an object looked up by name is made there to be set.</summary>
        public ReportObject this[string name]
        {
            get
            {
                TextObject found = items.Find(o => o.Name == name);
                if (found == null)
                {
                    found = new TextObject { Name = name };
                    items.Add(found);
                }
                return found;
            }
        }
    }

    public class Sections
    {
        readonly Dictionary<int, Section> items = new Dictionary<int, Section>();

        public Section this[int index]
        {
            get
            {
                Section found;
                if (!items.TryGetValue(index, out found))
                {
                    found = new Section();
                    items[index] = found;
                }
                return found;
            }
        }
    }

    public class ReportDefinition
    {
        public ReportObjects ReportObjects { get; } = new ReportObjects();
        public Sections Sections { get; } = new Sections();
    }

    public class ReportDocument : Component
    {
        DataSet dataSource;

        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();

        public virtual string ResourceName { get; set; }

        public void SetDataSource(DataSet dataSet)
        {
            dataSource = dataSet.Copy();
        }

        /// <summary>Each text object that was set, then each table of the data source with its columns and rows.</summary>
        public string ToText()
        {
            StringBuilder text = new StringBuilder();
            foreach (TextObject item in ReportDefinition.ReportObjects.Items)
            {
                if (item.Text != null)
                {
                    text.Append(item.Name).Append(": ").Append(item.Text).Append("\r\n");
                }
            }
            if (dataSource != null)
            {
                foreach (DataTable table in dataSource.Tables)
                {
                    text.Append("[").Append(table.TableName).Append("]\r\n");
                    List<string> cells = new List<string>();
                    foreach (DataColumn column in table.Columns)
                    {
                        cells.Add(column.ColumnName);
                    }
                    text.Append(string.Join("\t", cells)).Append("\r\n");
                    foreach (DataRow row in table.Rows)
                    {
                        cells.Clear();
                        foreach (object cell in row.ItemArray)
                        {
                            cells.Add(Convert.ToString(cell));
                        }
                        text.Append(string.Join("\t", cells)).Append("\r\n");
                    }
                }
            }
            return text.ToString();
        }
    }

    public class ReportClass : ReportDocument
    {
    }
}

namespace CrystalDecisions.Shared
{
    /// <summary>
    /// ExportOptions is empty here, whereas the library's class holds the export destination and
    /// format settings.
    /// </summary>
    public class ExportOptions
    {
    }
}

namespace CrystalDecisions.ReportSource
{
    using CrystalDecisions.CrystalReports.Engine;

    public class RequestContext
    {
    }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromMinutes(6);
    }

    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        ReportDocument CreateReport();
        string GetCustomizedCacheKey(RequestContext request);
    }
}
