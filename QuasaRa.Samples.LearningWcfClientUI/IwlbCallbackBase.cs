using System.Windows.Threading;

namespace QuasaRa.Samples.LearningWcfClientUI
{
    /// <summary>
    /// Interfaz para implementar en la clase de comunicación con el servicio.
    /// </summary>
    public interface IwlbCallbackBase
    {
        /// <summary>
        /// Propiedad del dispatcher para poder acceder e interactuar con los métodos de la interfaz del cliente.
        /// </summary>
        Dispatcher ClientUIDispatcher { get; set; }
    }
}
