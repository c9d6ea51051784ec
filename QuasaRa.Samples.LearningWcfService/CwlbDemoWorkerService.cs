/*
 * Exposes the job controller's list, register and delete operations over WCF and passes each call
 * through unchanged. Because the service is a single instance, one controller and its start timer
 * serve every client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuasaRa.Samples.LearningWcfContracts;
using System.ServiceModel;

namespace QuasaRa.Samples.LearningWcfService
{
    [ServiceBehavior(InstanceContextMode = System.ServiceModel.InstanceContextMode.Single)]
    public class CwlbDemoWorkerService : IwlbDemoWorkerService, IDisposable
    {
        private CwlbJobController _objJobController = new CwlbJobController();

        public List<CwlbJob> GetAllJobs()
        {
            return _objJobController.GetAllJobs();
        }

        public void RegisterJob(CwlbJob objJob)
        {
            _objJobController.RegisterJob(objJob);
        }

        public bool DeleteJob(Guid objJobId)
        {
            return _objJobController.DeleteJob(objJobId);
        }

        /// <summary>
        /// Blocks the caller, polling every 500 ms, until no job is Running or Cancelling.
        /// </summary>
        public void Dispose()
        {
            // Controller freigeben.
            _objJobController.Dispose();
        }
    }
}
