using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using QuasaRa.Samples.LearningWcfImplementation;
using QuasaRa.Samples.LearningWcfContract;

namespace QuasaRa.Samples
{
    class Program
    {
        static void Main()
        {
            // Null until construction succeeds, so the finally block must check for null before
            // touching the host.
            ServiceHost serviceHost = null;
            try
            {
                // Initialize the ServiceHost with our implementation and the
                // IwlbDemoService Interface
                serviceHost = new ServiceHost(typeof(CwlbDemoService));
                ServiceEndpoint objEndpoint = serviceHost.AddServiceEndpoint(typeof(IwlbDemoService), new NetTcpBinding(SecurityMode.None), 
                    "net.tcp://localhost:4711/DemoService");
                // Der Inspektor setzt die Kultur jeder Anfrage aus den Headern des Clients
                objEndpoint.Behaviors.Add(new CwlbServerMessageBehavior<CwlbServerMessageInspector>());
                // The metadata behavior must exist before Open, otherwise the IMetadataExchange
                // endpoint below has no metadata to serve.
                ServiceMetadataBehavior smb = serviceHost.Description.Behaviors.Find<ServiceMetadataBehavior>();
                if (smb == null)
                {
                    smb = new ServiceMetadataBehavior();
                    serviceHost.Description.Behaviors.Add(smb);
                }

                // The metadata gets a port of its own (4712), because Mono cannot open two
                // listeners on one port; clients find the service at 4711/DemoService.
                serviceHost.AddServiceEndpoint(typeof(IMetadataExchange),
                    new NetTcpBinding(SecurityMode.None), "net.tcp://localhost:4712/mex");

                // Open the ServiceHost
                serviceHost.Open();
                Console.WriteLine("Service Host ist gestartet. Mit einem Tastendruck kann er beendet werden ...");
                Console.ReadKey(true);
            }catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                if (serviceHost != null && serviceHost.State == CommunicationState.Opened)
                {
                    serviceHost.Close();
                }
                // Close is skipped when the host is not Opened; a Faulted host cannot be closed
                // cleanly, so Abort tears it down instead of leaving its TCP listeners open.
                if (serviceHost != null && serviceHost.State == CommunicationState.Faulted)
                {
                    serviceHost.Abort();
                }
            }
        }
    }
}
