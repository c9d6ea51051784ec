/*
 * Runs five WCF services in one console process by creating a ServiceHost for each service type
 * and opening them in turn. The hosts then serve requests until a key is pressed. Any exception
 * from construction or opening is printed, and the finally block shuts down every host that was
 * created, whichever step failed.
 */
using System;
using System.ServiceModel;
using QuasaRa.Samples.LearningWcfService;

namespace QuasaRa.Samples.LearningWcfHost
{
    class Program
    {
        static void Main()
        {
            // The hosts are declared outside the try block so that finally can see them; a host
            // whose construction never ran or threw stays null and is skipped during shutdown.
            ServiceHost host1 = null;
            ServiceHost host2 = null;
            ServiceHost host3 = null;
            ServiceHost host4 = null;
            ServiceHost host5 = null;
            try
            {
                host1 = new ServiceHost(typeof(CwlbDemoServicePerSession));
                host2 = new ServiceHost(typeof(CwlbDemoWorkerService));
                host3 = new ServiceHost(typeof(CwlbDemoDispatcherService));
                // Dokumentverwaltung (Duplex) und Dokument-Stream für den Dokument-Client
                host4 = new ServiceHost(typeof(CwlbDocumentManager));
                host5 = new ServiceHost(typeof(CwlbDocumentStream));


                // Opening starts only after all five hosts are constructed; if one Open throws,
                // the hosts after it stay in the Created state.
                host1.Open();
                host2.Open();
                host3.Open();
                host4.Open();
                host5.Open();

                Console.WriteLine("Host startet ...");
                // Blocks the main thread without echoing the key, so the opened hosts keep serving
                // until a key is pressed.
                Console.ReadKey(true);
            }
            catch (Exception x)
            {
                // Only the message is printed; after that, finally runs and the program exits.
                Console.WriteLine(x.Message);
            }
            finally
            {
                if (host1 != null)
                {
                    // Close shuts the host down gracefully, while a faulted host must be aborted
                    // instead; a host in any other state, such as Created, is left as it is.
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
                if (host4 != null)
                {
                    if (host4.State == CommunicationState.Opened)
                    {
                        host4.Close();
                    }
                    else if (host4.State == CommunicationState.Faulted)
                    {
                        host4.Abort();
                    }
                }
                if (host5 != null)
                {
                    if (host5.State == CommunicationState.Opened)
                    {
                        host5.Close();
                    }
                    else if (host5.State == CommunicationState.Faulted)
                    {
                        host5.Abort();
                    }
                }
            }
        }
    }
}
