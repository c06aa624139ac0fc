using CrystalDecisions.CrystalReports.Engine;

namespace Lorveto._6
{
	/// <summary>
	/// Strongly typed wrapper for the embedded report "Guidelines.rpt".
	/// </summary>
	public class Guidelines : ReportClass
	{
		public Guidelines() :
				base()
		{
		}

		public override string ResourceName
		{
			get
			{
				return "Guidelines.rpt";
			}
			set
			{
				// do nothing since this is a read-only property
			}
		}
	}
}
