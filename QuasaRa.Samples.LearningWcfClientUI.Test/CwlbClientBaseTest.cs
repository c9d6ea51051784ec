/*
 * Tests the duplex client built on CwlbCallbackClientBase. When nothing listens on the address,
 * the constructor's Reconnect fails with the library's ApplicationException text. Once a
 * per-session host is open, Ping goes through the base class's CheckChannel and ExecuteFunc. A
 * second client class leaves its constructor empty, so the first CheckChannel call has to create
 * the proxy itself.
 */
using System;
using System.ServiceModel;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using QuasaRa.Samples.ClientUIExample;
using QuasaRa.Samples.LearningWcfContracts;
using QuasaRa.Samples.LearningWcfService;

namespace QuasaRa.Samples.LearningWcfClientUI.Test
{
    [TestClass]
    public class CwlbClientBaseTest
    {
        /// <summary>
        /// Ohne Server meldet der Client ServerNotAvailable (unter Mono verbindet schon das Erzeugen
        /// des Duplex-Kanals); mit Server laufen die Aufrufe über die Client-Bibliothek.
        /// </summary>
        [TestMethod]
        public void ClientReportsMissingServerAndCallsTheRunningOne()
        {
            // One address serves both halves of the test: first while nothing listens on it, then
            // after the host has been opened on it.
            const string strAddress = "net.tcp://localhost:4753/DemoService";
            // The exception comes from the constructor itself, because CwlbDemoServiceClient calls
            // Reconnect there.
            Assert.AreEqual("Der Server ist nicht erreichbar. Bitte versuchen Sie es später erneut.",
                            Assert.ThrowsExactly<ApplicationException>(() => new CwlbDemoServiceClient(strAddress)).Message);

            ServiceHost objHost = new ServiceHost(typeof(CwlbDemoServicePerSession));
            objHost.AddServiceEndpoint(typeof(IwlbDemoService), new NetTcpBinding(SecurityMode.None), strAddress);
            objHost.Open();
            CwlbDemoServiceClient objClient = new CwlbDemoServiceClient(strAddress);
            try
            {
                // A Load of 8 makes the service return 8 bytes of Data.
                Assert.AreEqual(8, objClient.Ping(new CwlbPing { Load = 8 }).Data.Length);

                // Ohne Proxy erzeugt CheckChannel beim ersten Aufruf den ersten.
                CwlbFirstCallClient objFirstCall = new CwlbFirstCallClient(strAddress);
                Assert.AreEqual(4, objFirstCall.Ping(new CwlbPing { Load = 4 }).Data.Length);
                ((IClientChannel)objFirstCall.Proxy).Abort();
            }
            finally
            {
                ((IClientChannel)objClient.Proxy).Abort();
                // The clients' channels and the host are aborted rather than closed, so cleanup
                // does not wait on the duplex sessions.
                objHost.Abort();
            }
        }

        /// <summary>
        /// Client, der im Konstruktor keinen Proxy erzeugt.
        /// </summary>
        private class CwlbFirstCallClient : CwlbCallbackClientBase<IwlbDemoService, CwlbDemoServiceCallback>
        {
            /// <summary>
            /// Unlike CwlbDemoServiceClient, this constructor does not call Reconnect. Proxy stays
            /// unset until the first call.
            /// </summary>
            public CwlbFirstCallClient(string strAddress)
                : base(new NetTcpBinding(SecurityMode.None), new EndpointAddress(strAddress), null)
            {
            }

            public CwlbPing Ping(CwlbPing objPing)
            {
                CheckChannel();
                return ExecuteFunc(Proxy.Ping, objPing);
            }
        }
    }
}
