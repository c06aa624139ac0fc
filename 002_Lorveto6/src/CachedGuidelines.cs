/*
 * Wraps the Guidelines report as a component for the Crystal Reports cache: cacheable, not sharing
 * database logon, expiring after the library's default timeout. The setters discard any value, so
 * these settings stay fixed. CreateReport builds a fresh Guidelines whenever the cache needs one.
 */
using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System.ComponentModel;
using System.Drawing;

namespace Lorveto._6
{
  [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
  public class CachedGuidelines : Component, ICachedReport
  {
    public CachedGuidelines()
    {
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool IsCacheable
    {
      get { return true; }
      set {}
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool ShareDBLogonInfo
    {
      get { return false; }
      set {}
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual System.TimeSpan CacheTimeOut
    {
      get {return CachedReportConstants.DEFAULT_TIMEOUT;}
      set {}
    }

    public virtual ReportDocument CreateReport()
    {
      Guidelines guidelines = new Guidelines();
      guidelines.Site = Site;

      return guidelines;
    }

    public virtual string GetCustomizedCacheKey(RequestContext request)
    {
      // Null supplies no request-specific part for the cache key.
      string key = null;

      return key;
    }
  }
}
