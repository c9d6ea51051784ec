using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;

// Um einen Service-Client via C#-Code zu benutzen muss ein Assemblyverweis
// auf die entsprechende Serviceschnittstelle(n) eingefügt werden.
// Nun können die entsprechenden Klassen mittels using importiert werden...
//
// Wenn der Service weder im Endpoint-Format noch mit der Hostadresse ausgestatted
// ist muss diese durch System.ServiceModel.EndpointAdress übergeben werden.
//
// Falls eine neuere .NET-Version als 4.0 genutzt wird auf jeden Fall mit
// Retargeting die .NET 4.0 auswählen, da ansonsten Abhängigkeiten zu 4.5 bestehen!
//
using QuasaRa.Samples;
namespace QuasaRa.Samples
{
    internal class Program
    {
        /// <summary>
        /// Both runs print the same tree, so their output should match; any exception from either
        /// run ends both and only its message is printed.
        /// </summary>
        private static void Main()
        {
            IwlbOrganizationManager objFactoryClient = null;
            try
            {
                // Statt des Namensschemas für die Konfiguration muss eine URI für den Service angegeben werden!
                // Zum Beispiel net.tcp://localhost:4711/LearningWcf.
                objFactoryClient = ChannelFactory<IwlbOrganizationManager>.CreateChannel
                (
                    new NetTcpBinding(), new EndpointAddress("net.tcp://localhost:4711/LearningWcf")
                );

                // A null company id is passed on purpose; what the service returns for it is
                // decided on the server side.
                CwlbCompany objCompany = objFactoryClient.GetOrganizationStructure(null);
                Console.WriteLine("Benutzung des einfachen Clients (generiert ChannelFactory<T>):");
                Console.WriteLine("Name der Firma:. . . . . . . {0}", objCompany.Name);
                Console.WriteLine("Name der CEO:  . . . . . . . {0}", objCompany.CEO.Name);
                Console.WriteLine("Name der CFO:  . . . . . . . {0}", objCompany.CFO.Name);

                // FirstOrDefault returns null when Content holds no CwlbOrganization, so the Name
                // access below would throw.
                CwlbOrganization objOrga = objCompany.Content.OfType<CwlbOrganization>().FirstOrDefault();
                Console.WriteLine("Name der Division: . . . . . {0}", objOrga.Name);
                Console.WriteLine("Name des Managers: . . . . . {0}", objOrga.Manager.Name);

                // The first child of the division is taken as the contract department; if it is
                // not a CwlbOrganization, the as-cast yields null and the next line throws
                // NullReferenceException, which the catch below prints.
                objOrga = objOrga.Content[0] as CwlbOrganization;
                Console.WriteLine("Name der Vertragsabteilung:  {0}", objOrga.Name);
                Console.WriteLine("Name des Managers: . . . . . {0}", objOrga.Manager.Name);

                Console.WriteLine("Mitarbeiter der Division {0}:", objOrga.Name);
                foreach (CwlbOrganizationPart objPart in objOrga.Content)
                {
                    Console.WriteLine("   - {0}", objPart.Name);
                }
                
                Console.WriteLine();

                // Bedienung des Services über eine speziell generierte Client-Klasse
                // --> Client-Klasse und Proxy-Code auf dem Client
                Console.WriteLine("Benutzung des funktionellen Clients (generiert mit Visual Studio):");
                // The name must match an endpoint entry in the client configuration file; the
                // finally block closes its channel, or aborts it when it faulted.
                var objClient = new OrganizationManagerClient("DefaultBinding_OrganizationManager_OrganizationManager");
                try
                {
                    quasara.net.Samples.Data.Company objClientCompany = objClient.GetOrganizationStructure(null);
                    Console.WriteLine("Name der Firma:. . . . . . . {0}", objClientCompany.Name);
                    Console.WriteLine("Name der CEO:  . . . . . . . {0}", objClientCompany.CEO.Name);
                    Console.WriteLine("Name der CFO:  . . . . . . . {0}", objClientCompany.CFO.Name);

                    quasara.net.Samples.Data.Organization objClientOrga = objClientCompany.Content.OfType<quasara.net.Samples.Data.Organization>().FirstOrDefault();
                    Console.WriteLine("Name der Division: . . . . . {0}", objClientOrga.Name);
                    Console.WriteLine("Name des Managers: . . . . . {0}", objClientOrga.Manager.Name);

                    // Same assumption as in the factory run: the division's first child must be an
                    // Organization.
                    objClientOrga = objClientOrga.Content[0] as quasara.net.Samples.Data.Organization;
                    Console.WriteLine("Name der Vertragsabteilung:  {0}", objClientOrga.Name);
                    Console.WriteLine("Name des Managers: . . . . . {0}", objClientOrga.Manager.Name);

                    Console.WriteLine("Mitarbeiter der Division {0}:", objClientOrga.Name);
                    foreach (quasara.net.Samples.Data.OrganizationPart objClientPart in objClientOrga.Content)
                    {
                        Console.WriteLine("   - {0}", objClientPart.Name);
                    }
                }
                finally
                {
                    // Ein fehlerhafter Kanal kann nicht geschlossen werden, Close würde den eigentlichen Fehler überdecken
                    if (objClient.State == CommunicationState.Faulted)
                    {
                        objClient.Abort();
                    }
                    else
                    {
                        objClient.Close();
                    }
                }
            }
            catch (Exception objException)
            {
                Console.WriteLine(objException.Message);
            }
            finally
            {
                // Auf jeden Fall Channel schließen, sonst kann es zu Resourcenlecks kommen!
                if (objFactoryClient != null && ((IChannel)objFactoryClient).State == CommunicationState.Opened)
                {
                    ((IChannel)objFactoryClient).Close();
                }
                
                // A channel that faulted cannot be closed cleanly, so it is aborted instead; the
                // Opened check above skips it, and after a successful Close the state is Closed,
                // so at most one of the two branches runs.
                if (objFactoryClient != null && ((IChannel)objFactoryClient).State == CommunicationState.Faulted)
                {
                    ((IChannel)objFactoryClient).Abort();
                }
            }
        }
    }
}
