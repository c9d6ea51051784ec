/*
 * Shared string constants: XML namespaces for service, data, fault and header elements, plus key
 * names for culture values in message inspection.
 */
namespace QuasaRa.Samples.LearningWcfContracts
{
  public static class GwlbConstants
  {
    /// <summary>
    /// Namespace of the DocumentStream contract.
    /// </summary>
    public const string XmlNamespaceService = "http://quasaRa.net/Samples/Service";
    public const string XmlNamespaceData = "http://quasaRa.net/Samples/Data";
    public const string XmlNamespaceFault = "http://quasaRa.net/Samples/Fault";
    public const string XmlNamespaceHeader = "http://quasaRa.net/Samples/Header";
    public const string MessageInspectionCulture = "Culture";
    public const string MessageInspectionUICulture = "UICulture";
  }
}
