using System;
using System.ServiceModel;

namespace QuasaRa.Samples.LearningWcfContracts
{
    /// <summary>
    ///     Defines service functions of Demo service as the entry point
    /// </summary>
    [ServiceContract( Name = "DemoService",
                      Namespace = GwlbGlobals.WcfNamespace,
                      CallbackContract = typeof( IwlbDemoServiceCallback ) )]
    public interface IwlbDemoService : IDisposable
    {
        /// <summary>
        ///     Defines the service function as a round-trip method, which is time and round-trip size configurable
        /// </summary>
        [OperationContract( Name = "Ping" )]
        CwlbPing Ping( CwlbPing objPing );


        /// <summary>
        ///     Defines the service function as a one-way method, which sends a greeting text which simulates real request
        /// </summary>
        [OperationContract( Name = "Greeting", IsOneWay = true )]
        void Greeting( string strGreetingText );


        /// <summary>
        ///     Defines the service function as a synchronous method
        /// </summary>
        [OperationContract( Name = "LongTermAction" )]
        int[] LongTermAction( int iDuration, int iAmount, int iMinValue, int iMaxValue );


        /// <summary>
        ///     Defines the service function, used by clients to register on the service
        /// </summary>
        [OperationContract( Name = "Register", IsOneWay = true )]
        void Register();


        /// <summary>
        ///     Defines the service function, used by clients to unregister on the service
        /// </summary>
        [OperationContract( Name = "Unregister", IsOneWay = true )]
        void Unregister();


        /// <summary>
        ///     Defines the service function as an aysnchronous method
        /// </summary>
        [OperationContract( Name = "LongTermActionFull", AsyncPattern = true )]
        [FaultContract( typeof( string ) )]
        IAsyncResult BeginLongTermActionFull( CwlbAsyncData objData, AsyncCallback objAsyncCallback, object objAsyncState );


        /// <summary>
        ///     Defines the service function as an aysnchronous method
        /// </summary>
        CwlbAsyncData EndLongTermActionFull( IAsyncResult objResult );
    }
}
