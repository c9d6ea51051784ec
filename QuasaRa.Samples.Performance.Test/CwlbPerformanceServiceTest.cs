/*
 * Runs the performance service end to end over an unsecured NetTcpBinding on localhost port 5679.
 * Before each test a fresh ServiceHost is opened and a client channel is built from the same
 * binding and address, and both are closed again after the test. The tests check what Modify
 * returns, how the instance counter responds to one Modify call, and what Ping answers.
 */
using System;
using System.Linq;
using System.ServiceModel;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace QuasaRa.Samples.Performance.Test
{
    /// <summary>
    /// Testet den Performance-Dienst über TCP auf Loopback, mit der Bindung, die der
    /// PerformanceHost im Modus tcp_ip verwendet (hier auf Port 5679).
    /// </summary>
    [TestClass]
    public class CwlbPerformanceServiceTest
    {
        private ServiceHost _objHost;
        private IwlbPerformanceService _objService;

        [TestInitialize]
        public void OpenService()
        {
            NetTcpBinding objBinding = new NetTcpBinding(SecurityMode.None);
            // Both limits are raised to Int32.MaxValue so that large byte arrays are not rejected
            // by the binding's default reader quota and message size limits.
            objBinding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
            objBinding.MaxReceivedMessageSize = Int32.MaxValue;
            _objHost = new ServiceHost(typeof(CwlbPerformanceService));
            _objHost.AddServiceEndpoint(typeof(IwlbPerformanceService), objBinding, "net.tcp://localhost:5679/LearningWcf");
            // The host is opened before the channel is created, so the first call finds a
            // listening endpoint.
            _objHost.Open();
            // The client reuses the host's binding instance and address, so security mode and
            // quotas match on both sides.
            _objService = ChannelFactory<IwlbPerformanceService>.CreateChannel(objBinding, new EndpointAddress("net.tcp://localhost:5679/LearningWcf"));
        }

        [TestCleanup]
        public void CloseService()
        {
            ((IClientChannel)_objService).Close();
            // The client channel is closed first, so the host is not closed with this test's
            // channel still open.
            _objHost.Close();
        }

        [TestMethod]
        public void ModifyReversesTheBytesAndStampsTheServer()
        {
            // A fixed seed makes the generated data the same on every run.
            CwlbDemoData objData = CwlbDemoData.Create(new Random(7), 1000);
            // The expected bytes are computed from the sent data before the call.
            byte[] abyExpected = objData.BinaryData.Reverse().ToArray();

            CwlbDemoData objResult = _objService.Modify(objData);

            Assert.AreEqual(objData.ID, objResult.ID);
            CollectionAssert.AreEqual(abyExpected, objResult.BinaryData);
            // ServerEntry must be strictly positive, while ServerTime may also be zero.
            Assert.IsTrue(objResult.ServerEntry > TimeSpan.Zero && objResult.ServerTime >= TimeSpan.Zero);
            // Host and test run in the same AppDomain, so the reported server domain name equals
            // the test's own.
            Assert.AreEqual(AppDomain.CurrentDomain.FriendlyName, objResult.ServersAppDomainName);
        }

        [TestMethod]
        public void InstanceCounterCountsDeserializedCopiesUntilReset()
        {
            CwlbDemoData objData = CwlbDemoData.Create(new Random(7), 10);
            // The reset comes first, so the count reflects only the Modify call that follows.
            _objService.ResetInstanceCounter();
            Assert.AreEqual(0, _objService.GetInstanceCounter());
            _objService.Modify(objData);
            // Dienst und Client teilen hier einen Prozess: gezählt werden die Kopie der Anfrage im
            // Dienst und die der Antwort im Client.
            Assert.AreEqual(2, _objService.GetInstanceCounter());
        }

        [TestMethod]
        public void PingAnswersTheMachineName()
        {
            Assert.AreEqual(Environment.MachineName, _objService.Ping());
        }
    }
}
