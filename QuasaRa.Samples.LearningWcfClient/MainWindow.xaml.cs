namespace QuasaRa.Samples.LearningWcfClient
{
    using Microsoft.Win32;
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Windows;
    using QuasaRa.Samples.LearningWcfContracts;

    /// <summary>
    /// Main form to allow the upload/download of a document.
    /// </summary>
    public partial class MainWindow
    {
        #region Constants
        /// <summary>
        /// string const for the download folder
        /// </summary>
        private const string DOWNLOAD = "Download";
        #endregion

        #region Attributes
        /// <summary>
        /// A single worker serves all uploads; RunWorkerAsync throws if an upload is still running
        /// when another is started.
        /// </summary>
        private BackgroundWorker _objBackgroundWorker = new BackgroundWorker();
        #endregion

        #region Properties
        /// <summary>
        /// defines a list of documents that can be displayed in the UI.
        /// </summary>
        public ObservableCollection<CwlbDocumentHeader> DocumentList
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets and sets the document manager proxy.
        /// </summary>
        public IwlbDocumentManager DocumentManager
        {
            get;
            private set;
        }

        #endregion


        #region Constructors
        /// <summary>
        /// Constructs a MainWindow.
        /// </summary>
        public MainWindow()
        {
            // DataContext points at the window itself so the XAML binding to DocumentList
            // resolves; the collection is created before InitializeComponent so the binding finds
            // it on first evaluation.
            this.DataContext = this;
            this.DocumentList = new ObservableCollection<CwlbDocumentHeader>();

            this.InitializeComponent();

            _objBackgroundWorker.WorkerReportsProgress = false;

            _objBackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Method to handle the DoWork event in the background.
        /// </summary>
        /// <param name="sender">BackgroundWorker that triggered the event</param>
        /// <param name="e">Arguments for the event.</param>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Argument is the path chosen in Upload_Clicked; this runs off the UI thread, so it
            // must not touch DocumentList or controls directly.
            string _strFileName = e.Argument as string;
            IwlbDocumentStream _objDocumentStreamProxy = null;

            // Any failure, including file open or server errors, is shown to the user and the
            // stream channel is still closed in finally.
            try
            {
                // create the streamed binding
                NetTcpBinding _objBinding = new NetTcpBinding
                {
                    TransferMode = TransferMode.Streamed,
                    SendTimeout = System.TimeSpan.FromMinutes(20),
                };

                // create the channel to the WCF service
                _objDocumentStreamProxy = ChannelFactory<IwlbDocumentStream>.CreateChannel(
                    _objBinding,
                    new EndpointAddress(Properties.Settings.Default.AddressStream));


                // open the file...
                string _strId;
                using (FileStream _objFileStream = new FileStream(_strFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // and upload it
                    _strId = _objDocumentStreamProxy.UploadDocument(_objFileStream);
                }

                // describe the uploaded document with the id returned by the server
                CwlbDocumentHeader _objDocument = new CwlbDocumentHeader();
                // Size is taken from the local file after upload, so it matches what was sent only
                // if the file did not change meanwhile.
                FileInfo _objFileInfo = new FileInfo(_strFileName);

                _objDocument.Name = _objFileInfo.Name;
                _objDocument.Size = _objFileInfo.Length;
                // The id comes from the stream service; registering it with the manager is what
                // makes other clients see the document through callbacks.
                _objDocument.Id = _strId;

                // let the server know about the document 
                this.DocumentManager.RegisterDocument(_objDocument);
            }
            catch (System.Exception exc)
            {
                // MessageBox is called from the worker thread here, not marshalled to the UI
                // thread.
                ShowException(exc);
            }
            finally
            {
                // Proxy may still be null if channel creation failed; CloseProxy ignores null.
                CloseProxy(_objDocumentStreamProxy as IChannel);
            }
        }

        /// <summary>
        /// Delegate that gets called if the parent window, this MainWindow window/control is loaded and the corresponding event is fired.
        /// Instantiate the CwlbDocumentManagementCallback class, create the duplex WCF protocoll stack,
        /// wait for callbacks and fill the UI with the document list.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // If connecting or listing fails, DocumentManager may be left null or faulted, and
            // later Delete or upload registration will fail with a message.
            try
            {
                // Create the duplex callback object and set the event handler
                CwlbDocumentManagementCallback _objCallback = new CwlbDocumentManagementCallback();
                // Handlers are attached before the channel exists so no callback that arrives
                // during GetDocumentList is missed.
                _objCallback.DocumentAdded += new EventHandler<DocumentEventArgs>(DocumentAdded);
                _objCallback.DocumentRemoved += new EventHandler<DocumentEventArgs>(DocumentRemoved);

                // create the binding
                NetTcpBinding _objBinding = new NetTcpBinding();

                // create the channel from the WCF proxy and client callback proxy to the service
                DocumentManager = DuplexChannelFactory<IwlbDocumentManager>.CreateChannel(
                    _objCallback,
                    _objBinding,
                    new EndpointAddress(Properties.Settings.Default.AddressManagement));

                // get the document list and add every Document to the ObservableCollection
                System.Collections.Generic.List<CwlbDocumentHeader> _objDocumentList = DocumentManager.GetDocumentList();
                // Items arriving by callback during this call may also be in the list, so a
                // document can appear twice.
                _objDocumentList.ForEach(_objDocument => this.DocumentList.Add(_objDocument));
            }
            catch (System.Exception exc)
            {
                ShowException(exc);
            }
        }

        /// <summary>
        /// Shows the message of an exception to the user.
        /// </summary>
        private static void ShowException(System.Exception excObject)
        {
            MessageBox.Show(excObject.Message, "Fehler", MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        /// <summary>
        /// Delegate that gets called if the parent window is closing and the corresponding event is fired.
        /// Close the connection.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // DocumentManager is null if loading failed before the channel was created; CloseProxy
            // handles that.
            CloseProxy(DocumentManager as IChannel);
        }

        /// <summary>
        /// Delegate that gets called if the server calls back SendDocumentAdded.
        /// It adds the document to the GUI.
        /// </summary>
        /// <param name="sender">is the client callback object</param>
        /// <param name="e">transports the <see cref="CwlbDocumentHeader"/>that was added</param>
        private void DocumentAdded(object sender, DocumentEventArgs e)
        {
            // adds the previously sent document from the server to the observablecollection shown on the UI.
            if (Dispatcher.CheckAccess())
            {
                this.DocumentList.Add(e.DocumentHeader);                
            }
            else
            {               
                // Re-queues this same handler on the UI thread, where CheckAccess then succeeds
                // and the add runs.
                EventHandler<DocumentEventArgs> method = DocumentAdded;
                Dispatcher.BeginInvoke(method, new object[] { sender, e });
            }
        }

        /// <summary>
        /// Delegate that gets called if the server calls back SendDocumentRemoved.
        /// It removes the document from the GUI.
        /// </summary>
        /// <param name="sender">is the client callback object</param>
        /// <param name="e">transports the <see cref="CwlbDocumentHeader"/>that should be removed</param>
        private void DocumentRemoved(object sender, DocumentEventArgs e)
        {
            if (Dispatcher.CheckAccess())
            {
                // Documents are matched by Name, not Id; only the first entry with that name is
                // removed, and an unknown name is ignored.
                CwlbDocumentHeader _objheader = this.DocumentList.FirstOrDefault(objheader => objheader.Name == e.DocumentHeader.Name);

                if (_objheader != null)
                {
                    this.DocumentList.Remove(_objheader);
                }
            }
            else
            {
                EventHandler<DocumentEventArgs> method = DocumentRemoved;
                Dispatcher.BeginInvoke(method, new object[] { sender, e });
            }
        }

        /// <summary>
        /// Delegate that gets called if the UI needs to close this window.
        /// </summary>
        private void Exit_Clicked(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Delegate that gets called if the UI initiates uploading a document.
        /// </summary>
        private void Upload_Clicked(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = Properties.Settings.Default.OpenFileFilter;

            if (dialog.ShowDialog().GetValueOrDefault())
            {
                try
                {
                    // The upload runs on the worker so the streamed transfer does not block the UI.
                    this._objBackgroundWorker.RunWorkerAsync(dialog.FileName);
                }
                catch (System.Exception exc)
                {
                    ShowException(exc);
                }
            }
        }

        /// <summary>
        /// Delegate that gets called if the UI initiates deleting a document.
        /// </summary>
        private void Delete_Clicked(object sender, RoutedEventArgs e)
        {
            // No entry selected means nothing happens; the list itself is updated only when the
            // server's removal callback arrives.
            CwlbDocumentHeader _objItem = (_lvFiles.SelectedItem as CwlbDocumentHeader);

            if (_objItem != null)
            {
                try
                {
                    this.DocumentManager.RemoveDocument(_objItem);
                }
                catch (System.Exception exc)
                {
                    ShowException(exc);
                }
            }
        }

        /// <summary>
        /// Delegate that gets called if the UI initiates getting a document from the server.
        /// </summary>
        private void Open_Clicked(object sender, RoutedEventArgs e)
        {
            // Runs on the UI thread, so the whole download blocks the window until it finishes.
            CwlbDocumentHeader _objItem = (_lvFiles.SelectedItem as CwlbDocumentHeader);

            if (_objItem != null)
            {
                IwlbDocumentStream _objDocumentStreamProxy = null;

                try
                {
                    // MaxReceivedMessageSize is raised to 100,000,000,000 bytes (about 100 GB)
                    // because the default 65,536 bytes would reject almost any media file.
                    NetTcpBinding _objBinding = new NetTcpBinding
                    {
                        TransferMode = TransferMode.Streamed,
                        MaxReceivedMessageSize = 100000000000,
                    };

                    // create the channel from the WCF proxy to the service
                    _objDocumentStreamProxy = ChannelFactory<IwlbDocumentStream>.CreateChannel(
                        _objBinding,
                        new EndpointAddress(Properties.Settings.Default.AddressStream));

                    // ensure that the Download folder exists
                    if (Directory.Exists(DOWNLOAD) == false)
                    {
                        // DOWNLOAD is relative, so the folder is created under the process's
                        // current directory.
                        Directory.CreateDirectory(DOWNLOAD);
                    }

                    string _strFileName = System.IO.Path.Combine(DOWNLOAD, _objItem.Name);

                    // the document name must denote a file inside the Download folder
                    string _strDownloadFolder = System.IO.Path.GetFullPath(DOWNLOAD).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar)
                        + System.IO.Path.DirectorySeparatorChar;
                    // A name like "..\x.mp3" resolves outside the folder and is rejected; the
                    // trailing separator stops "Download2\x" matching "Download".
                    if (!System.IO.Path.GetFullPath(_strFileName).StartsWith(_strDownloadFolder, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new InvalidOperationException("Ungültiger Dokumentname: " + _objItem.Name);
                    }

                    // open the file stream
                    using (Stream _objStreamToBeWritten = _objDocumentStreamProxy.DownloadDocument(_objItem.Name))
                    {
                        // FileMode.Create overwrites a previous download of the same name.
                        using (FileStream _objLocalFile = new FileStream(_strFileName, FileMode.Create, FileAccess.Write))
                        {
                            const int BufferSize = 8192;
                            // Copies 8192 bytes at a time; Read returning 0 marks the end of the
                            // server stream.
                            byte[] _arrBytes = new byte[BufferSize];
                            // Read the buffer from the fileStream on the server an write it into the memory brick on the client.
                            int _intCount = _objStreamToBeWritten.Read(_arrBytes, 0, BufferSize);
                            while (_intCount > 0)
                            {
                                _objLocalFile.Write(_arrBytes, 0, _intCount);
                                _intCount = _objStreamToBeWritten.Read(_arrBytes, 0, BufferSize);
                            }
                        }
                    }

                    // play the file downloaded
                    this._mediaElement.Source = new System.Uri(_strFileName, UriKind.Relative);
                    // Manual behaviour is required for Play() to be honoured by the MediaElement.
                    this._mediaElement.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                    this._mediaElement.Play();
                }
                catch (System.Exception exc)
                {
                    ShowException(exc);
                }
                finally
                {
                    CloseProxy(_objDocumentStreamProxy as IChannel);
                }
            }
        }

        /// <summary>
        /// Close the proxy channel
        /// </summary>
        /// <param name="objChannel"><see cref="IChannel"/> object that gets closed</param>
        private static void CloseProxy(IChannel objChannel)
        {
            // Only Opened channels are closed gracefully; Faulted ones must be aborted since Close
            // would throw, and other states are left as they are.
            if (objChannel == null)
            {
                return;
            }

            if (objChannel.State == CommunicationState.Opened)
            {
                objChannel.Close();
            }
            else if (objChannel.State == CommunicationState.Faulted)
            {
                objChannel.Abort();
            }
        }
        #endregion
    }
}
