namespace QuasaRa.Samples.LearningWcfContracts
{
    /// <summary>
    ///     Defines possible values of the job state
    /// </summary>
    public enum EwlbJobState
    {
        /// <summary>
        ///     Job is registered
        /// </summary>
        Scheduled = 0,
        /// <summary>
        ///     Job is running
        /// </summary>
        Running = 1,
        /// <summary>
        ///     Job is ended successfully
        /// </summary>
        Ended = 2,
        /// <summary>
        ///     Job has thrown an exception
        /// </summary>
        Exception = 3,
        /// <summary>
        ///     Job delete is received
        /// </summary>
        Cancelling = 4,
        /// <summary>
        ///     Job is removed from list
        /// </summary>
        Cancelled = 5
    }
}
