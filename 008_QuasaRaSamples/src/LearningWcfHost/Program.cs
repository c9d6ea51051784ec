using System;
using System.ServiceModel;
using QuasaRa.Samples.LearningWcfService;

namespace QuasaRa.Samples.LearningWcfHost
{
    class Program
    {
        static void Main()
        {
            // Hosts start as null so the finally block can tell which ones were actually
            // constructed before an exception; unconstructed hosts are skipped.
            ServiceHost host1 = null;
            ServiceHost host2 = null;
            ServiceHost host3 = null;
            try
            {
                host1 = new ServiceHost(typeof(CwlbDemoServicePerSession));
                host2 = new ServiceHost(typeof(CwlbDemoWorkerService));
                host3 = new ServiceHost(typeof(CwlbDemoDispatcherService));


                // If one Open throws, the later hosts stay Created and are neither closed nor
                // aborted in the finally block.
                host1.Open();
                host2.Open();
                host3.Open();

                Console.WriteLine("Host startet ...");
                // Blocks until a key press; the services serve requests only while this call
                // waits.
                Console.ReadKey(true);
            }
            catch (Exception x)
            {
                Console.WriteLine(x.Message);
            }
            finally
            {
                if (host1 != null)
                {
                    // Close is only valid on an opened host; a faulted host must be aborted
                    // instead, because Close would throw.
                    if (host1.State == CommunicationState.Opened)
                    {
                        host1.Close();
                    }
                    else if (host1.State == CommunicationState.Faulted)
                    {
                        host1.Abort();
                    }
                }
                if (host2 != null)
                {
                    if (host2.State == CommunicationState.Opened)
                    {
                        host2.Close();
                    }
                    else if (host2.State == CommunicationState.Faulted)
                    {
                        host2.Abort();
                    }
                }
                if (host3 != null)
                {
                    if (host3.State == CommunicationState.Opened)
                    {
                        host3.Close();
                    }
                    else if (host3.State == CommunicationState.Faulted)
                    {
                        host3.Abort();
                    }
                }
            }
        }
    }
}
