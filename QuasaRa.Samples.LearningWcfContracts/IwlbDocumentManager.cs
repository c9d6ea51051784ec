/*
 * Declares two service contracts: DocumentManager lists, registers and removes document headers,
 * with clients implementing IwlbDocumentManagementCallback, and DocumentStream moves a document's
 * contents as a stream.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.IO;

namespace QuasaRa.Samples.LearningWcfContracts
{
  /// <summary>
  /// Setting CallbackContract makes this a duplex contract, so it needs a binding that supports
  /// callbacks.
  /// </summary>
  [System.ServiceModel.ServiceContractAttribute(Name="DocumentManager", Namespace="http://QuasaRa.net/Samples", CallbackContract = typeof(IwlbDocumentManagementCallback))]
  public interface IwlbDocumentManager
  {
    [OperationContractAttribute(Name = "GetDocumentList")]
    [FaultContractAttribute(typeof(System.ServiceModel.FaultException))]
    List<CwlbDocumentHeader> GetDocumentList();

    /// <summary>
    /// The exposed operation name differs from the method name; messages use RegisterDocumnt
    /// exactly.
    /// </summary>
    [OperationContractAttribute(Name="RegisterDocumnt")]
    [FaultContractAttribute(typeof(System.ServiceModel.FaultException))]
    void RegisterDocument(CwlbDocumentHeader objDocumentHeader);

    [FaultContractAttribute(typeof(System.ServiceModel.FaultException))]
    [OperationContractAttribute(Name="RemoveDocument")]
    void RemoveDocument(CwlbDocumentHeader objDocumentHeader);
  }

  [System.ServiceModel.ServiceContractAttribute(Name = "DocumentStream", Namespace = GwlbConstants.XmlNamespaceService)]
  public interface IwlbDocumentStream
  {
    /// <summary>
    /// A lone Stream parameter or return value lets a streamed binding move document bytes without
    /// buffering them.
    /// </summary>
    [FaultContractAttribute(typeof(System.ServiceModel.FaultException))]
    [OperationContractAttribute(Name = "UploadDocument")]
    string UploadDocument(Stream streamDocument);

    [FaultContractAttribute(typeof(System.ServiceModel.FaultException))]
    [OperationContractAttribute(Name = "DownloadDocument")]
    Stream DownloadDocument(string strName);
  }
}
