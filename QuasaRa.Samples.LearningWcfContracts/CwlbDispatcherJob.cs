using System;
using System.ComponentModel;

namespace QuasaRa.Samples.LearningWcfContracts
{
    /// <summary>
    ///     Defines a class holding all values, that an object holds,
    ///     when it is send via WCF to a worker service.
    /// </summary>
    public class CwlbDispatcherJob : INotifyPropertyChanged
    {
        /// <summary>
        ///     Contains the ID of the object
        /// </summary>
        private Guid objId;

        /// <summary>
        ///     Contains the name of the object, for debug purpose
        /// </summary>
        private string strName;

        /// <summary>
        ///     Contains the ID of the object which sends the job
        /// </summary>
        private Guid objSender;

        /// <summary>
        ///     Contains the value from 1 to 5 for the workload of the job
        /// </summary>
        private int iWorkload;

        /// <summary>
        ///     Contains the datetime when the job has been sent from the WCF client (dispatcher)
        /// </summary>
        private DateTime objSentFromClient;

        /// <summary>
        ///     Contains the datetime when the job has finished and received from the network
        /// </summary>
        private DateTime objReceivedCallback;

        /// <summary>
        ///     Contains the state of the dispatcher job
        /// </summary>
        private EwlbDispatcherJobState objStatus;

        /// <summary>
        ///     Event for value change detector. (e.g. data binding against the control)
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        ///     Gets or sets the ID of the object
        /// </summary>
        public Guid Id
        {
            get => objId;
            set => objId = value;
        }


        /// <summary>
        ///     Gets or sets the name of the object, for debug purpose
        /// </summary>
        public string Name
        {
            get => strName;
            set => strName = value;
        }


        /// <summary>
        ///     Gets or sets the ID of the object which sends the job
        /// </summary>
        public Guid Sender
        {
            get => objSender;
            set => objSender = value;
        }


        /// <summary>
        ///     Gets or sets the value from 1 to 5 for the workload of the job
        /// </summary>
        public int Workload
        {
            // The setter does not enforce the documented range of 1 to 5; any int, including zero
            // or negative values, is stored as given.
            get => iWorkload;
            set => iWorkload = value;
        }


        /// <summary>
        ///     Gets or sets the datetime when the job has been sent from the WCF client (dispatcher)
        /// </summary>
        public DateTime SentFromClient
        {
            // Together with ReceivedCallback this brackets the round trip, e.g. sent at 10:00:00
            // and called back at 10:00:04 gives a duration of four seconds.
            get => objSentFromClient;
            set => objSentFromClient = value;
        }


        /// <summary>
        ///     Gets or sets the datetime when the job has finished and received from the network
        /// </summary>
        public DateTime ReceivedCallback
        {
            get => objReceivedCallback;
            set => objReceivedCallback = value;
        }


        /// <summary>
        ///     Gets or sets the state of the dispatcher job
        /// </summary>
        public EwlbDispatcherJobState Status
        {
            get => objStatus;
            set => objStatus = value;
        }


        /// <summary>
        ///     Sets the reception time from network
        /// </summary>
        public void SetCallbackTime()
        {
            // The time is set before the status so that listeners notified of either change see
            // both new values; DateTime.Now is local time, unlike any time carried by the sender.
            this.ReceivedCallback = DateTime.Now;
            this.Status = EwlbDispatcherJobState.ReceivedCallback;

            // Reading the event once per line through the null-conditional operator means an empty
            // subscriber list raises nothing and does not throw.
            this.PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( "ReceivedCallback" ) );
            this.PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( "Status" ) );
        }
    }
}
