/*
 * Presents one CwlbMeasurementDetail as a read-only row of the detail table. Each visible property
 * reads straight through to the wrapped detail. The detail object itself is marked
 * Browsable(false), so only the values appear as columns.
 */
using System;
using System.ComponentModel;

namespace QuasaRa.Samples
{
	/// <summary>
	/// Eine Zeile der Detailtabelle eines Messfalls.
	/// </summary>
	public class CwlbDetailView : CwlbViewBase
	{
		public CwlbDetailView(CwlbMeasurementDetail objDetail)
		{
			Detail = objDetail;
		}

		/// <summary>
		/// Browsable(false) hides the wrapped object from property-driven views, leaving only the
		/// five values below as columns.
		/// </summary>
		[Browsable(false)]
		public CwlbMeasurementDetail Detail { get; private set; }

		public int      DataLength      { get { return Detail.DataLength; } }
		public int      Roundtrips      { get { return Detail.Roundtrips; } }
		public TimeSpan TimeSpanMinimum { get { return Detail.TimeSpanMinimum; } }
		public TimeSpan TimeSpanMaximum { get { return Detail.TimeSpanMaximum; } }
		/// <summary>
		/// The name keeps the spelling of the detail property it forwards to.
		/// </summary>
		public TimeSpan TimeSpanAvarage { get { return Detail.TimeSpanAvarage; } }
	}
}
