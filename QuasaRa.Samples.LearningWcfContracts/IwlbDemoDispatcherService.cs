using System;
using System.ServiceModel;

namespace QuasaRa.Samples.LearningWcfContracts
{
    /// <summary>
    ///     Defines service functions of DPLJ dispatcher service to process delayed job receipt
    /// </summary>
    [ServiceContract( Name = "DemoDispatcherService",
                      Namespace = GwlbGlobals.WcfNamespace,
                      CallbackContract = typeof( IwlbDemoDispatcherCallback ) )]
    public interface IwlbDemoDispatcherService
    {
        /// <summary>
        ///     Defines a one-way service function, in which the client register to update the service
        /// </summary>
        [OperationContract( Name = "Register", IsOneWay = true )]
        void Register( Guid objSenderId );


        /// <summary>
        ///     Defines a one-way service function, in which the client gives its delayed job to the service
        /// </summary>
        [OperationContract( Name = "Execute", IsOneWay = true )]
        void Execute( CwlbDispatcherJob objDispatcherJob );


        /// <summary>
        ///     Defines a one-way service function, in which the client deregister from the service
        /// </summary>
        [OperationContract( Name = "Unregister", IsOneWay = true )]
        void Unregister( Guid objSenderId );
    }
}
