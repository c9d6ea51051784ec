using System;
using System.Collections.Generic;

namespace QuasaRa.Samples
{
    public class CwlbOrganizationManager : IwlbOrganizationManager
    {
        /// <summary>
        /// strCompanyId is not used. Every call builds a new structure with new ids.
        /// </summary>
        public CwlbCompany GetOrganizationStructure(string strCompanyId)
        {
            CwlbCompany objCompany = CreateOrganizationPart<CwlbCompany>("WCF Company") as CwlbCompany;
            // CEO and CFO are also added to the company's Content, so they appear as members as
            // well as in these properties.
            objCompany.CEO = AddPersonToOrganization(objCompany, "Master", "Peter");
            objCompany.CFO = AddPersonToOrganization(objCompany, "Monait", "Annarosa");
            CwlbOrganization objContracts = AddStructureElementToOrganisation(objCompany, "Verträge") as CwlbOrganization;
            objContracts.Manager = objCompany.CEO;
            // objContracts is reassigned, so the next persons are added to the "Datenverträge"
            // sub-organization, not to "Verträge".
            objContracts = AddStructureElementToOrganisation(objContracts, "Datenverträge") as CwlbOrganization;
            objContracts.Manager = objCompany.CFO;
            AddPersonToOrganization(objContracts, "Ambrunnen", "Fritz");
            AddPersonToOrganization(objContracts, "Aufderalp", "Gertrud");
            AddPersonToOrganization(objContracts, "Unterdorf", "Suzanna");
            AddPersonToOrganization(objContracts, "Manner", "Therese");
            AddPersonToOrganization(objContracts, "Blauer", "Jochen");
            return objCompany;
        }

        /// <summary>
        /// Builds any organization part with the given name and a fresh Guid string as its id. The
        /// caller casts the result back to T. Structure elements get an empty Content list here, so
        /// the Add helpers can append children without a null check.
        /// </summary>
        private CwlbOrganizationPart CreateOrganizationPart<T>(string strName) where T : CwlbOrganizationPart, new()
        {
            T objNewPart = new T();
            objNewPart.Name = strName;
            Guid newGuid = Guid.NewGuid();
            objNewPart.Id = newGuid.ToString();
            if (objNewPart is CwlbStructureElement)
            {
                ((CwlbStructureElement)(object)objNewPart).Content = new List<CwlbOrganizationPart>();
            }
            return objNewPart;
        }

        private CwlbStructureElement AddStructureElementToOrganisation(CwlbStructureElement objElement, string strName)
        {
            CwlbOrganization objOrganization = CreateOrganizationPart<CwlbOrganization>(strName) as CwlbOrganization;
            objElement.Content.Add(objOrganization);
            objOrganization.ParentOrganization = objElement;
            return objOrganization;
        }

        private CwlbPerson AddPersonToOrganization(CwlbStructureElement objElement, string strName, string strFirstName)
        {
            CwlbPerson objPerson = CreateOrganizationPart<CwlbPerson>(strName) as CwlbPerson;
            objPerson.FirstName = strFirstName;
            objElement.Content.Add(objPerson);
            objPerson.ParentOrganization = objElement;
            return objPerson;
        }
    }
}
