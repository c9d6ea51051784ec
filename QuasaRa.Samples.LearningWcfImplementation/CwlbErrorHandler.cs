using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using QuasaRa.Samples.LearningWcfContract;
using System.ServiceModel;

namespace QuasaRa.Samples.LearningWcfImplementation
{
	/// <summary>
	/// Diese Klasse implementiert die Schnittstelle IErrorHandler, um im Fall von
	/// nicht abgefangenen Dienstausnahmen einen aussagefähigeren Fehler als HTTP 500
	/// an den Client zu senden.
	/// </summary>
	public class CwlbErrorHandler : IErrorHandler
	{
		/// <summary>
		/// Jedes Mal, wenn ein Fehler auftritt, prüft die Channel Dispatcher-Laufzeitumgebung die Methode HandleError aller Implementierungen, die an den jeweiligen
		/// Channel Dispatcher angehängt wurden, in der Reihenfolge, in der sie auf der Liste erscheinen. Diese Methode wird nach verschiedenen Instanzen der Ausnahme aufgerufen, die 
		/// zwar Ausnahmen sein können, aber keine Fehler. Beispielsweise ist der gesendete Standardwert SessionIdleTimeoutExceededException ein System.TimeoutException und
		/// damit im Wesentlichen keine Ausnahme. Diese Ausnahmen werden dennoch von diesem Handler verarbeitet, weshalb HandleError für jede aufgetretene Ausnahme und nicht für
		/// jeden Fehler aufgerufen wird.
		/// </summary>
		/// <param name="excObject">Ausnahmeobjekt</param>
		public bool HandleError(Exception excObject)
		{
			// Returning true tells WCF the error is handled, so the session and instance context
			// are not aborted by this handler.
			Console.WriteLine(excObject.Message);

			return true;
		}

		/// <summary>
		/// Um unvorgesehene Fehler zurückgeben zu können, müssen Sie die IErrorHandler-Schnittstelle implementieren und Handler#in eine von der für Ihren Dienst konfigurierten 
		/// Bindungen unterstützte Auswahl übersetzen. Die ProvideFault-Methode stellt dazu eine Nachricht für den Clientdienst bereit, die in der Lage ist, den von Ihrer 
		/// IErrorHandler-Implementierung an den Client zurückgegebene Fehler in eine für Ihre Clientanwendung nützliche Aufzählung umzusetzen.
		/// </summary>
		/// <param name="excObject">Die Ausnahme, die abgefangen, gefiltert oder herabgestuft wurde</param>
		/// <param name="objVersion">Die Version der Nachricht, die mit der Fehlernachricht abgeglichen oder verglichen werden soll</param>
		/// <param name="objFault">Die resultierende Fehlernachricht</param>
		public void ProvideFault(Exception excObject, MessageVersion objVersion, ref System.ServiceModel.Channels.Message objFault)
		{
			// Wenn von einer anderen, vorher abgearbeiteten Behandlungsroutine eine Fehlernachricht erzeugt wurde, schaue hier nicht weiter! Dies gilt nur für WCF-interne
			// Behandlungsroutinen (z.B. Timeout).
			if (objFault == null)
			{
				// Wenn die aufgetretene Ausnahme ein Dienstausnahmeobjekt ist,...
				if (excObject is InvalidOperationException)
				{
					// ... erzeuge einen Fehler ...
					CwlbDemoFault objDemoFault = new CwlbDemoFault();
					// This text goes into the fault detail, while the original exception message
					// becomes the fault reason.
					objDemoFault.Message = "Dienstfehler gefangen";
					// The typed detail only reaches clients as such if the contract declares
					// CwlbDemoFault as a fault contract.
					FaultException<CwlbDemoFault> faultException = new FaultException<CwlbDemoFault>(objDemoFault, new FaultReason(excObject.Message));

					// .... und schreibe ihn aus.
					System.ServiceModel.Channels.MessageFault messageFault = faultException.CreateMessageFault();
					// Using the fault exception's own Action keeps the message action consistent
					// with the typed fault the client expects.
					objFault = Message.CreateMessage(objVersion, messageFault, faultException.Action);
				}
				else
				{
					// Andernfalls erstelle nur einen Fehler allgemeinerer Form ...
					CwlbDemoFault objDemoFault = new CwlbDemoFault();
					// Every other exception type, including framework ones, is reported with this
					// general text but still carries its own message as the reason.
					objDemoFault.Message = "Allgemeiner Dienstfehler gefangen";
					FaultException<CwlbDemoFault> faultException = new FaultException<CwlbDemoFault>(objDemoFault, new FaultReason(excObject.Message));

					// ... und schreibe ebenfalls diesen aus.
					System.ServiceModel.Channels.MessageFault messageFault = faultException.CreateMessageFault();
					// Building the message from objVersion matches the SOAP and addressing version
					// of the incoming channel.
					objFault = Message.CreateMessage(objVersion, messageFault, faultException.Action);
				}
			}
		}
	}
}
