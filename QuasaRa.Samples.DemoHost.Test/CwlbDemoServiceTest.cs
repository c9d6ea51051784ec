/*
 * Exercises the demo service's culture formatting, null-parameter inspector, error handler,
 * magic-number check and logging inspector. The culture test runs a real net.tcp host and client
 * on loopback and puts the thread cultures back in a finally block. The other tests call the
 * inspectors, the handler and the service class directly. The logging test captures Console.Out in
 * a StringWriter and passes in a RealProxy channel whose only non-null member is LocalAddress.
 * ProvideFault is a shared helper: it turns an exception into a fault message, checks that the
 * reason matches the exception message, and returns the detail text.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using QuasaRa.Samples.LearningWcfClient;
using QuasaRa.Samples.LearningWcfContract;
using QuasaRa.Samples.LearningWcfImplementation;

namespace QuasaRa.Samples.DemoHost.Test
{
    /// <summary>
    /// Testet den Kultur-, Parameterprüfungs- und Fehlerbehandlungsdemo-Dienst.
    /// </summary>
    [TestClass]
    public class CwlbDemoServiceTest
    {
        /// <summary>
        /// Host und Client wie im Demo: die Header des Client-Inspektors bestimmen die Kultur,
        /// in der der Dienst formatiert.
        /// </summary>
        [TestMethod]
        public void LanguageDataIsFormattedInTheClientsCulture()
        {
            const string strAddress = "net.tcp://localhost:4731/DemoService";
            ServiceHost objHost = new ServiceHost(typeof(CwlbDemoService));
            // The server inspector behavior is added to this endpoint, and the client inspector
            // behavior to the factory. The culture reaches the service only when both sides take
            // part.
            objHost.AddServiceEndpoint(typeof(IwlbDemoService), new NetTcpBinding(SecurityMode.None), strAddress)
                .Behaviors.Add(new CwlbServerMessageBehavior<CwlbServerMessageInspector>());
            objHost.Open();
            // The current culture is saved here so that the finally block can restore both thread
            // cultures after the test.
            CultureInfo objCulture = Thread.CurrentThread.CurrentCulture;
            ChannelFactory<IwlbDemoService> objFactory = new ChannelFactory<IwlbDemoService>(new NetTcpBinding(SecurityMode.None), strAddress);
            objFactory.Endpoint.Behaviors.Add(new CwlbClientMessageBehavior<CwlbClientMessageInspector>());
            try
            {
                // Both cultures are set before the call is made. The expected text names the
                // culture and the UI culture separately.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-CH");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-CH");
                string strAnswer = objFactory.CreateChannel().GetLanguageData(6523445.125, new DateTime(2026, 12, 14));

                // The expected number is formatted with the same de-CH culture, not written out.
                // The assertion therefore does not depend on which group and decimal separators
                // that culture uses.
                StringAssert.Contains(strAnswer, string.Format(new CultureInfo("de-CH"), "{0:N3}", 6523445.125));
                StringAssert.Contains(strAnswer, "Kultur de-CH mit der UI-Kultur de-CH");
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = objCulture;
                Thread.CurrentThread.CurrentUICulture = objCulture;
                // The factory is aborted first and then the host is closed. This runs whether or
                // not the assertions passed.
                objFactory.Abort();
                objHost.Close();
            }
        }

        [TestMethod]
        public void ParameterNotNullInspectorNamesTheFirstNullListedParameter()
        {
            // The inspector gets the TestMethod's MethodInfo and three parameter names. Only those
            // three names are checked for null.
            CwlbParameterNotNullInspector objInspector = new CwlbParameterNotNullInspector(
                typeof(IwlbDemoService).GetMethod("TestMethod"), new[] { "strParam5", "strParam6", "strParam8" });

            // Arguments 1, 6 and 8 are null here. Argument 1 is not listed, and strParam6 comes
            // before strParam8, so strParam6 is the name reported.
            Assert.AreEqual("strParam6", Assert.ThrowsExactly<ArgumentNullException>(
                () => objInspector.BeforeCall("TestMethod", new object[] { null, "2", "3", "4", "5", null, "7", null })).ParamName);
            // Only the eighth argument is null, so strParam8 is reported.
            Assert.AreEqual("strParam8", Assert.ThrowsExactly<ArgumentNullException>(
                () => objInspector.BeforeCall("TestMethod", new object[] { "1", "2", "3", "4", "5", "6", "7", null })).ParamName);
            // Nicht aufgeführte Parameter dürfen null sein
            Assert.IsNull(objInspector.BeforeCall("TestMethod", new object[] { null, null, null, null, "5", "6", null, "8" }));
        }

        [TestMethod]
        public void ErrorHandlerProvidesTheDemoFault()
        {
            // InvalidOperationException and ArgumentException lead to different detail texts. In
            // both cases ProvideFault also checks that the reason is the exception message.
            Assert.AreEqual("Dienstfehler gefangen", ProvideFault(new InvalidOperationException("Zu weit")));
            Assert.AreEqual("Allgemeiner Dienstfehler gefangen", ProvideFault(new ArgumentException("Falsch")));
        }

        [TestMethod]
        public void SpecialNameThrowsAboveTheMagicNumber()
        {
            CwlbDemoService objService = new CwlbDemoService();
            // At exactly 42 the difference is 0 and the call returns. At 43 it throws.
            Assert.AreEqual("Die Differenz zur magischen Zahl 42 ist: 0", objService.GetSpecialName("A", "B", 42));
            Assert.ThrowsExactly<InvalidOperationException>(() => objService.GetSpecialName("A", "B", 43));
        }

        /// <summary>
        /// Auf einem Endpunkt ohne Sitzung (z.B. BasicHttpBinding) wird der Aufruf mit leerer
        /// Sitzung protokolliert.
        /// </summary>
        [TestMethod]
        public void LoggingInspectorLogsRequestsWithoutSession()
        {
            // The last segment of the action, DemoFault, is what appears after the local address
            // in the expected log line.
            Message objRequest = Message.CreateMessage(MessageVersion.Soap11, "http://QuasaRa.net/Samples/IwlbDemoService/DemoFault");
            IClientChannel objChannel = (IClientChannel)new CwlbChannelWithoutSession().GetTransparentProxy();
            // Console.Out is saved so that the finally block can restore it even if the inspector
            // throws.
            TextWriter objConsole = Console.Out;
            StringWriter objOut = new StringWriter();
            Console.SetOut(objOut);
            try
            {
                new CwlbLoggingMessageInspector().AfterReceiveRequest(ref objRequest, objChannel, new InstanceContext(new CwlbDemoService()));
            }
            finally
            {
                Console.SetOut(objConsole);
            }
            // The empty field between the two arrows is the null SessionId. The address and the
            // action segment are joined with a dot.
            Assert.AreEqual("CwlbDemoService->->http://localhost:4731/DemoService.DemoFault", objOut.ToString().Trim());
        }

        /// <summary>
        /// Lässt den Fehler erzeugen und liefert den Text des Fehlerdetails; der Grund muss die
        /// Meldung der Ausnahme sein.
        /// </summary>
        private static string ProvideFault(Exception excObject)
        {
            Message objFault = null;
            // objFault starts as null and is filled through the ref parameter.
            new CwlbErrorHandler().ProvideFault(excObject, MessageVersion.Soap12WSAddressing10, ref objFault);
            // int.MaxValue is passed as the maximum buffer size, so the fault body is never cut
            // short while it is read.
            MessageFault objMessageFault = MessageFault.CreateFault(objFault, int.MaxValue);
            Assert.AreEqual(excObject.Message, objMessageFault.Reason.GetMatchingTranslation().Text);
            // GetDetail deserializes the detail as CwlbDemoFault. Its Message is the value the
            // tests compare.
            return objMessageFault.GetDetail<CwlbDemoFault>().Message;
        }

        /// <summary>
        /// Kanal ohne Sitzung: SessionId ist null, LocalAddress die Adresse des Endpunkts.
        /// </summary>
        private class CwlbChannelWithoutSession : RealProxy
        {
            /// <summary>
            /// The proxy stands for IClientChannel, so every member call on the transparent proxy
            /// is routed to Invoke.
            /// </summary>
            public CwlbChannelWithoutSession() : base(typeof(IClientChannel))
            {
            }

            public override IMessage Invoke(IMessage objMessage)
            {
                IMethodCallMessage objCall = (IMethodCallMessage)objMessage;
                // Only the LocalAddress getter returns a value. Every other member, SessionId
                // included, returns null.
                object objResult = objCall.MethodName == "get_LocalAddress" ? new EndpointAddress("http://localhost:4731/DemoService") : null;
                return new ReturnMessage(objResult, null, 0, objCall.LogicalCallContext, objCall);
            }
        }
    }
}
