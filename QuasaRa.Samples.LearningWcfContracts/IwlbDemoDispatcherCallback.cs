using System;
using System.ServiceModel;

namespace QuasaRa.Samples.LearningWcfContracts
{
    /// <summary>
    ///     Defines callback functions, used by the DPLJ dispatcher service
    /// </summary>
    public interface IwlbDemoDispatcherCallback
    {
        /// <summary>
        ///     Defines a one-way service function, which is called if the delayed job is finished
        /// </summary>
        [OperationContract( Name = "Done", IsOneWay = true )]
        void OnFinished( Guid objGuid );
    }
}
