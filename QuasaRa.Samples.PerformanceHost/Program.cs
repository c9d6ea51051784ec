/*
 * Hosts CwlbPerformanceService over WCF on one endpoint whose transport comes from the first
 * command-line argument, with named pipe as the default. Main builds the ServiceHost, has
 * ConfigureNamedPipe or ConfigureTCP add the endpoint, and only then opens the host. It then stays
 * alive in one of two ways: if another process has created the named automation mutex, it waits on
 * it for at most 180000 ms (three minutes); if no such mutex exists, it waits for Enter. At the
 * end it closes the host if it is still open.
 */
using System;
using System.ServiceModel;
using QuasaRa.Samples;
using System.Threading;

namespace QuasaRa.Samples
{
    public class Program
    {
        static void Main(string[] args)
        {
            ServiceHost host = null;
            try
            {
                host = new ServiceHost(typeof(CwlbPerformanceService));
                // With no arguments, the usage text is shown and the named-pipe endpoint is used.
                // Any argument that matches neither constant also gets the named pipe, but without
                // the usage text.
                if (args.Length < 1)
                {
                    // Info über --> Mögliche Parameter
                    MakeInfo();
                    // Default auf --> NamedPipe
                    ConfigureNamedPipe(host);
                }
                // Parameter auswerten
                else if (args[0].ToLower() == CwlbPerformanceService.NAMED_PIPE)
                {
                    ConfigureNamedPipe(host);
                }
                else if (args[0].ToLower() == CwlbPerformanceService.TCP_IP)
                {
                    ConfigureTCP(host);
                }
                else
                {
                    // Default auf --> NamedPipe
                    ConfigureNamedPipe(host);
                }
                host.Open();

                // So kann man den Host im Debug starten
                try
                {
                    // Mutex öffnen
                    Mutex objAutomationMutex = Mutex.OpenExisting(CwlbPerformanceService.AUTOMATION_MUTEX_NAME);
                    // Bisschen länger warten bis der Client Verbindung aufgenommen hat
                    objAutomationMutex.WaitOne(180000);
                }
                catch (WaitHandleCannotBeOpenedException)
                {
                    // OpenExisting throws when no process has created the mutex, as in a manual
                    // start. The host then keeps running until Enter is pressed.
                    Console.WriteLine("Maschinenname: {0}", Environment.MachineName);
                    Console.WriteLine("Host gestartet ...");
                    Console.ReadLine();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            finally
            {
                if (host != null && host.State == CommunicationState.Opened)
                {
                    host.Close();
                }
            }
        }

        private static void ConfigureNamedPipe(ServiceHost objHost)
        {
            // With security mode None there is no transport security or authentication. Clients
            // must use a matching binding, with the same mode and address.
            NetNamedPipeBinding objBinding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
            // Max. Message Size
            objBinding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
            // Int32.MaxValue (2,147,483,647 bytes) lifts the binding's default limit of 65,536
            // bytes per received message. Without it, large performance payloads would be
            // rejected.
            objBinding.MaxReceivedMessageSize = Int32.MaxValue;
            objHost.AddServiceEndpoint(typeof(IwlbPerformanceService), objBinding, "net.pipe://localhost/LearningWcf");
        }

        private static void ConfigureTCP(ServiceHost objHost)
        {
            // As with the pipe, security mode None sends messages unprotected. Clients must
            // connect with a NetTcpBinding that also uses None, on port 5678.
            NetTcpBinding objBinding = new NetTcpBinding(SecurityMode.None);
            // Max. Message Size
            objBinding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
            objBinding.MaxReceivedMessageSize = Int32.MaxValue;
            objHost.AddServiceEndpoint(typeof(IwlbPerformanceService), objBinding, "net.tcp://localhost:5678/LearningWcf");
        }

        private static void MakeInfo()
        {
            // The current foreground color is saved and restored at the end, so that only the
            // usage text is printed in red.
            ConsoleColor colorBackup = Console.ForegroundColor;

            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine("Der Server muss mit mit einem Parameter gestartet werden:");
            Console.WriteLine("   named_pipe -> Start für Nutzung von NamedPipe auf der Maschine");
            Console.WriteLine("   tcp_ip     -> Start als Server für Nutzung über TCP/IP");
            Console.WriteLine();
            Console.WriteLine("Es wird der Standardwert named_pipe konfiguriert.");
            Console.ForegroundColor = colorBackup;
        }
    }
}
