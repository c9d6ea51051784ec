/*
 * Runs a measurement on a background worker and shows its results through a bound view. Start
 * range-checks the byte limit, locks the entry grid and launches the worker. The worker
 * initializes the model, sends a -1 signal that clears the view, and runs four tests in a fixed
 * order. Progress events are handed to the view on the UI thread, and completion shows any error
 * and unlocks the entry. A separate button resolves the remote machine synchronously.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Windows;

namespace QuasaRa.Samples
{    
    public partial class MainWindow : Window
    {
        /// <summary>
        /// 16 * 1024 * 1024 bytes; larger inputs are rejected before a run starts.
        /// </summary>
        private const int MAX_BYTES = 16777216;  // Limit des Testsystems

        private bool                    _bExcludeFirst      = false;        
        private int                     _iMaxByte;

		private BackgroundWorker		Worker {get; set;}
        public CwlbMeasurementModel     MeasurementModel    { get; private set; }
        public CwlbMeasurementView      MeasurementView     { get; private set; }
        
        public MainWindow()
        {
            MeasurementModel    = new CwlbMeasurementModel();
            MeasurementView     = new CwlbMeasurementView(MeasurementModel);
            this.DataContext    = MeasurementView;

            InitializeComponent();
        }        
        
        private void Start_Clicked(object sender, RoutedEventArgs e)
        {
            try 
            {
                //
                // Parameter einlesen und prüfen
                //

                if (string.IsNullOrWhiteSpace(_tbMaxBytes.Text))
                {
                    // An empty or whitespace box means 1 * 1024 * 1024 = 1048576 bytes.
                    _iMaxByte           = 1 * 1024 * 1024;
                }
                else
                {
                    // Non-numeric or out-of-int-range text throws here; the catch below shows the
                    // message, and the grid is still enabled because it is disabled only later.
                    _iMaxByte           = Convert.ToInt32(_tbMaxBytes.Text);
                }
                
                if (_iMaxByte > MAX_BYTES)
                {
                    MessageBox.Show(string.Format("Die maximale Anzahl zu verarbeitende Bytes ist mit {0} Bytes festgelegt.", MAX_BYTES),
                                    this.Title,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Asterisk);
                    return;
                }
                
                // The accepted range is 64 to 16777216 inclusive: 64 passes, 63 is rejected.
                if (_iMaxByte < 64)
                {
                    MessageBox.Show("Die minimale Anzahl zu verarbeitende Bytes ist mit 64 Bytes festgelegt.",
                        this.Title,
                        MessageBoxButton.OK,
                        MessageBoxImage.Asterisk);
                    return;
                }
                
                //
                // Steuerung der Eingabe
                //
                _gridEntry.IsEnabled= false;
                _tbStatus.Text      = "Messung läuft";

                // Copied into a field because DoWork runs off the UI thread, where WPF controls
                // can't be read; an undetermined checkbox counts as false.
                _bExcludeFirst      = _chkExcludeFirst.IsChecked ?? false;

                //
                // Ein Background-Worker wird benötigt damit die Measurement View upgedatet werden kann.
                //
                CreateBackgroundWorker();
                Worker.RunWorkerAsync();
             }
             catch (Exception ex)
             {
                MessageBox.Show(ex.Message,
                                this.Title, 
                                MessageBoxButton.OK, 
                                MessageBoxImage.Error);
            }
        }

        private void CreateBackgroundWorker()
        {
            // A new worker with freshly attached handlers is built for every run; the grid stays
            // disabled until completion, so Start can't launch a second run meanwhile.
            Worker = new BackgroundWorker();
            
            Worker.DoWork                   +=Worker_DoWork;
            Worker.ProgressChanged          +=Worker_ProgressChanged;
            Worker.RunWorkerCompleted       +=Worker_RunWorkerCompleted;
            
            // Must be true, or ReportProgress throws InvalidOperationException.
            Worker.WorkerReportsProgress    =true;
            Worker.WorkerSupportsCancellation=true;
        }

        /// <summary>
        /// Hier wird die eigentliche Test-Arbeit des CwlbMeasurement
        /// Objektes gestartet.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The model gets the worker so it can report progress itself; an exception here or in
            // a test ends DoWork and arrives in RunWorkerCompleted as e.Error.
            MeasurementModel.InitializeMeasurement(Worker,_iMaxByte,_bExcludeFirst);
            //
            // Clear
            //
            Worker.ReportProgress(-1);
            System.Threading.Thread.Sleep(500);

            //
            // Messungen
            //
            MeasurementModel.Test1DomainInprocess               (1);    // Inprocess, Domain
            // The tests run one after another on the worker thread, taking the values 1, 26, 51
            // and 76.
            MeasurementModel.Test2DomainsInprocess              (26);   // Inprocess, 2 Domains
            MeasurementModel.Test1MachineOutOfProcess           (51);   // Outprocess, 1 Machine
            MeasurementModel.Test2MachinesOutOfProcess          (76);   // Outprocess  2 Machines
        }

        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // This handler runs on the UI thread, since the worker was started from it, so the
            // view's observable lists can be changed here.
            if (e.ProgressPercentage == -1)
            {
                // Initialisieren
                MeasurementView.Clear();
                _pgrWork.Value = 0;
            }
            else
            {
                // A progress value of 1 is dropped, even if it carries a user state.
                if(e.ProgressPercentage == 1)
                {
                    return;
                }

                if(e.UserState is CwlbModelChangedEventArgs)
                {
                    MeasurementView.Progress(e.UserState as CwlbModelChangedEventArgs);
                }
            }       
		}

        /// <summary>
        /// Runs whether the work ended normally or with an error; an error is shown here.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        { 
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message,
                                this.Title, 
                                MessageBoxButton.OK, 
                                MessageBoxImage.Error);
            }
            // freigeben
            _gridEntry.IsEnabled= true;
            // Unlocking follows the error box unconditionally, so a failed run still leaves the
            // window ready for the next start.
            _tbStatus.Text      = "Bereit";
            _pgrWork.Value      = 0;
        }
                
        /// <summary>
        /// Prüft ob die gewünschte Maschine erreichbar ist und stellt diese Info in der Darstellung zur Verfügung
        /// Nachteil: Blockiert Benutzerschnittstelle
        /// </summary>        
        private void Button_Check_ServerClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                string              strMachineName  = MeasurementView.RemoteMachineName;
                // The name is passed by ref so the lookup can return a name along with the
                // address.
                IPAddress           objAddress      = CwlbMeasurementModel.GetIpAddressRemoteMachine(MeasurementModel.IpAddressRemoteMachine, ref strMachineName);
                
                if(Equals(objAddress,IPAddress.None))
                {
                    MessageBox.Show("Die gesuchte Maschine wurde nicht gefunden.",
                                    this.Title,MessageBoxButton.OK,MessageBoxImage.Information);
                }
                else
                {
                    // Writing through the view's setters updates the model and raises change
                    // notifications, so the bound fields show the resolved values.
                    MeasurementView.RemoteMachineName   = strMachineName;
                    MeasurementView.IpAddressRemoteMachine = objAddress.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,
                                this.Title, 
                                MessageBoxButton.OK, 
                                MessageBoxImage.Error);
            }  
        }       
	}
}
