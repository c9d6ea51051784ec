using System;
using System.Threading;
using System.Xml.Serialization;
using QuasaRa.Samples.LearningWcfContracts;

namespace QuasaRa.Samples.LearningWcfService
{
    public class CwlbJobWorker
    {
        public CwlbJob Job { get; set; }

        public CwlbJobWorker(CwlbJob objJob)
        {
            this.Job = objJob;
        }

        internal void Start()
        {
            this.Job.Status = EwlbJobState.Running;
            ThreadPool.QueueUserWorkItem(DoWork);
        }

        /// <summary>
        /// Diese Methode repräsentiert einen im Pool laufenden Worker.
        /// Der Job-Controller scheduled die Ausführung dieser Methode.
        /// </summary>
        private void DoWork(object objStatus)
        {
            bool bRun = true;
            try
            {
                // Start-Zeitpunkt des Jobs merken.
                lock (CwlbJobController.Synchronize)
                {
                    this.Job.Started = DateTime.Now;
                    // Sicherheit: Ist die Workload ok? Wenn nein, dann Exception... Dann wird der Status auf Fehlerhaft gesetzt.
                    if (this.Job.Workload < 10 || this.Job.Workload > 120)
                    {
                        throw new Exception();
                    }
                }

                // Schleife für die gegebene Zeitspanne ohne Verbrauch von CPU-Zeit - sonst entspricht das Ende
                // des Jobs nicht der gegebenen Zeitspanne, weil noch Restarbeiten abzuarbeiten sind.
                while (bRun)
                {
                    // Nur so lange warten, wie im Job die Zeidauer angegeben ist.
                    // Nach Möglichkeit Threadstoppung mit cpu-Verzögerung, um die CPU zu belasten,
                    // wenn viele Jobs anstehen. ThreadSleep führt eher in einen passiven Zustand wie bei der
                    // Prozessor-Warteschleifen-Implementierung.
                    Thread.SpinWait(10000000);
                    // Einen "Siebten Sinn" für die Abarbeitung simulieren ;-)
                    Thread.Sleep(200);

                    lock (CwlbJobController.Synchronize)
                    {
                        this.Job.Workload -= 1;
                        if (this.Job.Workload <= 0)
                        {
                            // Fertig!
                            bRun = false;
                        }

                        if (this.Job.Status == EwlbJobState.Cancelling)
                        {
                            // Wahnsinnig gemein: Job herausnehmen!
                            bRun = false;
                        }
                    }
                }

                // Abgearbeitet, dem Controller melden
                lock (CwlbJobController.Synchronize)
                {
                    if (this.Job.Status == EwlbJobState.Cancelling)
                    {
                        this.Job.Status = EwlbJobState.Cancelled;
                    }
                    else
                    {
                        this.Job.Status = EwlbJobState.Ended;
                    }
                }
            }
            catch
            {
                lock (CwlbJobController.Synchronize)
                {
                    this.Job.Status = EwlbJobState.Exception;
                }
            }
            finally
            {
                lock (CwlbJobController.Synchronize)
                {
                    this.Job.Ended = DateTime.Now;
                }
            }
        }


    }
}
