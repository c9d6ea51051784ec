using System;
using System.Collections.Generic;
using System.Linq;
using QuasaRa.Samples.LearningWcfContracts;
using System.Timers;

namespace QuasaRa.Samples.LearningWcfService
{
    public class CwlbJobController : IDisposable
    {
        public static readonly Object Synchronize = new Object();

        private Timer _objJobStarter;

        public List<CwlbJobWorker> JobCollection { get; private set; }

        public int MaxRunningJobs { get; private set; }

        public CwlbJobController()
        {
            this.JobCollection = new List<CwlbJobWorker>();
            this.MaxRunningJobs = Environment.ProcessorCount * 2;

            _objJobStarter = new Timer(10000); 
            _objJobStarter.Elapsed += new ElapsedEventHandler(JobStarter_Elapsed); 
            _objJobStarter.Start();
        }

        private void JobStarter_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (Synchronize)
            {
                int iRunningJobs = this.JobCollection.Count(objJobWorker =>
                   objJobWorker.Job.Status == EwlbJobState.Running);

                // Sind noch Ressourcen für Worker frei?
                if (iRunningJobs <= this.MaxRunningJobs)
                {
                    var cobjPlannedJobs = JobCollection.Where(objWorker => objWorker.Job.Status == EwlbJobState.Scheduled)
                        .OrderBy(objWorker => objWorker.Job.SendToService);

                    var cobjStartableJobs = cobjPlannedJobs.Take(MaxRunningJobs - iRunningJobs);
                    foreach (var objJob in cobjStartableJobs)
                    {
                        objJob.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Liefert die aktuell vom Service verwalteten Jobs.
        /// </summary>
        public List<CwlbJob> GetAllJobs()
        {
            // Marshallen auf WCF Job (CwlbJob)
            lock (Synchronize)
            {
                return this.JobCollection.Select(objJobWorker => objJobWorker.Job).ToList();
                
            }
        }

        /// <summary>
        /// Registriert einen neuen Job.
        /// Einstellen eines Workers mit Job in die Worker-Job-Liste.
        /// </summary>
        public void RegisterJob(CwlbJob objJob)
        {
            lock (Synchronize)
            {
                this.JobCollection.Add(new CwlbJobWorker(objJob));
            }
        }

        /// <summary>
        /// Löscht einen Job. 
        /// </summary>
        /// <param name="objJobId">Id des Jobs.</param>
        /// <returns>True, wenn der Job erfolgreich gelöscht wurde. False, wenn der Job nicht gelöscht werden konnte.</returns>
        public bool DeleteJob(Guid objJobId)
        {
            lock (Synchronize)
            {
                // Job mit dieser Id aus der Liste ermitteln (Enumerable...)
                CwlbJobWorker objWorker = JobCollection.FirstOrDefault(objJobWorker => objJobWorker.Job.Id == objJobId);
                if (objWorker == null)
                {
                    return false;
                }
                
                // Den Status des Jobs prüfen.
                switch (objWorker.Job.Status)
                {
                    case EwlbJobState.Scheduled: // Muss nicht abgebrochen werden - kein Thread vorhanden.
                    case EwlbJobState.Ended: // Muss nicht abgebrochen werden - hat erfolgreich geendet.
                    case EwlbJobState.Exception: // Muss nicht abgebrochen werden - hat Probleme gemacht.
                    case EwlbJobState.Cancelled: // Muss nicht abgebrochen werden - wurde bereits abgebrochen.
                        JobCollection.Remove(objWorker);
                        return true;
                        
                    case EwlbJobState.Running:
                        // Besitzt einen Thread in einem Pool. Abbrechen beendet diesen Thread nicht - deshalb werden laufende Jobs
                        // auch nicht gelöscht.
                        return false;
                        
                    default: // Unbekannter Zustand, deshalb auch nicht löschen.
                        return false;
                }
            }
        }

        public void Dispose()
        {
            lock (Synchronize)
            {
                // Jobstarter abschalten, damit er keine neuen Worker-Threads mehr startet.
                _objJobStarter.Stop();
                _objJobStarter.Dispose();

                // Rest der abgeschalteten Jobs ebenfalls abschalten.
                foreach (var objJob in 
                    JobCollection.Where(objWorker => objWorker.Job.Status == EwlbJobState.Running))
                {
                    objJob.Job.Status = EwlbJobState.Cancelling;
                }
            }

            bool bNoMoreRunning = false;
            while (!bNoMoreRunning)
            {
                System.Threading.Thread.Sleep(500);
                lock (Synchronize)
                {
                    // Alle laufenden Worker-Threads beendet? Dann Service runterfahren.
                    int iRunning = this.JobCollection.Count(objWorker => objWorker.Job.Status == EwlbJobState.Running
                        || objWorker.Job.Status == EwlbJobState.Cancelling);
                    if (iRunning == 0)
                    {
                        bNoMoreRunning = true;
                    }
                }
            }
        }
    }
}
