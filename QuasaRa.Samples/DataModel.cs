/*
 * Models an organization tree for DataContractSerializer: companies and organizations hold lists
 * of parts, persons are leaves, and each part points back to its parent. IsReference on every
 * contract makes shared or cyclic objects, such as a parent and its Content, serialize once and
 * then as references instead of recursing. ExtensionData keeps unknown members across a round
 * trip.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace QuasaRa.Samples
{
	[DataContract(Name = "OrganizationPart", Namespace = "http://QuasaRa.net/Samples/Data", IsReference = true)]
	[KnownType("GetKnownTypes")]
	public abstract class CwlbOrganizationPart : IwlbOrganizationPart, IExtensibleDataObject
	{
		#region Data Contract
		[DataMember(Order = 0)]
		public CwlbStructureElement ParentOrganization { get; set; }

		[DataMember(Order = 1)]
		public string Id { get; set; }

		[DataMember(Order = 2)]
		public string Name { get; set; }
		#endregion Data Contract

		/// <summary>
		/// Named by the KnownType attribute so the serializer accepts these concrete types where
		/// OrganizationPart is declared, including list items; a new concrete subclass must be
		/// added here.
		/// </summary>
		private static Type[] GetKnownTypes()
		{
			return new Type[] { typeof(CwlbPerson), typeof(CwlbOrganization), typeof(CwlbCompany), };
		}

		#region IExtensibleDataObject Implementation
		/// <summary>
		/// Filled by the serializer with members this contract does not define, and written back
		/// out on serialization.
		/// </summary>
		private ExtensionDataObject mExtensionData;

		public ExtensionDataObject ExtensionData
		{
			get { return mExtensionData; }
			set { mExtensionData = value; }
		}
		#endregion IExtensibleDataObject Implementation
	}

	[DataContract(Name = "StructureElement", Namespace = "http://QuasaRa.net/Samples/Data", IsReference = true)]
	public abstract class CwlbStructureElement : CwlbOrganizationPart
	{
		/// <summary>
		/// Order restarts per class: the base members ParentOrganization, Id and Name are written
		/// first, then Content.
		/// </summary>
		[DataMember(Order = 1)]
		public List<CwlbOrganizationPart> Content { get; set; }
	}

	[DataContract(Name = "OrganizationElement", Namespace = "http://QuasaRa.net/Samples/Data", IsReference = true)]
	public abstract class CwlbOrganizationElement : CwlbOrganizationPart
	{
	}

	[DataContract(Name = "Person", Namespace = "http://QuasaRa.net/Samples/Data", IsReference = true)]
	[DebuggerDisplay("{Name} - {FirstName}")]
	public class CwlbPerson : CwlbOrganizationElement
	{
		[DataMember(Order = 1)]
		public string FirstName { get; set; }
	}

	[DataContract(Name = "Organization", Namespace = "http://QuasaRa.net/Samples/Data", IsReference = true)]
	[DebuggerDisplay("{Name} - Manager: {Manager.Name}")]
	public class CwlbOrganization : CwlbStructureElement
	{
		[DataMember(Order = 1)]
		public CwlbPerson Manager { get; set; }
	}

	[DataContract(Name = "Company", Namespace = "http://QuasaRa.net/Samples/Data", IsReference = true)]
	[DebuggerDisplay("{Name} - CEO: {CEO.Name}")]
	public class CwlbCompany : CwlbStructureElement
	{
		[DataMember(Order = 1)]
		public CwlbPerson CEO { get; set; }

		[DataMember(Order = 2)]
		public CwlbPerson CFO { get; set; }
	}
}
