namespace QuasaRa.Samples.LearningWcfContracts
{
    /// <summary>
    ///     Defines possible values of a (dispatcher) job state
    /// </summary>
    public enum EwlbDispatcherJobState
    {
        /// <summary>
        ///     Job is sent from dispatcher
        /// </summary>
        Sent = 0,
        /// <summary>
        ///     Job is received from network
        /// </summary>
        ReceivedCallback = 1
    }
}
