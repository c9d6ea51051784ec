using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace QuasaRa.Samples.Host
{
    /// <summary>
    /// Konsolen-Host für den Organisationsdienst, den Demodaten-Dienst und den REST-Dienst der
    /// Bibliothek; die Endpunkte werden im Code angelegt.
    /// </summary>
    class Program
    {
        static void Main()
        {
            ServiceHost host1 = null;
            ServiceHost host2 = null;
            ServiceHost host3 = null;
            try
            {
                // Organisationsdienst mit der Standardbindung, wie sie der Client verwendet
                host1 = new ServiceHost(typeof(CwlbOrganizationManager));
                host1.AddServiceEndpoint(typeof(IwlbOrganizationManager), new NetTcpBinding(),
                    "net.tcp://localhost:4711/LearningWcf");
                host2 = new ServiceHost(typeof(CwlbDemoService));
                host2.AddServiceEndpoint(typeof(IwlbDemoService), new NetTcpBinding(SecurityMode.None),
                    "net.tcp://localhost:4710/" + GwlbLearningWcf.WcfDemoServiceName);
                // REST-Dienst: WebServiceHost legt den Endpunkt mit WebHttpBinding selbst an
                host3 = new WebServiceHost(typeof(Library.CwlbDemoService), new Uri("http://localhost:4716/Library"));

                host1.Open();
                host2.Open();
                host3.Open();

                Console.WriteLine("Host startet ...");
                Console.ReadKey(true);
            }
            catch (Exception x)
            {
                Console.WriteLine(x.Message);
            }
            finally
            {
                CloseHost(host1);
                CloseHost(host2);
                CloseHost(host3);
            }
        }

        /// <summary>
        /// Schließt einen geöffneten Host, ein fehlerhafter wird abgebrochen.
        /// </summary>
        private static void CloseHost(ServiceHost objHost)
        {
            if (objHost == null)
            {
                return;
            }
            if (objHost.State == CommunicationState.Opened)
            {
                objHost.Close();
            }
            else if (objHost.State == CommunicationState.Faulted)
            {
                objHost.Abort();
            }
        }
    }
}
