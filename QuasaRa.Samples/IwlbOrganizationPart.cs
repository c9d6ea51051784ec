/*
 * Identity and parent link shared by every organization part.
 */
using System.ServiceModel;

namespace QuasaRa.Samples
{
	public interface IwlbOrganizationPart
	{
		CwlbStructureElement ParentOrganization { get; set; }
		string Id { get; set; }
		string Name { get; set; }
	}
}
