using System.Windows.Threading;
using QuasaRa.Samples.LearningWcfClientUI.Properties;

namespace QuasaRa.Samples.LearningWcfClientUI
{
    /// <summary>
    /// La clase que hereda de CwlbCallbackClientBase, deberá devolver esta clase como parámetro de tipo.
    /// </summary>
    public abstract class CwlbCallbackBase : IwlbCallbackBase
    {

        /// <summary>
        /// Set by the duplex client constructor from its own dispatcher; may be null when that
        /// client was built without one.
        /// </summary>
        public Dispatcher ClientUIDispatcher { get; set; }

    }
}
