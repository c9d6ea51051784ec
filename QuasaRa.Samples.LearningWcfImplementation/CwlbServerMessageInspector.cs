using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.Globalization;
using System.Threading;
using QuasaRa.Samples.LearningWcfContract;

namespace QuasaRa.Samples.LearningWcfImplementation
{
	/// <summary>
	/// Sets the request thread's cultures from custom headers before the operation runs; header
	/// names and namespace must match what the client writes.
	/// </summary>
	public class CwlbServerMessageInspector : IDispatchMessageInspector
	{
		public object AfterReceiveRequest(ref Message objRequest, IClientChannel objChannel, InstanceContext objInstanceContext)
		{
			// Versuche die Culture aus dem Nachrichtenheader zu lesen.
			int i = objRequest.Headers.FindHeader(GwlbConstants.MessageInspectionCulture, "http://quasaRa.net/Samples/Header");

			if (i != -1)
			{
				// An unknown culture name makes CreateSpecificCulture throw before the operation
				// runs; a neutral name such as "de" is mapped to a specific culture.
				Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(objRequest.Headers.GetHeader<string>(i));
			}
			else
			{
				// Wenn im Header nicht gefunden, verwende die Invariante Culture.
				Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			}

			// Versuche die UICulture aus dem Nachrichtenheader zu lesen.
			i = objRequest.Headers.FindHeader(GwlbConstants.MessageInspectionUICulture, "http://quasaRa.net/Samples/Header");

			if (i != -1)
			{
				// Missing headers fall back to invariant, so a culture from an earlier request on
				// a reused thread does not carry over.
				Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(objRequest.Headers.GetHeader<string>(i));
			}
			else
			{
				// Wenn im Header nicht gefunden, verwende die Invariante UICulture.
				Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
			}

			// Nicht verwendet
			return null;
		}

		public void BeforeSendReply(ref Message reply, object correlationState)
		{
			// Nicht verwendet
		}
	}
}
