namespace QuasaRa.Samples.LearningWcfClient
{
    using System;
    using QuasaRa.Samples.LearningWcfContracts;

    /// <summary>
    /// Class that represents the event args for the document events.
    /// </summary>
    internal class DocumentEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Gets and sets the document header of this event.
        /// </summary>
        public CwlbDocumentHeader DocumentHeader
        {
            // Set by the callback from the server's message; handlers read Name from it, so a null
            // header makes the removal lookup throw.
            get; set;
        }
        #endregion
    }
}
