using System;

namespace QuasaRa.Samples.LearningWcfContracts
{
    /// <summary>
    ///     Defines a class holding all values, that an object holds,
    ///     when it is send via WCF to a worker service.
    /// </summary>
    public class CwlbJob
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
        ///     Contains the value from 1 to 5 for the workload of the job
        /// </summary>
        private int iWorkload;

        /// <summary>
        ///     Contains the datetime when the job has been sent via WCF
        /// </summary>
        private DateTime objSendToService;

        /// <summary>
        ///     Contains the datetime when the job has been started in the service
        /// </summary>
        private DateTime objStarted;

        /// <summary>
        ///     Contains the datetime when the job has been ended in the service
        /// </summary>
        private DateTime objEnded;

        /// <summary>
        ///     Contains the state of the job
        /// </summary>
        private EwlbJobState objStatus;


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
        ///     Gets or sets the value from 1 to 5 for the workload of the job
        /// </summary>
        public int Workload
        {
            // Like the dispatcher job, the range of 1 to 5 is only documented; the setter stores
            // any int.
            get => iWorkload;
            set => iWorkload = value;
        }


        /// <summary>
        ///     Gets or sets the datetime when the job has been sent via WCF
        /// </summary>
        public DateTime SendToService
        {
            // The three timestamps are expected in the order SendToService, Started, Ended; unset
            // values stay at DateTime.MinValue, which marks a stage that has not been reached yet.
            get => objSendToService;
            set => objSendToService = value;
        }


        /// <summary>
        ///     Gets or sets the datetime when the job has been started in the service
        /// </summary>
        public DateTime Started
        {
            get => objStarted;
            set => objStarted = value;
        }


        /// <summary>
        ///     Gets or sets the datetime when the job has been ended in the service
        /// </summary>
        public DateTime Ended
        {
            // Ended minus Started gives the run time in the service, e.g. started at 10:00:01 and
            // ended at 10:00:06 is five seconds; Started minus SendToService gives the time the
            // job waited.
            get => objEnded;
            set => objEnded = value;
        }


        /// <summary>
        ///     Gets or sets the state of the job
        /// </summary>
        public EwlbJobState Status
        {
            // Status is not updated from the timestamps and has to be set separately; a new
            // instance starts as Scheduled because that member is zero.
            get => objStatus;
            set => objStatus = value;
        }
    }
}
