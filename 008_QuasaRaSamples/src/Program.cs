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
                serviceHost.AddServiceEndpoint(typeof(IwlbDemoService), new NetTcpBinding(SecurityMode.None), 
                    String.Format("net.tcp://localhost:4711/{0}", "LearningWcf"));
                ServiceThrottlingBehavior throttle = new ServiceThrottlingBehavior();
                // The metadata behavior must exist before Open, otherwise the IMetadataExchange
                // endpoint below has no metadata to serve.
                ServiceMetadataBehavior smb = serviceHost.Description.Behaviors.Find<ServiceMetadataBehavior>();
                if (smb == null)
                {
                    smb = new ServiceMetadataBehavior();
                    serviceHost.Description.Behaviors.Add(smb);
                }

                // Both endpoints share port 4711 and differ only by path, so clients find the
                // service at LearningWcf and its metadata at mex.
                serviceHost.AddServiceEndpoint(typeof(IMetadataExchange),
                    new NetTcpBinding(SecurityMode.None), String.Format("net.tcp://localhost:4711/mex"));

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
