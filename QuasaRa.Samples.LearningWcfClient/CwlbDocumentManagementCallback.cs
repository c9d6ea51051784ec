namespace QuasaRa.Samples.LearningWcfClient
{
    using System;
    using QuasaRa.Samples.LearningWcfContracts;
    using System.ServiceModel;

    /// <summary>
    /// Callbacks arrive on a WCF I/O thread, not the UI thread, so handlers must marshal to the
    /// dispatcher themselves; MainWindow's handlers do so via Dispatcher.BeginInvoke.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false)]
    internal class CwlbDocumentManagementCallback : IwlbDocumentManagementCallback
    {
        #region Attributes
        /// <summary>
        /// Event that is used to notify the client that a new document has been added.
        /// </summary>
        public event EventHandler<DocumentEventArgs> DocumentAdded = delegate { };

        /// <summary>
        /// Event that is used to notify the client that a document has been removed.
        /// </summary>
        public event EventHandler<DocumentEventArgs> DocumentRemoved = delegate { };
        #endregion

        #region Methods

        /// <summary>
        /// Method that is called by the server if a document has been added.
        /// </summary>
        /// <param name="objDocumentHeader">Reference to the added document.</param>
        public void OnAddedDocument(CwlbDocumentHeader objDocumentHeader)
        {
            // do not check for nulls, and let it cause a nullrefexception if any of the handlers are null
            this.DocumentAdded(this, new DocumentEventArgs
            {
                DocumentHeader = objDocumentHeader
            });
        }


        /// <summary>
        /// Method that is called by the server if a document has been removed.
        /// </summary>
        /// <param name="objDocumentHeader">Reference to the removed document.</param>
        public void OnRemovedDocument(CwlbDocumentHeader objDocumentHeader)
        {
            // do not check for nulls, and let it cause a nullrefexception if any of the handlers are null
            this.DocumentRemoved(this, new DocumentEventArgs
            {
                DocumentHeader = objDocumentHeader
            });
        }
        #endregion
    }
}
