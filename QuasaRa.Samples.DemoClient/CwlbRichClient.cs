/*
 * Typed proxy for the demo service contract. Each operation passes its arguments unchanged to the
 * underlying channel and returns the result, while the constructor attaches the culture-header
 * inspector so that every request this client sends carries the caller's cultures.
 */
namespace QuasaRa.Samples.LearningWcfClient
{
    using System;
    using System.Net.Sockets;
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    using QuasaRa.Samples.LearningWcfContract;

    internal class CwlbRichClient : ClientBase<IwlbDemoService>, IwlbDemoService
    {
        #region Constructors and Destructors

        public CwlbRichClient(Binding objBinding, EndpointAddress objAddress)
            : base(objBinding, objAddress)
        {
            // The behavior must be on the endpoint before the first call opens the channel,
            // because endpoint behaviors are applied when the channel factory opens.
            Endpoint.Behaviors.Add(new CwlbClientMessageBehavior<CwlbClientMessageInspector>());
        }

        #endregion

        #region Public Methods and Operators

        public string GetLanguageData(double dValue, DateTime dtValue)
        {
            return Channel.GetLanguageData(dValue, dtValue);
        }

        public string GetSpecialName(string strParam1, string strParam2, int iParam3)
        {
            return Channel.GetSpecialName(strParam1, strParam2, iParam3);
        }

        public void TestMethod(string strParam1, string strParam2, string strParam3, string strParam4, string strParam5, string strParam6, string strParam7, string strParam8)
        {
            Channel.TestMethod(strParam1, strParam2, strParam3, strParam4, strParam5, strParam6, strParam7, strParam8);
        }

        #endregion
    }
}
