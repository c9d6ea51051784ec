/*
 * Declares the duplex callback that DocumentManager clients implement; both operations are one-way
 * notifications carrying a document header.
 */
namespace QuasaRa.Samples.LearningWcfContracts
{
  public interface IwlbDocumentManagementCallback
  {
    [System.ServiceModel.OperationContractAttribute(Name = "AddedDocument", IsOneWay = true)]
    void OnAddedDocument(CwlbDocumentHeader objDocumentHeader);

    [System.ServiceModel.OperationContractAttribute(Name = "RemovedDocument", IsOneWay = true)]
    void OnRemovedDocument(CwlbDocumentHeader objDocumentHeader);
  }
}
