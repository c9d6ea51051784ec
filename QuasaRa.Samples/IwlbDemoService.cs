/*
 * Declares the demo WCF service contract, whose single operation returns data items and may report
 * failures as typed CwlbFault faults.
 */
using System.ServiceModel;

namespace QuasaRa.Samples {
    [ServiceContract(Namespace = "http://demo.example/Samples/LearningWcf")]
    public interface IwlbDemoService {
        [OperationContract(Name = "GetDemoData")]
        [FaultContract(typeof(CwlbFault))]
        CwlbDemoData[] GetDemoData(CwlbDemoData objDemoData, int iParam);
    }
}
