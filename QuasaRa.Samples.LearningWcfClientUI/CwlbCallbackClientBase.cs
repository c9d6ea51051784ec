using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows.Threading;
using QuasaRa.Samples.LearningWcfClientUI.Properties;

namespace QuasaRa.Samples.LearningWcfClientUI
{
    /// <summary>
    /// Clase base para evitar la repetición de código para atender operaciones para duplex.
    /// </summary>
    public abstract class CwlbCallbackClientBase<T, TCallback> : CwlbClientBase<T>
        where T : class
        where TCallback : IwlbCallbackBase, new()
    {

        /// <summary>
        /// Propiedad para acceder a los métodos del cliente para las operaciones de duplex.
        /// </summary>
        public TCallback Callback { get; private set; }

        /// <summary>
        /// Constructor para evitar la repetición del canal.
        /// </summary>
        public CwlbCallbackClientBase(Binding objBinding, EndpointAddress objEndpointAddress, Dispatcher objDispatcher) : base(objBinding, objEndpointAddress, objDispatcher)
        {
            // The callback object is created here, before any proxy exists, because the duplex
            // factory needs it to build the channel.
            Callback = new TCallback();
            // Gives the callback the same dispatcher so incoming service calls can reach the UI.
            Callback.ClientUIDispatcher = ClientUIDispatcher;
        }

        /// <summary>
        /// Método para gestionar la creación del objeto proxy.
        /// </summary>
        protected override T CreateProxy()
        {
            // Every reconnect reuses the same callback instance, so callbacks continue to reach
            // that one object.
            return DuplexChannelFactory<T>.CreateChannel(Callback, Binding, EndpointAddress);
        }

    }
}
