/*
 * Client message inspector that adds two headers to every outgoing request: the calling thread's
 * culture name and its UI culture name, so the service can learn which cultures the caller uses.
 */
namespace QuasaRa.Samples.LearningWcfClient
{
    using System.Net.Sockets;
    using System.Security;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Dispatcher;
    using System.Threading;
    using QuasaRa.Samples.LearningWcfContract;

    public class CwlbClientMessageInspector : IClientMessageInspector
    {
        #region Public Methods and Operators

        public object BeforeSendRequest(ref Message objRequest, IClientChannel objChannel)
        {
            // The cultures are read from the current thread when each message is sent, so changing
            // them before a call changes what that call carries.
            objRequest.Headers.Add(MessageHeader.CreateHeader(GwlbConstants.MessageInspectionCulture, "http://quasaRa.net/Samples/Header", Thread.CurrentThread.CurrentCulture.Name));
            objRequest.Headers.Add(MessageHeader.CreateHeader(GwlbConstants.MessageInspectionUICulture, "http://quasaRa.net/Samples/Header", Thread.CurrentThread.CurrentUICulture.Name));
            // Returning null means AfterReceiveReply receives null as its correlation state;
            // replies are passed through untouched.
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }

        #endregion
    }
}
