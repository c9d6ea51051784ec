/*
 * WCF contract with one operation that returns a company's organization tree by id.
 */
using System.ServiceModel;

namespace QuasaRa.Samples
{
	[ServiceContract(Namespace = "http://QuasaRa.net/Samples", Name = "OrganizationManager")]
	public interface IwlbOrganizationManager
	{
		[OperationContract]
		CwlbCompany GetOrganizationStructure(string strCompanyId);
	}
}
