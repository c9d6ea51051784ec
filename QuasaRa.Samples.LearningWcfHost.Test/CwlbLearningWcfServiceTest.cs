/*
 * Tests the services of the learning host. The worker service is driven directly through its job
 * API. The dispatcher, the demo service and the document manager are hosted on loopback net.tcp
 * and reached through DuplexChannelFactory proxies. All callbacks go into one CwlbCallback object
 * that holds a BlockingCollection per callback kind, so the test thread waits with a timeout for
 * items added on WCF threads. Each test aborts its proxy and its host when it ends. The worker
 * test disposes the service instead.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using QuasaRa.Samples.LearningWcfContracts;
using QuasaRa.Samples.LearningWcfService;

namespace QuasaRa.Samples.LearningWcfHost.Test
{
    /// <summary>
    /// Testet die Dienste des LearningWcfHost; wo ein Rückruf oder der Operationskontext nötig
    /// ist, werden sie über WCF auf Loopback angeboten.
    /// </summary>
    [TestClass]
    public class CwlbLearningWcfServiceTest
    {
        /// <summary>
        /// This is the timeout for each callback the tests expect. A missing callback fails the
        /// test instead of hanging it.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        [TestMethod]
        public void WorkerServiceRunsAndDeletesJobs()
        {
            CwlbDemoWorkerService objService = new CwlbDemoWorkerService();
            try
            {
                // Workloads are 10, 5 and 120. The test expects the short job to end, the job with
                // workload 5 to end in Exception, and the long one to be still running.
                CwlbJob objShort = NewJob(10);
                CwlbJob objInvalid = NewJob(5);
                CwlbJob objLong = NewJob(120);
                objService.RegisterJob(objShort);
                objService.RegisterJob(objInvalid);
                objService.RegisterJob(objLong);
                Assert.AreEqual(EwlbJobState.Scheduled, objShort.Status);
                Assert.IsFalse(objService.DeleteJob(Guid.NewGuid()), "Ein unbekannter Job kann nicht gelöscht werden.");

                // Der Zeitgeber des Controllers startet die Jobs nach 10 Sekunden.
                Assert.IsTrue(SpinWait.SpinUntil(() => objShort.Status == EwlbJobState.Ended, TimeSpan.FromSeconds(40)));
                // The other two states are read only after the short job has ended.
                Assert.AreEqual(EwlbJobState.Exception, objInvalid.Status);
                Assert.AreEqual(EwlbJobState.Running, objLong.Status);

                // A running job cannot be deleted, but an ended one can. Afterwards only the
                // invalid job and the long job remain, in any order, since AreEquivalent ignores
                // order.
                Assert.IsFalse(objService.DeleteJob(objLong.Id), "Ein laufender Job wird nicht gelöscht.");
                Assert.IsTrue(objService.DeleteJob(objShort.Id));
                CollectionAssert.AreEquivalent(new[] { objInvalid.Id, objLong.Id }, objService.GetAllJobs().Select(objJob => objJob.Id).ToArray());
            }
            finally
            {
                // Bricht den langen Job ab und wartet auf ihn.
                objService.Dispose();
            }
        }

        [TestMethod]
        public void DispatcherServiceCallsBackUntilUnregistered()
        {
            // One callback object serves the whole test and implements all three callback
            // contracts.
            CwlbCallback objCallback = new CwlbCallback();
            ServiceHost objHost = Host(typeof(CwlbDemoDispatcherService), typeof(IwlbDemoDispatcherService), "net.tcp://localhost:4745/DemoDispatcherService");
            try
            {
                IwlbDemoDispatcherService objProxy = DuplexChannelFactory<IwlbDemoDispatcherService>.CreateChannel(
                    objCallback, new NetTcpBinding(SecurityMode.None), new EndpointAddress("net.tcp://localhost:4745/DemoDispatcherService"));
                Guid objSender = Guid.NewGuid();
                CwlbDispatcherJob objJob = new CwlbDispatcherJob { Id = Guid.NewGuid(), Sender = objSender, Workload = 5 };
                // The sender registers before executing. The second Execute after Unregister must
                // then produce no callback.
                objProxy.Register(objSender);
                objProxy.Execute(objJob);
                Guid objDone;
                Assert.IsTrue(objCallback.Done.TryTake(out objDone, Wait));
                Assert.AreEqual(objJob.Id, objDone);

                objProxy.Unregister(objSender);
                objProxy.Execute(new CwlbDispatcherJob { Id = Guid.NewGuid(), Sender = objSender, Workload = 5 });
                // The shorter wait is used because no item is expected here. The full Wait would
                // only slow the test down.
                Assert.IsFalse(objCallback.Done.TryTake(out objDone, TimeSpan.FromSeconds(2)), "Nach Unregister kommt kein Rückruf.");
                ((IClientChannel)objProxy).Abort();
            }
            finally
            {
                objHost.Abort();
            }
        }

        [TestMethod]
        public void DemoServicePingActionsAndTimeCallbacks()
        {
            CwlbCallback objCallback = new CwlbCallback();
            ServiceHost objHost = Host(typeof(CwlbDemoServicePerSession), typeof(IwlbDemoService), "net.tcp://localhost:4743/DemoService");
            try
            {
                IwlbDemoService objProxy = DuplexChannelFactory<IwlbDemoService>.CreateChannel(
                    objCallback, new NetTcpBinding(SecurityMode.None), new EndpointAddress("net.tcp://localhost:4743/DemoService"));

                // A Load of 1024 gives 1024 bytes back. ServerName equals the local machine name
                // because the host runs in this process.
                CwlbPing objPing = objProxy.Ping(new CwlbPing { ClientName = "Test", Load = 1024, ClientSent = DateTime.UtcNow });
                Assert.AreEqual(Environment.MachineName, objPing.ServerName);
                Assert.AreEqual(1024, objPing.Data.Length);

                // The test expects 5 values, each at least 1 and below 10.
                int[] aiValues = objProxy.LongTermAction(0, 5, 1, 10);
                Assert.AreEqual(5, aiValues.Length);
                Assert.IsTrue(aiValues.All(iValue => iValue >= 1 && iValue < 10));

                // After Register, the time callbacks arrive, and two of them are taken before
                // Unregister.
                objProxy.Register();
                DateTime dtTime;
                Assert.IsTrue(objCallback.Times.TryTake(out dtTime, Wait));
                Assert.IsTrue(objCallback.Times.TryTake(out dtTime, Wait));
                objProxy.Unregister();

                // This uses the Begin/End pair through the proxy. A Load of 4 returns 4 values,
                // each at least 5 and below 9.
                CwlbAsyncData objData = objProxy.EndLongTermActionFull(objProxy.BeginLongTermActionFull(new CwlbAsyncData { Duration = 1, Load = 4, MinimalValue = 5, MaximalValue = 9 }, null, null));
                Assert.AreEqual(4, objData.Data.Length);
                Assert.IsTrue(objData.Data.All(iValue => iValue >= 5 && iValue < 9));

                // Der Rückruf an WCF kommt erst, wenn die Verarbeitung abgeschlossen ist.
                bool bCompleted = false;
                // The completion callback sets this event and records IsCompleted. The test waits
                // on the event before it reads bCompleted.
                ManualResetEvent objCalled = new ManualResetEvent(false);
                // The scope makes OperationContext.Current available on this thread for the
                // service instance created directly below.
                using (new OperationContextScope((IContextChannel)objProxy))
                {
                    new CwlbDemoServicePerSession().BeginLongTermActionFull(new CwlbAsyncData { Duration = 1, Load = 1 },
                        objResult => { bCompleted = objResult.IsCompleted; objCalled.Set(); }, null);
                }
                Assert.IsTrue(objCalled.WaitOne(Wait));
                Assert.IsTrue(bCompleted);
                ((IClientChannel)objProxy).Abort();
            }
            finally
            {
                objHost.Abort();
            }
        }

        [TestMethod]
        public void DocumentManagerRegistersListsAndRemovesDocuments()
        {
            CwlbCallback objCallback = new CwlbCallback();
            // This endpoint uses the default NetTcpBinding, not the SecurityMode.None binding from
            // the Host helper, and the client below matches it.
            ServiceHost objHost = new ServiceHost(typeof(CwlbDocumentManager));
            objHost.AddServiceEndpoint(typeof(IwlbDocumentManager), new NetTcpBinding(), "net.tcp://localhost:4741/DocumentManager");
            objHost.Open();
            try
            {
                IwlbDocumentManager objProxy = DuplexChannelFactory<IwlbDocumentManager>.CreateChannel(
                    objCallback, new NetTcpBinding(), new EndpointAddress("net.tcp://localhost:4741/DocumentManager"));
                // Der Upload legt die Datei unter einer temporären Id im Ordner Upload ab.
                string strId = new CwlbDocumentStream().UploadDocument(new MemoryStream(new byte[] { 1, 2, 3 }));
                // Size 3 matches the three bytes uploaded above.
                CwlbDocumentHeader objHeader = new CwlbDocumentHeader { Id = strId, Name = "Dokument.txt", Size = 3 };

                objProxy.RegisterDocument(objHeader);
                CwlbDocumentHeader objAdded;
                // RegisterDocument must raise the Added callback, and the document must then
                // appear in the list with its size.
                Assert.IsTrue(objCallback.Added.TryTake(out objAdded, Wait));
                Assert.AreEqual("Dokument.txt", objAdded.Name);
                Assert.AreEqual(3, objProxy.GetDocumentList().Single(objDocument => objDocument.Name == "Dokument.txt").Size);

                objProxy.RemoveDocument(objHeader);
                CwlbDocumentHeader objRemoved;
                Assert.IsTrue(objCallback.Removed.TryTake(out objRemoved, Wait));
                Assert.IsFalse(objProxy.GetDocumentList().Any(objDocument => objDocument.Name == "Dokument.txt"));

                string strOther = new CwlbDocumentStream().UploadDocument(new MemoryStream(new byte[] { 4 }));
                // A name containing a parent-directory segment must be rejected. ThrowsExactly
                // demands a plain FaultException, not a typed FaultException<T>.
                Assert.ThrowsExactly<FaultException>(() => objProxy.RegisterDocument(new CwlbDocumentHeader { Id = strOther, Name = @"..\x" }));
                ((IClientChannel)objProxy).Abort();
            }
            finally
            {
                objHost.Abort();
            }
        }

        private static CwlbJob NewJob(int iWorkload)
        {
            // The job name is built from the workload, and SendToService is set to the local time
            // now.
            return new CwlbJob { Id = Guid.NewGuid(), Name = "Job " + iWorkload, Workload = iWorkload, SendToService = DateTime.Now };
        }

        /// <summary>
        /// Opens a host on a SecurityMode.None net.tcp endpoint. The caller owns the host and must
        /// abort it.
        /// </summary>
        private static ServiceHost Host(Type typeService, Type typeContract, string strAddress)
        {
            ServiceHost objHost = new ServiceHost(typeService);
            objHost.AddServiceEndpoint(typeContract, new NetTcpBinding(SecurityMode.None), strAddress);
            objHost.Open();
            return objHost;
        }

        /// <summary>
        /// Sammelt die Rückrufe aller drei Rückrufverträge.
        /// </summary>
        [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
        private class CwlbCallback : IwlbDemoDispatcherCallback, IwlbDemoServiceCallback, IwlbDocumentManagementCallback
        {
            /// <summary>
            /// BlockingCollection lets the test thread block in TryTake until a callback thread
            /// adds an item or the wait runs out.
            /// </summary>
            public BlockingCollection<Guid> Done = new BlockingCollection<Guid>();
            public BlockingCollection<DateTime> Times = new BlockingCollection<DateTime>();
            public BlockingCollection<CwlbDocumentHeader> Added = new BlockingCollection<CwlbDocumentHeader>();
            public BlockingCollection<CwlbDocumentHeader> Removed = new BlockingCollection<CwlbDocumentHeader>();

            /// <summary>
            /// Each handler only enqueues its argument. All checks happen on the test thread.
            /// </summary>
            public void OnFinished(Guid objGuid) { Done.Add(objGuid); }
            public void OnTime(DateTime time) { Times.Add(time); }
            public void OnAddedDocument(CwlbDocumentHeader objDocumentHeader) { Added.Add(objDocumentHeader); }
            public void OnRemovedDocument(CwlbDocumentHeader objDocumentHeader) { Removed.Add(objDocumentHeader); }
        }
    }
}
