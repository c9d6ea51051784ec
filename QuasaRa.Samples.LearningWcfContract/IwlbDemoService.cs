using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace QuasaRa.Samples.LearningWcfContract
{
    /// <summary>
    /// Demonstrationsdienst
    /// </summary>
    [ServiceContract(Namespace = GwlbConstants.XmlNamespaceService,
                     Name = "DemoService")]
    public interface IwlbDemoService
    {
        /// <summary>
        /// Liefert Werte aus dem Aufruf als formatierte Zeichenkette zurück.
        /// </summary>
        /// <param name="dValue">Gleitkommazahl.</param>
        /// <param name="dtValue">Datumswert.</param>
        /// <returns>Wert als formatierte Zeichenkette.</returns>
        [OperationContract(Name = "GetLanguageData")]
        string GetLanguageData(double dValue, DateTime dtValue);

        /// <summary>
        /// Liefert einen nicht nullwertigen Parameter als formatiertem Namen zurück.
        /// </summary>
        /// <param name="strParam1">Der erste Parameter.</param>
        /// <param name="strParam2">Der zweite Parameter.</param>
        /// <param name="iParam3">nicht verwendet.</param>
        /// <returns>Formatiertem Namen.</returns>
        [AwlbParameterNotNull(new string[] { "strParam1", "strParam2" })]
        [OperationContract(Name = "DemoFault")]
        [FaultContract(typeof(CwlbDemoFault))]
        string GetSpecialName(string strParam1, string strParam2, int iParam3);

        /// <summary>
        /// Liefert die eingegangenen Parameter als formatierte Zeichenkette zurück.
        /// </summary>
        /// <param name="strParam1">erste Parameter.</param>
        /// <param name="strParam2">zweite Parameter.</param>
        /// <param name="strParam3">dritte Parameter.</param>
        /// <param name="strParam4">vierte Parameter.</param>
        /// <param name="strParam5">fünfte Parameter.</param>
        /// <param name="strParam6">sechste Parameter.</param>
        /// <param name="strParam7">siebte Parameter.</param>
        /// <param name="strParam8">achte Parameter.</param>
        [AwlbParameterNotNull(new string[] { "strParam5", "strParam6", "strParam8" })]
        [OperationContract(Name = "TestMethod")]
        void TestMethod(string strParam1, string strParam2, 
                        string strParam3, string strParam4, string strParam5, 
            string strParam6, string strParam7, string strParam8);
    }
    #region Klassendefinition
    /// <summary>
    /// Benutzerdefinierte Informationen für einen Fehler.
    /// </summary>
    [DataContract(Name = "DemoFault", Namespace = GwlbConstants.XmlNamespaceFault)]
    public class CwlbDemoFault
    #endregion
    {
        #region Felder
        /// <summary>Zeitstempel des Fehlers.</summary>
        private DateTime _dtTimestamp;
        /// <summary>Fehlermeldung</summary>
        private string _strMessage;
        /// <summary>Liste der Fehlerhaften Parameter.</summary>
        private string[] _astrInvalidParams;
        #endregion

        #region Properties
        /// <summary>
        /// Zeitstempel des Fehlers.
        /// </summary>
        [DataMember(Name = "Timestamp")]
        public DateTime Timestamp
        { get { return _dtTimestamp; } set { _dtTimestamp = value; } }

        /// <summary>
        /// Fehlerausgabe.
        /// </summary>
        [DataMember(Name = "Message")]
        public string Message
        { get { return _strMessage; } set { _strMessage = value; } }

        /// <summary>
        /// Liste der fehlerhaften Parameter.
        /// </summary>
        [DataMember(Name = "InvalidParams")]
        public string[] InvalidParams
        { get { return _astrInvalidParams; } set { _astrInvalidParams = value; } }

        #endregion
    }
}
