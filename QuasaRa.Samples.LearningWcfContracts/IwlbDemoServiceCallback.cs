using System;
using System.ServiceModel;

namespace QuasaRa.Samples.LearningWcfContracts
{
    /// <summary>
    ///     Defines callback function, used by the service
    /// </summary>
    public interface IwlbDemoServiceCallback
    {
        /// <summary>
        ///     Defines a one-way function to notify subscribed clients, called by a timer in the service
        /// </summary>
        [OperationContract( Name = "OnTime", IsOneWay = true )]
        void OnTime( DateTime time );
    }
}
