#region Using Directives

using System.ServiceModel;

#endregion

namespace QuasaRa.Samples
{
    #region Public Classes

    /// <summary>
    /// Service interface.
    /// </summary>
    [ServiceContract]
    public interface IwlbPerformanceService
    {
        #region Methods

        /// <summary>
        /// Modify the contect of the given data class
        /// and return the Data.
        /// </summary>
        /// <param name="objData">Data to modify.</param>
        /// <returns>Modified data.</returns>
        [OperationContract]
        CwlbDemoData Modify(CwlbDemoData objData);

        /// <summary>
        /// Get the instance Counter (of ServiceBehavior.InstanceContextMode.PerCall)
        /// </summary>
        /// <returns>Instance Counter</returns>
        [OperationContract]
        int GetInstanceCounter();

        /// <summary>
        /// Reset the instance Counter (of ServiceBehavior.InstanceContextMode.PerCall)
        /// </summary>
        [OperationContract]
        void ResetInstanceCounter();

        /// <summary>
        /// Ping from client to server.
        /// </summary>
        /// <returns>Machine name of the server.</returns>
        [OperationContract]
        string Ping();

        #endregion
    }

    #endregion
}
