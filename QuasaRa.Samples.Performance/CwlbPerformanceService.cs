#region Using Directives

using System;
using System.Diagnostics;

#endregion 

namespace QuasaRa.Samples
{
    #region Public Classes

    /// <summary>
    /// Service.
    /// </summary>
    public class CwlbPerformanceService : IwlbPerformanceService
    {
        #region Public Constants

        /// <summary>
        /// Named pipe endpoint name.
        /// </summary>
        public static string NAMED_PIPE = "named_pipe";

        /// <summary>
        /// TCP/IP endpoint name.
        /// </summary>
        public static string TCP_IP = "tcp_ip";
        
        /// <summary>
        /// Automation mutex.
        /// </summary>
        public static string AUTOMATION_MUTEX_NAME = "QuasaRa.Samples.LearningWcf.PerformanceTests";

        #endregion

        #region Private Class Constants and Variables

        private static Stopwatch _objStopwatch = Stopwatch.StartNew();

        #endregion

        #region IwlbPerformanceService Methods

        /// <summary>
        /// Modify the contect of the given data class
        /// and return the Data.
        /// </summary>
        /// <param name="objData">Data to modify.</param>
        /// <returns>Modified data.</returns>
        public CwlbDemoData Modify(CwlbDemoData objData)
        {
            // The work is passed to CwlbDemoData, so this service keeps no state between calls.
            return CwlbDemoData.Modify(objData);
        }

        /// <summary>
        /// Get the instance Counter (of ServiceBehavior.InstanceContextMode.PerCall)
        /// </summary>
        /// <returns>Instance Counter</returns>
        public int GetInstanceCounter()
        {
            // Read through the CwlbDemoData type rather than a field here, so the count is shared
            // across calls instead of starting over with each service instance.
            return CwlbDemoData.InstanceCounter;
        }

        /// <summary>
        /// Reset the instance Counter (of ServiceBehavior.InstanceContextMode.PerCall)
        /// </summary>
        public void ResetInstanceCounter()
        {
            // The counter lives on CwlbDemoData, not on this service, so the reset affects every
            // caller and every later GetInstanceCounter call.
            CwlbDemoData.InstanceCounter = 0;
        }

        /// <summary>
        /// Ping from client to server.
        /// </summary>
        /// <returns>Machine name of the server.</returns>
        public string Ping()
        {
            // Returns only the server's machine name, letting a client see which host answered.
            return Environment.MachineName;
        }

        #endregion
    }

    #endregion
}
