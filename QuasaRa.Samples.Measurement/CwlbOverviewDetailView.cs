/*
 * Holds one row of the overview: a data length fixed at construction plus four average durations,
 * one per measurement case. Each setter stores its value and then raises PropertyChanged through
 * CwlbViewBase, so that bound views refresh.
 */
using System;

namespace QuasaRa.Samples
{
	/// <summary>
	/// Eine Zeile der Übersicht: die Mittelwerte der vier Messfälle einer Datenlänge.
	/// </summary>
	public class CwlbOverviewDetailView : CwlbViewBase
	{
		private TimeSpan _tsInProcess;
		private TimeSpan _tsDomainInProcess;
		private TimeSpan _tsProcessLocal;
		private TimeSpan _tsProcessRemote;

		public CwlbOverviewDetailView(int iDataLength)
		{
			DataLength = iDataLength;
		}

		public int DataLength { get; private set; }

		public TimeSpan TimeSpanInProcessAvarage
		{
			get { return _tsInProcess; }
			// The string passed must match the property name exactly, including the spelling
			// Avarage, or bindings listening for this property will not update.
			set { _tsInProcess = value; OnPropertyChanged("TimeSpanInProcessAvarage"); }
		}

		public TimeSpan TimeSpanDomainInProcessAvarage
		{
			get { return _tsDomainInProcess; }
			set { _tsDomainInProcess = value; OnPropertyChanged("TimeSpanDomainInProcessAvarage"); }
		}

		public TimeSpan TimeSpanProcessLocalAvarage
		{
			get { return _tsProcessLocal; }
			set { _tsProcessLocal = value; OnPropertyChanged("TimeSpanProcessLocalAvarage"); }
		}

		public TimeSpan TimeSpanProcessRemoteAvarage
		{
			get { return _tsProcessRemote; }
			set { _tsProcessRemote = value; OnPropertyChanged("TimeSpanProcessRemoteAvarage"); }
		}
	}
}
