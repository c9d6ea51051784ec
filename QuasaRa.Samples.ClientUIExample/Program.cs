using System;
using System.ServiceModel;
using System.Threading;
using QuasaRa.Samples.LearningWcfClientUI;
using QuasaRa.Samples.LearningWcfContracts;

namespace QuasaRa.Samples.ClientUIExample
{
    /// <summary>
    /// Rückrufklasse für den Demodienst: gibt jedes Zeitsignal aus.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false)]
    public class CwlbDemoServiceCallback : CwlbCallbackBase, IwlbDemoServiceCallback
    {
        public void OnTime(DateTime time)
        {
            Console.WriteLine("OnTime: {0:HH:mm:ss}", time);
        }
    }

    /// <summary>
    /// Duplex-Client für den Demodienst auf Grundlage der Client-Bibliothek. Die Aufrufe laufen
    /// synchron über ExecuteFunc/ExecuteAction, die Kommunikationsfehler übersetzen.
    /// </summary>
    public class CwlbDemoServiceClient : CwlbCallbackClientBase<IwlbDemoService, CwlbDemoServiceCallback>
    {
        public CwlbDemoServiceClient(string strAddress)
            : base(new NetTcpBinding(SecurityMode.None), new EndpointAddress(strAddress), null)
        {
            // Erzeugt den ersten Proxy; danach ersetzt CheckChannel einen fehlerhaften Kanal.
            Reconnect();
        }

        public CwlbPing Ping(CwlbPing objPing)
        {
            CheckChannel();
            return ExecuteFunc(Proxy.Ping, objPing);
        }

        public void Register()
        {
            CheckChannel();
            ExecuteAction(Proxy.Register);
        }

        public void Unregister()
        {
            CheckChannel();
            ExecuteAction(Proxy.Unregister);
        }
    }

    internal class Program
    {
        private static void Main()
        {
            CwlbDemoServiceClient objClient = null;
            try
            {
                objClient = new CwlbDemoServiceClient("net.tcp://localhost:4713/DemoService");
                CwlbPing objPing = objClient.Ping(new CwlbPing { ClientName = Environment.MachineName, ClientSent = DateTime.UtcNow, Load = 16 });
                Console.WriteLine("Ping: Antwort von {0} mit {1} Bytes", objPing.ServerName, objPing.Data.Length);

                // Der Dienst sendet jede Sekunde ein Zeitsignal, bis die Registrierung aufgehoben ist.
                objClient.Register();
                Thread.Sleep(3500);
                objClient.Unregister();
            }
            catch (ApplicationException objException)
            {
                Console.WriteLine(objException.Message);
            }
            finally
            {
                // Abort statt Close: unter Mono läuft das Schließen eines Duplex-Kanals in ein Timeout.
                if (objClient != null)
                {
                    ((IClientChannel)objClient.Proxy).Abort();
                }
            }
        }
    }
}
