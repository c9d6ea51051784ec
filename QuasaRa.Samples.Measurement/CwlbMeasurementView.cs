/*
 * Presents a measurement model to data binding. Machine name and address pass straight through to
 * the model, while five observable lists collect result rows. Each progress event finds or creates
 * the overview row for its data length, copies the average into the column for its case, and makes
 * sure that case's own list has a row for the length. The window calls Clear at the start of each
 * run.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace QuasaRa.Samples
{
	public class CwlbMeasurementView : CwlbViewBase
	{
		#region ctors

		/// <summary>
		/// The lists are created once and have private setters, so bindings keep the same list
		/// objects for the life of the view; runs only clear and refill them.
		/// </summary>
		public CwlbMeasurementView(CwlbMeasurementModel objMeasurementModel)
		{
			// speichern
			Model = objMeasurementModel;

			Overview            = new ObservableCollection<CwlbOverviewDetailView>();
			InProcess           = new ObservableCollection<CwlbDetailView>();
			DomainInProcess     = new ObservableCollection<CwlbDetailView>();
			OutOfProcessLocal   = new ObservableCollection<CwlbDetailView>();
			OutOfProcessRemote  = new ObservableCollection<CwlbDetailView>();
		}

		#endregion // ctors

		#region private fields
		private CwlbMeasurementModel                  Model;
		#endregion // private fields

		#region public properties

		public string LocalMachineName
		{
			get { return Model.LocalMachineName; }
		}

		public string IpAddressLocalMachine
		{
			get { return Model.IpAddressLocalMachine; }
		}

		public string IpAddressRemoteMachine
		{
			get 
			{
				return Model.IpAddressRemoteMachine;
			}

			set
			{
				// Writes go to the model first, so a binding that re-reads on the notification
				// gets the new value.
				Model.IpAddressRemoteMachine = value;
				OnPropertyChanged("IpAddressRemoteMachine");
			}
		}

		public string RemoteMachineName
		{
			get 
			{ 
				return Model.RemoteMachineName;
			}

			set
			{
				Model.RemoteMachineName = value;
				OnPropertyChanged("RemoteMachineName");
			}
		}
	

		public                  ObservableCollection<CwlbOverviewDetailView>    Overview            { get; private set; }
		public                  ObservableCollection<CwlbDetailView>            InProcess           { get; private set; }
		public                  ObservableCollection<CwlbDetailView>            DomainInProcess     { get; private set; }
		public                  ObservableCollection<CwlbDetailView>            OutOfProcessLocal   { get; private set; }
		public                  ObservableCollection<CwlbDetailView>            OutOfProcessRemote  { get; private set; }
		#endregion // public properties

		#region control

		internal void Clear()
		{
			Overview.Clear();
			InProcess.Clear();
			DomainInProcess.Clear();
			OutOfProcessLocal.Clear();
			OutOfProcessRemote.Clear();
		}

		/// <summary>
		/// Example: an InProcess event with data length 1024 sets the InProcess average on the 1024
		/// overview row and adds a 1024 row to InProcess if none exists. A case string matching
		/// none of the four names still adds an overview row but sets no average.
		/// </summary>
		internal void Progress(CwlbModelChangedEventArgs objEvent)
		{
			CwlbOverviewDetailView          _overviewNew    = CheckOverviewCollection(Overview,objEvent.Detail);

			if(objEvent.MeasurementCase == "InProcess")
			{			
				_overviewNew.TimeSpanInProcessAvarage       = objEvent.Detail.TimeSpanAvarage;  
				CheckDetailCollection(InProcess,objEvent.Detail);			
				OnPropertyChanged("InProcess");
			}
			else if (objEvent.MeasurementCase == "DomainInProcess")
			{
				_overviewNew.TimeSpanDomainInProcessAvarage = objEvent.Detail.TimeSpanAvarage;
				CheckDetailCollection(DomainInProcess,objEvent.Detail);
				OnPropertyChanged("DomainInProcess");
			}
			else if (objEvent.MeasurementCase == "OutOfProcessLocal")
			{
				_overviewNew.TimeSpanProcessLocalAvarage    = objEvent.Detail.TimeSpanAvarage;
				CheckDetailCollection(OutOfProcessLocal,objEvent.Detail);
				OnPropertyChanged("OutOfProcessLocal");
			}
			else if(objEvent.MeasurementCase == "OutOfProcessRemote")
			{
				_overviewNew.TimeSpanProcessRemoteAvarage   = objEvent.Detail.TimeSpanAvarage; 
			    CheckDetailCollection(OutOfProcessRemote,objEvent.Detail);
				OnPropertyChanged("OutOfProcessRemote");
			}

			// Raised for every event, because the overview row changes whichever case matched.
			OnPropertyChanged("Overview");
        }

		/// <summary>
		/// Rows are keyed by data length alone, so each length has at most one row; new rows are
		/// appended in the order lengths first arrive.
		/// </summary>
		private CwlbOverviewDetailView CheckOverviewCollection(ObservableCollection<CwlbOverviewDetailView> objCollection, CwlbMeasurementDetail objDetail)
		{
			CwlbOverviewDetailView          objFound    = objCollection.FirstOrDefault(item => item.DataLength == objDetail.DataLength);

			if (objFound == null)
			{
				objFound        = new CwlbOverviewDetailView(objDetail.DataLength);
				objCollection.Add(objFound);			
			}

			return objFound;
		}

		/// <summary>
		/// When a row already exists it is returned as is; the new detail object is not stored, so
		/// the row keeps the detail it was created with.
		/// </summary>
		private CwlbDetailView CheckDetailCollection(ObservableCollection<CwlbDetailView> objCollection, CwlbMeasurementDetail objDetail)
		{
			CwlbDetailView          objFound    = objCollection.FirstOrDefault(item => item.Detail.DataLength == objDetail.DataLength);

			if(objFound == null)
			{
				objFound = new CwlbDetailView(objDetail);
				objCollection.Add(objFound);				
				// An empty property name tells INotifyPropertyChanged listeners that every
				// property may have changed.
				OnPropertyChanged("");
			}

			return objFound;
		}

		#endregion // control
	}
}
