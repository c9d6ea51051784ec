using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace QuasaRa.Samples.LearningWcfContracts
{
    /// <summary>
    ///     Defines service functions of DPLJ Worker service
    /// </summary>
    [ServiceContract( Name = "DemoWorkerService",
                      Namespace = GwlbGlobals.WcfNamespace )]
    public interface IwlbDemoWorkerService : IDisposable
    {
        /// <summary>
        ///     Defines the service function as a request-response method
        /// </summary>
        [OperationContract( Name = "GetAllJobs" )]
        List<CwlbJob> GetAllJobs();


        /// <summary>
        ///     Defines the service function as a request-response method
        /// </summary>
        [OperationContract( Name = "RegisterJob" )]
        void RegisterJob( CwlbJob objJob );


        /// <summary>
        ///     Defines the service function as a request-response method
        /// </summary>
        [OperationContract( Name = "DeleteJob" )]
        bool DeleteJob( Guid objJobId );
    }
}
