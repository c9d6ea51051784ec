/*
 * Endpoint behavior that hands one new instance of the inspector type T to each client runtime it
 * is applied to. Its other three members are empty, so it adds no binding parameters, no
 * service-side dispatch hooks and no validation.
 */
namespace QuasaRa.Samples.LearningWcfClient
{
    using System.ServiceModel.Channels;
    using System.ServiceModel.Description;
    using System.ServiceModel.Dispatcher;

    public class CwlbClientMessageBehavior<T> : IEndpointBehavior where T : IClientMessageInspector, new()
    {
        #region Public Methods and Operators

        public void AddBindingParameters(ServiceEndpoint objEndpoint, BindingParameterCollection objBindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint objEndpoint, ClientRuntime objClientRuntime)
        {
            // The new() constraint on T is what allows the inspector to be created here without
            // arguments.
            objClientRuntime.MessageInspectors.Add(new T());
        }

        public void ApplyDispatchBehavior(ServiceEndpoint objEndpoint, EndpointDispatcher objEndpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint objEndpoint)
        {
        }

        #endregion
    }
}
