namespace QuasaRa.Samples.LearningWcfContract
{
    /// <summary>
    /// XML-Namensraumkonstanten und weitere Konstanten für das Beispiel.
    /// </summary>
   public static class GwlbConstants
   {
 #region XML-Namensräume
       /// <summary>XML-Namensraum für den Kontrakt.</summary>
      public const string XmlNamespaceService = "http://samples.example/Samples/Service";
       /// <summary>XML-Namensraum für die Dienstdaten.</summary>
      public const string XmlNamespaceData = "http://samples.example/Samples/Data";
       /// <summary>XML-Namensraum für eigene Fehler.</summary>
      public const string XmlNamespaceFault = "http://samples.example/Samples/Fault";
       /// <summary>XML-Namensraum für eigene Header.</summary>
      public const string XmlNamespaceHeader = "http://samples.example/Samples/Header";
#endregion XML-Namensräume
       
#region Konstanten
      /// <summary>Name für die Kultur bei der Nachrichteninspektion.</summary>
      public const string MessageInspectionCulture = "Culture";
      /// <summary>Name für die UI-Kultur bei der Nachrichteninspektion.</summary>
      public const string MessageInspectionUICulture = "UICulture";
#endregion
   }
}
