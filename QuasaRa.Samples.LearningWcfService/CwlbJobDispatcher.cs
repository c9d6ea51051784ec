/*
 * Runs queued jobs one at a time, in first-in, first-out order, on one background thread. Add
 * enqueues a job and sets _objWorking. The thread waits on that event, dequeues a job under the
 * queue's SyncRoot and resets the event once the queue is empty. It then runs the job and its
 * completion outside the lock, so Add is not blocked while a job runs.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using QuasaRa.Samples.LearningWcfContracts;

namespace QuasaRa.Samples.LearningWcfService
{
    /// <summary>
    /// Der Dispatcher mit einem einzigen Arbeits-Thread
    /// </summary>
    internal sealed class CwlbJobDispatcher
    {
        private Thread _objWorker;

        /// <summary>
        /// Der Dispatcher wird bei der Initialisierung aktiviert.
        /// </summary>
        public ManualResetEvent Run { get; private set; }

        Queue<CwlbDispatcherJobWorker> _cobjJobQueue = new Queue<CwlbDispatcherJobWorker>();

        /// <summary>
        /// Starts unset, so the thread idles until the first Add.
        /// </summary>
        private ManualResetEvent _objWorking = new ManualResetEvent(false);

        public CwlbJobDispatcher()
        {
            // The loop keeps going only while this event stays set.
            Run = new ManualResetEvent(true);
            _objWorker = new Thread(Execute);
            _objWorker.Name = "Dispatcher Single Thread";
            // A background thread does not keep the process alive on shutdown.
            _objWorker.IsBackground = true;
            _objWorker.Start();
        }

        private void Execute(object objStatus)
        {
            CwlbDispatcherJobWorker objJob = null;
            // WaitOne(0) checks the event without blocking.
            while (this.Run.WaitOne(0))
            {
                // The one-second timeout makes an idle thread recheck Run.
                if (this._objWorking.WaitOne(1000))
                {
                    lock (((System.Collections.ICollection)this._cobjJobQueue).SyncRoot)
                    {
                        objJob = this._cobjJobQueue.Dequeue();
                        if (this._cobjJobQueue.Count == 0)
                        {
                            // Done under the same lock as Add's Set, so no job can be enqueued
                            // between the count check and the reset, and no signal is lost.
                            this._objWorking.Reset();
                        }
                    }
                    objJob.Execute();
                    objJob.OnFinished();
                }
            }
        }

        internal void Add(CwlbDispatcherJobWorker objDispatcherJob)
        {
            lock (((System.Collections.ICollection)this._cobjJobQueue).SyncRoot)
            {
                this._cobjJobQueue.Enqueue(objDispatcherJob);
                // Set after the enqueue, so the thread never wakes to an empty queue.
                this._objWorking.Set();
            }
        }
    }
}
