/*
 * Console demo that connects to the demo service over TCP and runs a fixed sequence of calls:
 * argument checks with null and non-null values, a call expected to fail on the service side, and
 * one data query under five cultures. Each step prints the result or the message of the exception
 * it raised, so a failing step normally does not stop the next one. The localization step relies
 * on the proxy's inspector: it changes the thread's cultures, and the inspector copies them into
 * each request. The client is closed at the end, or, if an exception escaped, closed or aborted in
 * the finally block depending on its state.
 */
namespace QuasaRa.Samples.LearningWcfClient
{
    using System;

    internal class Program
    {
        private static void Main()
        {
            CwlbRichClient objClient = null;

            try
            {
                // SecurityMode.None turns off transport and message security for this binding, so
                // the service has to listen with a matching binding for the connection to work.
                objClient = new CwlbRichClient(new System.ServiceModel.NetTcpBinding(System.ServiceModel.SecurityMode.None), new System.ServiceModel.EndpointAddress(@" net.tcp://localhost:4711/DemoService"));
                
                DemoParamCheckPart1(objClient);
                DemoParamCheckPart2(objClient);

                // Demo: Unbehandelte Fehler
                try
                {
                    Console.WriteLine();
                    Console.WriteLine("Demo allgmeine Fehlerhandhabung.");
                    // Any exception type is caught here and only its message printed, so the run
                    // goes on with the next step.
                    objClient.GetSpecialName("TEST 1", "TEST 2", 99);
                }
                catch (Exception objException)
                {
                    Console.WriteLine(objException.Message);
                }

                // Demo: Inspektoren (5)
                try
                {
                    Console.WriteLine();
                    Console.WriteLine("Demo Parameterprüfung per Inspektion (5)");
                    objClient.TestMethod("TEST 1", "TEST 2", "TEST 3", "TEST 4", "TEST 5", "TEST 6", "TEST 7", "TEST 8");
                }
                catch (System.ServiceModel.FaultException objException)
                {
                    // A fault sent back by the service is shown through its Reason text.
                    // FaultException derives from CommunicationException, so it has to be caught
                    // first; the compiler rejects the reverse order.
                    Console.WriteLine(objException.Reason);
                }
                catch (System.ServiceModel.CommunicationException objException)
                {
                    Console.WriteLine(objException.Message);
                }
                catch (Exception objException)
                {
                    Console.WriteLine(objException.Message);
                }

                // Lokalisierung
                Console.WriteLine();
                Console.WriteLine("Demo Lokalisierung");

                // Each call switches the thread's cultures before sending, so the same request
                // goes out once per culture name; the last culture stays set afterwards.
                ShowServerSideLocalizedData(objClient, "en-US");
                ShowServerSideLocalizedData(objClient, "de-DE");
                ShowServerSideLocalizedData(objClient, "de-CH");
                ShowServerSideLocalizedData(objClient, "fr-CH");
                ShowServerSideLocalizedData(objClient, "fr-FR");

                // Closing connection.
                objClient.Close();
                // Setting the reference to null after a normal close makes the finally block skip
                // both of its branches.
                objClient = null;
            }
            catch (Exception objException)
            {
                Console.WriteLine(objException.Message);
            }
            finally
            {
                // Verbindung sauber trennen.
                if ((objClient != null) && (objClient.State == System.ServiceModel.CommunicationState.Opened))
                {
                    // Reached only when an exception escaped while the client was still open.
                    // Clearing the reference here also skips the faulted branch below.
                    objClient.Close();
                    objClient = null;
                }

                if ((objClient != null) && (objClient.State == System.ServiceModel.CommunicationState.Faulted))
                {
                    // A faulted client cannot be closed normally, because Close on it throws, so
                    // Abort tears it down at once. Clients in any other state are left as they
                    // are.
                    objClient.Abort();
                    objClient = null;
                }
            }
        }

        private static void DemoParamCheckPart1(CwlbRichClient objClient)
        {
            // Demo: Parameterprüfung (1)
            try
            {
                Console.WriteLine("Demo Parameterprüfung per Inspektion (1)");
                // Both strings are null. An ArgumentNullException and any other exception end up
                // printed the same way, by message only.
                objClient.GetSpecialName(null, null, 0);
            }
            catch (ArgumentNullException objException)
            {
                Console.WriteLine(objException.Message);
            }
            catch (Exception objException)
            {
                Console.WriteLine(objException.Message);
            }

            // Demo: Parameterprüfung (2)
            try
            {
                Console.WriteLine();
                Console.WriteLine("Demo Parameterprüfung per Inspektion (2)");
                // Only the second string is null here, unlike the first case where both are.
                objClient.GetSpecialName("TEST", null, 0);
            }
            catch (ArgumentNullException objException)
            {
                Console.WriteLine(objException.Message);
            }
            catch (Exception objException)
            {
                Console.WriteLine(objException.Message);
            }

            // Demo: Parameterprüfung (3)
            Console.WriteLine();
            Console.WriteLine("Demo Parameterprüfung per Inspektion (3)");
            // This call has no try block of its own. An exception from it leaves
            // DemoParamCheckPart1, skips DemoParamCheckPart2 and every later step, and ends in
            // Main's outer catch.
            objClient.GetSpecialName("TEST 1", "TEST 2", 15);
        }

        private static void DemoParamCheckPart2(CwlbRichClient objClient)
        {
            // Demo: Parameterprüfung (4)
            try
            {
                Console.WriteLine();
                Console.WriteLine("Demo Parameterprüfung per Inspektion (4)");
                // All eight arguments are null. As in the first part, an ArgumentNullException and
                // any other exception are printed alike, by message only.
                objClient.TestMethod(null, null, null, null, null, null, null, null);
            }
            catch (ArgumentNullException objException)
            {
                Console.WriteLine(objException.Message);
            }
            catch (Exception objException)
            {
                Console.WriteLine(objException.Message);
            }

            // Demo: Parameterprüfung (5)
            try
            {
                Console.WriteLine();
                Console.WriteLine("Demo Parameterprüfung per Inspektion (5)");
                // Only the last of the eight strings is null, so a check has to look at every
                // argument to notice it.
                objClient.TestMethod("TEST 1", "TEST 2", "TEST 3", "TEST 4", "TEST 5", "TEST 6", "TEST 7", null);
            }
            catch (ArgumentNullException objException)
            {
                Console.WriteLine(objException.Message);
            }
            catch (Exception objException)
            {
                Console.WriteLine(objException.Message);
            }
        }

        private static void ShowServerSideLocalizedData(CwlbRichClient objClient, string strCultureName)
        {
            // Both cultures are set because the inspector sends each one as a separate header. The
            // CultureInfo constructor throws for a name it does not know.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(strCultureName);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(strCultureName);

            // The printed text is whatever the service returns for this fixed number and the
            // current local time. The request carries the culture headers set just above.
            Console.WriteLine(objClient.GetLanguageData(6523445.123456789, DateTime.Now));
        }
    }
}
