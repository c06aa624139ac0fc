/*
 * Crystal Reports wrapper for the embedded PrintReport.rpt layout: PrintReport loads that resource
 * and exposes its first five sections by index, and CachedPrintReport is a component usable as a
 * cached report source, creating a fresh PrintReport on each CreateReport call and answering the
 * caching questions with fixed values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;

namespace Lorveto._6
{
	public class PrintReport : ReportClass
	{
		public PrintReport() : 
				base()
		{
            
		}
		
		/// <summary>
		/// The setter ignores assignments, so the report always loads from this resource name.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "PrintReport.rpt";
			}
			set
			{
				// do nothing since this is a read-only property
			}
		}


		
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
		{
			get
			{
				// Sections are indexed from zero: Section1 to Section5 map to indices 0 to 4 and
				// throw if the layout has fewer sections.
				return ReportDefinition.Sections[0];
			}
		}

		
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section2
		{
			get
			{
				return ReportDefinition.Sections[1];
			}
		}

		
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section3
		{
			get
			{
				return ReportDefinition.Sections[2];
			}
		}

		
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section4
		{
			get
			{
				return ReportDefinition.Sections[3];
			}
		}

		
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section5
		{
			get
			{
				return ReportDefinition.Sections[4];
			}
		}
	}

	/// <summary>
	/// Summary description for CachedPrintReport.
	/// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedPrintReport : Component, ICachedReport
	{
		public CachedPrintReport()
		{
			
		}

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // The setters here discard assignments, so caching, shared logon and the timeout
                // cannot be changed through these properties.
                return true;
            }
            set
            {
            }
        }
	
	
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{
			}
		}
	
	
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
			}
		}

		public virtual ReportDocument CreateReport()
		{
			PrintReport printReport = new PrintReport();
            printReport.Site = this.Site;
			return printReport;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
            // Returning null supplies no custom cache key.
            string key = null;
            return key;
		}
	}
}
