/*
 * Runs measurement cases of CwlbMeasurementModel with 256 as the length limit and checks the
 * progress reports each case raises through a BackgroundWorker. Each test passes AssertCase a
 * delegate that starts one case. AssertCase collects the ProgressChanged reports and then checks
 * the data lengths, case name, roundtrip count, average and percentage range. The remote case
 * first opens a local service host so the model can reach it at 127.0.0.1. A separate test checks
 * how the remote address is taken directly or resolved.
 */
namespace QuasaRa.Samples
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Net;
    using System.ServiceModel;
    using Microsoft.VisualStudio.TestTools.UnitTesting;

    /// <summary>Testet die Messfälle des CwlbMeasurementModel, die unter Mono laufen.</summary>
    [TestClass]
    public class CwlbMeasurementCasesTest
    {
        [TestMethod]
        public void InProcessReportsEachLength()
        {
            // With a start of 1, every progress value must lie in the range 2 to 25.
            AssertCase(objModel => objModel.Test1DomainInprocess(1), "InProcess", 1);
        }

        [TestMethod]
        public void SecondDomainReportsEachLength()
        {
            // With a start of 26, every progress value must lie in the range 27 to 50.
            AssertCase(objModel => objModel.Test2DomainsInprocess(26), "DomainInProcess", 26);
        }

        /// <summary>Der Dienst auf Loopback, wie ihn der PerformanceHost mit tcp_ip anbietet.</summary>
        [TestMethod]
        public void RemoteMachineReportsEachLength()
        {
            // These are the same binding settings as the tcp_ip host, but on port 5678, which
            // differs from the 5679 used by the service tests.
            NetTcpBinding objBinding = new NetTcpBinding(SecurityMode.None);
            objBinding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
            objBinding.MaxReceivedMessageSize = Int32.MaxValue;
            ServiceHost objHost = new ServiceHost(typeof(CwlbPerformanceService));
            objHost.AddServiceEndpoint(typeof(IwlbPerformanceService), objBinding, "net.tcp://localhost:5678/LearningWcf");
            objHost.Open();
            // The finally block closes the host even when an assertion throws, which frees the
            // port for later tests.
            try
            {
                AssertCase(objModel =>
                {
                    objModel.IpAddressRemoteMachine = "127.0.0.1";
                    // With a start of 76, every progress value must lie in the range 77 to 100.
                    objModel.Test2MachinesOutOfProcess(76);
                }, "OutOfProcessRemote", 76);
            }
            finally
            {
                objHost.Close();
            }
        }

        [TestMethod]
        public void RemoteMachineAddressIsUsedOrResolved()
        {
            string strMachineName = null;
            // For a literal IP string the parsed loopback address is expected back, and the name
            // passed by ref is expected to be filled in.
            Assert.AreEqual(IPAddress.Loopback, CwlbMeasurementModel.GetIpAddressRemoteMachine("127.0.0.1", ref strMachineName));
            Assert.IsFalse(string.IsNullOrEmpty(strMachineName), "Der Name der Adresse wird nachgeschlagen.");

            string strUnknown = "unbekannt.invalid";
            // With a null address the ref name is used instead, and a name under the reserved
            // .invalid domain cannot resolve, so IPAddress.None is expected.
            Assert.AreEqual(IPAddress.None, CwlbMeasurementModel.GetIpAddressRemoteMachine(null, ref strUnknown));
        }

        /// <summary>
        /// Jede Datenlänge bis 256 Bytes wird einmal im Viertel des Falls gemeldet, mit vier
        /// gewerteten Rundreisen (die erste ausgeschlossen) und positivem Mittelwert.
        /// </summary>
        private static void AssertCase(Action<CwlbMeasurementModel> objRun, string strMeasurementCase, int iProgressStart)
        {
            BackgroundWorker objWorker = new BackgroundWorker { WorkerReportsProgress = true };
            List<ProgressChangedEventArgs> cobjReports = new List<ProgressChangedEventArgs>();
            objWorker.ProgressChanged += (objSender, objArgs) => cobjReports.Add(objArgs);
            CwlbMeasurementModel objModel = new CwlbMeasurementModel();
            // Under this 256 limit, the reports expected below are for lengths 64, 128 and 256.
            objModel.InitializeMeasurement(objWorker, 256, true);

            objRun(objModel);

            // CollectionAssert.AreEqual compares position by position, so the lengths must arrive
            // in ascending order, each exactly once.
            CollectionAssert.AreEqual(new[] { 64, 128, 256 }, cobjReports.Select(objReport => ((CwlbModelChangedEventArgs)objReport.UserState).Detail.DataLength).ToArray());
            foreach (ProgressChangedEventArgs objReport in cobjReports)
            {
                CwlbModelChangedEventArgs objArgs = (CwlbModelChangedEventArgs)objReport.UserState;
                Assert.AreEqual(strMeasurementCase, objArgs.MeasurementCase);
                Assert.AreEqual(4, objArgs.Detail.Roundtrips);
                Assert.IsTrue(objArgs.Detail.TimeSpanAvarage > TimeSpan.Zero);
                // For example, with a start of 26 each report must satisfy 26 < percentage <= 50.
                Assert.IsTrue(objReport.ProgressPercentage > iProgressStart && objReport.ProgressPercentage <= iProgressStart + 24);
            }
        }
    }
}
