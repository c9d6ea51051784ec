using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Windows.Threading;
using QuasaRa.Samples.LearningWcfClientUI.Properties;

namespace QuasaRa.Samples.LearningWcfClientUI
{
    /// <summary>
    /// Clase base para evitar la repetición de código para atender operaciones.
    /// </summary>
    public class CwlbClientBase<T> where T : class
    {

        /// <summary>
        /// Atributo para poder establecer un objeto Binding de antemano.
        /// </summary>
        public Binding Binding { get; set; }
        /// <summary>
        /// Atributo para poder establecer un objeto EndpointAddress de antemano.
        /// </summary>
        public EndpointAddress EndpointAddress { get; set; }
        /// <summary>
        /// Propiedad para gestionar el proxy.
        /// </summary>
        public T Proxy { get; private set; }
        /// <summary>
        /// Propiedad para gestionar el canal.
        /// </summary>
        internal IClientChannel Channel { get { return Proxy as IClientChannel; } }
        /// <summary>
        /// Atributo para acceder a los métodos de la ventana que ejecutan la llamada al servicio.
        /// </summary>
        public Dispatcher ClientUIDispatcher { get; set; }

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public CwlbClientBase(Binding objBinding, EndpointAddress objEndpointAddress, Dispatcher objDispatcher = null)
        {
            // Binding and address are kept rather than a factory so that every reconnect builds a
            // fresh proxy from the same settings.
            Binding = objBinding;
            EndpointAddress = objEndpointAddress;
            // Optional, but the background execution paths call CheckAccess on it, so a client
            // that uses them needs a dispatcher.
            ClientUIDispatcher = objDispatcher;
        }

        /// <summary>
        /// Método para reconectar con el canal.
        /// </summary>
        protected virtual void Reconnect()
        {
            // Any failure while checking or rebuilding the proxy is reported only as the
            // server-not-available error; the original exception is not kept.
            try
            {
                if (Proxy == null)
                {
                    // First use: no proxy exists yet, so the channel state cannot be read.
                    Proxy = CreateProxy();
                    return;
                }
                // An open channel is reused as is.
                if (Channel.State == CommunicationState.Opened)
                    return;
                // Only a faulted channel is replaced; other states such as Created or Closed fall
                // through and keep the current proxy.
                if (Channel.State == CommunicationState.Faulted)
                {
                    // A faulted channel cannot be closed gracefully, so it is aborted before a new
                    // proxy takes its place.
                    Channel.Abort();
                    Proxy = CreateProxy();
                }
            }

            catch
            {
                throw new ApplicationException(Resources.ServerNotAvailable);
            }
        }

        /// <summary>
        /// Método para comprobar si se puede usar el canal o si se debe reconectar
        /// </summary>
        protected void CheckChannel()
        {
            // Without a proxy Channel is null, and Reconnect creates the first one.
            if (Channel == null || Channel.State != CommunicationState.Opened)
                Reconnect();
        }

        /// <summary>
        /// Método virtual para reimplementar en las clases hijo para gestionar la creación del mismo por diferencia de objetos.
        /// </summary>
        protected virtual T CreateProxy()
        {
            // Each call creates a new channel; derived classes override this to supply a different
            // kind of channel.
            return ChannelFactory<T>.CreateChannel(Binding, EndpointAddress);
        }

        /// <summary>
        /// Método sobrecargado para ejecutar las llamadas a las operaciones con el servicio, según el número de parámetros.
        /// </summary>
        protected void ExecuteAction(Action invoke)
        {
            try
            {
                // Only CommunicationException is translated; timeouts and other exceptions reach
                // the caller unchanged.
                invoke();
            }
            catch (CommunicationException)
            {
                throw new ApplicationException(Resources.ServerNotAvailable);
            }
        }

        /// <summary>
        /// Método sobrecargado para ejecutar las llamadas a las operaciones con el servicio, según el número de parámetros.
        /// </summary>
        protected void ExecuteAction<TParam>(Action<TParam> objInvoke, TParam objParam)
        {
            try
            {
                objInvoke(objParam);
            }
            catch (CommunicationException)
            {
                throw new ApplicationException(Resources.ServerNotAvailable);
            }
        }

        /// <summary>
        /// Método sobrecargado para ejecutar las llamadas a las operaciones con el servicio, según el número de parámetros.
        /// </summary>
        protected TResult ExecuteFunc<TResult>(Func<TResult> objInvoke)
        {
            try
            {
                return objInvoke();
            }
            catch (CommunicationException)
            {
                throw new ApplicationException(Resources.ServerNotAvailable);
            }
        }

        /// <summary>
        /// Método sobrecargado para ejecutar las llamadas a las operaciones con el servicio, según el número de parámetros.
        /// </summary>
        protected TResult ExecuteFunc<TParam, TResult>(Func<TParam, TResult> objInvoke, TParam objParam)
        {
            try
            {
                return objInvoke(objParam);
            }
            catch (CommunicationException)
            {
                throw new ApplicationException(Resources.ServerNotAvailable);
            }
        }

        /// <summary>
        /// Método sobrecargado para ejecutar las llamadas a las operaciones con el servicio, según el número de parámetros.
        /// </summary>
        protected TResult ExecuteFunc<TParam1, TParam2, TResult>(Func<TParam1, TParam2, TResult> objInvoke, TParam1 objParam1, TParam2 objParam2)
        {
            try
            {
                return objInvoke(objParam1, objParam2);
            }
            catch (CommunicationException)
            {
                throw new ApplicationException(Resources.ServerNotAvailable);
            }
        }

        /// <summary>
        /// Método sobrecargado para ejecutar las llamadas a las operaciones con el servicio, según el número de parámetros.
        /// </summary>
        protected TResult ExecuteFunc<TParam1, TParam2, TParam3, TResult>(Func<TParam1, TParam2, TParam3, TResult> objInvoke, TParam1 objParam1, TParam2 objParam2, TParam3 objParam3)
        {
            try
            {
                return objInvoke(objParam1, objParam2, objParam3);
            }
            catch (CommunicationException)
            {
                throw new ApplicationException(Resources.ServerNotAvailable);
            }
        }

        /// <summary>
        /// Método sobrecargado para ejecutar las llamadas a las operaciones con el servicio, según el número de parámetros.
        /// </summary>
        protected TResult ExecuteFunc<TParam1, TParam2, TParam3, TParam4, TResult>(Func<TParam1, TParam2, TParam3, TParam4, TResult> objInvoke, TParam1 objParam1, TParam2 objParam2, TParam3 objParam3, TParam4 objParam4)
        {
            try
            {
                return objInvoke(objParam1, objParam2, objParam3, objParam4);
            }
            catch (CommunicationException)
            {
                throw new ApplicationException(Resources.ServerNotAvailable);
            }
        }

        /// <summary>
        /// Método sobrecargado para ejecutar las llamadas asíncronas a operaciones con el servicio, según el número de parámetros.
        /// </summary>
        protected void BeginExecutionAction<TParam, TResult>(Func<TParam, TResult> objWorker, Action<TResult> objCallback, TParam objParam)
        {
            // The worker runs on a thread pool thread, so the caller returns at once and the
            // result arrives through the callback.
            ThreadPool.QueueUserWorkItem(state => AsynchronousExecutor(objWorker, objCallback, objParam));
        }

        /// <summary>
        /// Método sobrecargado para ejecutar las llamadas asíncronas a operaciones con el servicio, según el número de parámetros.
        /// </summary>
        protected void BeginExecutionAction<TParam1, TParam2, TParam3, TParam4, TResult>(Func<TParam1, TParam2, TParam3, TParam4, TResult> objWorker, Action<TResult> objCallback, TParam1 objParam1, TParam2 objParam2, TParam3 objParam3, TParam4 objParam4)
        {
            // Same pattern as the single-parameter overload, with four arguments captured by the
            // closure.
            ThreadPool.QueueUserWorkItem(state => AsynchronousExecutor(objWorker, objCallback, objParam1, objParam2, objParam3, objParam4));
        }

        /// <summary>
        /// Método para ejecutar las llamadas asíncronas a operaciones con el servicio.
        /// </summary>
        private void AsynchronousExecutor<TParam, TResult>(Func<TParam, TResult> objWorker, Action<TResult> objCallback, TParam objParam)
        {
            try
            {
                TResult objResult = objWorker(objParam);
                // When already on the UI thread the callback runs directly; otherwise it is queued
                // on the dispatcher so it can touch UI elements.
                if (ClientUIDispatcher.CheckAccess())
                    objCallback(objResult);
                else
                    ClientUIDispatcher.BeginInvoke(objCallback, objResult);
            }
            catch (Exception exc)
            {
                // Exceptions from the worker or callback are sent to the UI thread instead of
                // being lost on the pool thread.
                HandleException(exc);
            }
        }

        /// <summary>
        /// Método para ejecutar las llamadas asíncronas a operaciones con el servicio.
        /// </summary>
        private void AsynchronousExecutor<TParam1, TParam2, TParam3, TParam4, TResult>(Func<TParam1, TParam2, TParam3, TParam4, TResult> objWorker, Action<TResult> objCallback, TParam1 objParam1, TParam2 objParam2, TParam3 objParam3, TParam4 objParam4)
        {
            try
            {
                TResult objResult = objWorker(objParam1, objParam2, objParam3, objParam4);
                // Same dispatch rule as the single-parameter executor.
                if (ClientUIDispatcher.CheckAccess())
                    objCallback(objResult);
                else
                    ClientUIDispatcher.BeginInvoke(objCallback, objResult);
            }
            catch (Exception exc)
            {
                HandleException(exc);
            }
        }

        /// <summary>
        /// Método de gestión de excepciones para operaciones asíncronas.
        /// </summary>
        private void HandleException(Exception objException)
        {
            // Rethrowing only on the UI thread makes the error surface where the application
            // handles UI exceptions.
            if (ClientUIDispatcher.CheckAccess())
            {
                // Connection failures become the same friendly error the synchronous calls
                // produce.
                if (objException is CommunicationException)
                    throw new ApplicationException(Resources.ServerNotAvailable);
                // Rethrowing the same object this way replaces its original stack trace.
                throw objException;
            }
            
            // Calls itself again through the dispatcher; on that second pass CheckAccess is true
            // and the exception is thrown.
            Action<Exception> objAction = new Action<Exception>(HandleException);
            ClientUIDispatcher.BeginInvoke(objAction, objException);
        }
    }
}
