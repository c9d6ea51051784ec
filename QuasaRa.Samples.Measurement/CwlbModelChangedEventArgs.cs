using System;

namespace QuasaRa.Samples
{
	/// <summary>
	/// Meldet das Ergebnis einer Datenlänge eines Messfalls an die Ansicht.
	/// </summary>
	public class CwlbModelChangedEventArgs : EventArgs
	{
		public CwlbModelChangedEventArgs(string strMeasurementCase, CwlbMeasurementDetail objDetail)
		{
			MeasurementCase = strMeasurementCase;
			Detail          = objDetail;
		}

		public string                MeasurementCase { get; private set; }
		public CwlbMeasurementDetail Detail          { get; private set; }
	}
}
