/*
 * Accepts jobs from clients, runs them one by one on a single dispatcher thread, and calls the
 * sending client back when each one finishes. Register stores the caller's callback channel under
 * its sender id, Execute wraps the job together with this service and queues it, and the
 * dispatcher thread later calls OnFinished. OnFinished looks up the sender's channel under the
 * same lock that Register and Unregister use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using QuasaRa.Samples.LearningWcfContracts;

namespace QuasaRa.Samples.LearningWcfService
{
    /// <summary>
    /// One service object serves every call, so all clients share the callback dictionary and the
    /// single dispatcher thread.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class CwlbDemoDispatcherService : IwlbDemoDispatcherService
    {
        private CwlbJobDispatcher _objDispatcher;
        /// <summary>
        /// Needed because WCF calls and the dispatcher thread both touch the dictionary.
        /// </summary>
        private readonly object _objSync = new Object();
        Dictionary<Guid, IwlbDemoDispatcherCallback> _cobjCallbackDictionary =
            new Dictionary<Guid, IwlbDemoDispatcherCallback>();

        public CwlbDemoDispatcherService()
        {
            // Dispatcher anlegen
            _objDispatcher = new CwlbJobDispatcher();
        }

        public void Register(Guid objSenderId)
        {
            // Schnittstelle ermitteln
            IwlbDemoDispatcherCallback objCallbackChannel =
                OperationContext.Current.GetCallbackChannel<IwlbDemoDispatcherCallback>();
            lock (_objSync)
            {
                // Schnittstelle in die Liste eintragen
                if (_cobjCallbackDictionary.ContainsKey(objSenderId))
                {
                    // Registering again with the same id replaces the old channel, so only the
                    // latest connection gets callbacks.
                    _cobjCallbackDictionary[objSenderId] = objCallbackChannel;
                }
                else
                {
                    _cobjCallbackDictionary.Add(objSenderId, objCallbackChannel);
                }
            }
        }

        public void Execute(CwlbDispatcherJob objDispatcherJob)
        {
            // Job an den Dispatcher weitergeben
            _objDispatcher.Add(new CwlbDispatcherJobWorker(objDispatcherJob, this));
        }

        public void Unregister(Guid objSenderId)
        {
            // ggf. aus der Registry nehmen
            lock (_objSync)
            {
                // Schnittstelle aus der Liste entfernen
                if (_cobjCallbackDictionary.ContainsKey(objSenderId))
                {
                    _cobjCallbackDictionary.Remove(objSenderId);
                }
            }
        }

        /// <summary>
        /// Runs on the dispatcher thread. If the sender has unregistered, no notice is sent.
        /// </summary>
        internal void OnFinished(CwlbDispatcherJob objCurrentJob)
        {
            lock (_objSync)
            {
                // Rückmeldung für den Auftraggeber
                if (_cobjCallbackDictionary.ContainsKey(objCurrentJob.Sender))
                {
                    // The callback is made while the lock is held, so Register and Unregister wait
                    // until the client call returns.
                    _cobjCallbackDictionary[objCurrentJob.Sender].OnFinished(objCurrentJob.Id);
                }
            }
        }
    }
}
