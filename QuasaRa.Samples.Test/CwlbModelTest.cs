/*
 * Unit tests for the measurement model and the performance service. CreateModel builds a model,
 * initializes a measurement and checks the resulting collections. PerformanceTest hosts the
 * service in-process on a loopback TCP endpoint, sends one 16 MiB random byte array through a
 * client channel and logs the round-trip time.
 */
namespace QuasaRa.Samples
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    using Microsoft.VisualStudio.TestTools.UnitTesting;

    /// <summary>Implementiert UnitTests für das CwlbModel.</summary>
    [TestClass]
    public class CwlbModelTest
    {
        /// <summary>Ruft den TestContext zum Schreiben des Testresultates ab.</summary>
        /// <value>Der Testcontext.</value>
        public TestContext TestContext { get; set; }

        /// <summary>Testet die Erstellung des Models und der Initialisierung aller erforderlichen Bereiche.</summary>
        [TestMethod]
        public void CreateModel()
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            var model = new CwlbMeasurementModel();
            Assert.IsNotNull(model, "Das Modell darf nicht der Instanzierung nicht null sein.");
            Assert.IsNotNull(model.LocalMachineName, "Der Maschinenname darf nach der Erstellung nicht null sein.");
            Assert.IsNotNull(model.IpAddressLocalMachine, "Die IP Adresse darf nach der Erstellung nicht null sein.");

            // This is the same 0x0100_0000 value (16,777,216) that PerformanceTest uses as its
            // payload size; the assertions below expect exactly 19 non-zero data lengths and 4
            // measurement cases after this call.
            model.InitializeMeasurement(backgroundWorker, 0x0100_0000, true);
            Assert.IsNotNull(model.DataLengthCollection, "Die DataLengthColelction ist nicht initialisert.");
            Assert.AreEqual(model.DataLengthCollection.Count, 19, "Es sind zuwenige Dateneinträge generiert worden.");
            Assert.AreEqual(model.MeasurementCaseCollection.Count, 4, "Dei Anzahl der Messfälle stimmt nicht.");  
            foreach (var length in model.DataLengthCollection)
            {
                Assert.AreNotEqual(0, length, "Eine Datenlänge ist nicht korrekt initialisiert.");
            }
        }             

        /// <summary>
        /// Measures one call of Modify against a self-hosted service; the elapsed time is only
        /// written to the test context and never asserted against a limit.
        /// </summary>
        [TestMethod]
        public void PerformanceTest()
        {
            // Both start as null so the finally block can tell whether the channel and host were
            // ever created.
            var service = default(IwlbPerformanceService);
            var host = default(ServiceHost);
            try
            {
                var sw = Stopwatch.StartNew();
                var tcpBinding = new NetTcpBinding(SecurityMode.None);
                // Both quotas are raised because the WCF defaults of 16384 array elements and
                // 65536 bytes per message would reject the 16 MiB array in either direction.
                tcpBinding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
                tcpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                // Der Dienst auf Loopback, wie ihn der PerformanceHost mit tcp_ip anbietet
                host = new ServiceHost(typeof(CwlbPerformanceService));
                host.AddServiceEndpoint(typeof(IwlbPerformanceService), tcpBinding, "net.tcp://localhost:5678/LearningWcf");
                host.Open();
                service = ChannelFactory<IwlbPerformanceService>
                    .CreateChannel(
                        tcpBinding,
                        new EndpointAddress("net.tcp://localhost:5678/LearningWcf"));               
                var data = new CwlbDemoData();
                data.BinaryData = new Byte[0x0100_0000];
                new Random().NextBytes(data.BinaryData);
                // Restarting here drops host and channel setup time, so the logged value covers
                // only the Modify round trip, serialization included.
                sw.Restart();
                data = service.Modify(data);
                this.TestContext.WriteLine("Gemessene Zeit: {0}", sw.Elapsed);
                ((IClientChannel)service).Close();
            }
            catch (Exception ex)
            {
                // Any failure, such as a quota or connection error, becomes a test failure
                // carrying the exception message.
                Assert.Fail("Die Messung ist fehlgeschlagen: " + ex.Message);
            }
            finally
            {
                // Ein nicht geschlossener Kanal wird abgebrochen, damit keine Verbindung offen bleibt
                if (service != null && ((IClientChannel)service).State != CommunicationState.Closed)
                {
                    ((IClientChannel)service).Abort();
                }
                host?.Close();
            }
        }

    }
}
