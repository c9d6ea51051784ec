/*
 * Pairs a dispatcher job with the service that queued it, so the dispatcher thread can run the job
 * and then report back.
 */
using QuasaRa.Samples.LearningWcfContracts;

namespace QuasaRa.Samples.LearningWcfService
{
    public class CwlbDispatcherJobWorker
    {
        public CwlbDispatcherJob Job { get; private set; }
        public CwlbDemoDispatcherService Service { get; private set; }

        public CwlbDispatcherJobWorker(CwlbDispatcherJob objJob, CwlbDemoDispatcherService objService)
        {
            this.Job = objJob;
            this.Service = objService;
        }

        /// <summary>
        /// Sleeps for Workload milliseconds on the dispatcher thread. A Workload of 500 delays
        /// every later job by half a second.
        /// </summary>
        public void Execute()
        {
            // Zeit abwarten
            System.Threading.Thread.Sleep(this.Job.Workload);
        }

        /// <summary>
        /// Called after Execute, and passes the job to the service for the client callback.
        /// </summary>
        public void OnFinished()
        {
            this.Service.OnFinished(this.Job);
        }
    }
}
