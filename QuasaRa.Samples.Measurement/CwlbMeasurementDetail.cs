/*
 * Condenses the timed round trips of one data length into a count, a minimum, a maximum and an
 * average. All values are computed once in the constructor and are read-only afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuasaRa.Samples
{
	/// <summary>
	/// Die gewerteten Rundreisen einer Datenlänge in einem Messfall.
	/// </summary>
	public class CwlbMeasurementDetail
	{
		public CwlbMeasurementDetail(int iDataLength, ICollection<TimeSpan> cobjRoundtrips)
		{
			DataLength          = iDataLength;
			// The collection must not be empty: Min and Max on an empty TimeSpan sequence throw
			// InvalidOperationException.
			Roundtrips          = cobjRoundtrips.Count;
			TimeSpanMinimum     = cobjRoundtrips.Min();
			TimeSpanMaximum     = cobjRoundtrips.Max();
			// The average is taken over ticks and then truncated. For example, 10 and 15 ticks
			// average 12.5, which becomes 12 ticks.
			TimeSpanAvarage     = TimeSpan.FromTicks((long)cobjRoundtrips.Average(objTime => objTime.Ticks));
		}

		public int      DataLength      { get; private set; }
		public int      Roundtrips      { get; private set; }
		public TimeSpan TimeSpanMinimum { get; private set; }
		public TimeSpan TimeSpanMaximum { get; private set; }
		public TimeSpan TimeSpanAvarage { get; private set; }
	}
}
