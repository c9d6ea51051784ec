/*
 * Builds a fixed sample organization tree in memory and returns its root company. Every node comes
 * from one generic factory that gives it a new Guid id. Two helpers attach a child organization or
 * a person to a parent's Content list and set the child's back-link, so the tree can be walked
 * both down and up.
 */
using System;
using System.Collections.Generic;

namespace QuasaRa.Samples
{
    public class CwlbOrganizationManager : IwlbOrganizationManager
    {
        /// <summary>
        /// Every call builds a new tree, so ids differ from one call to the next.
        /// </summary>
        public CwlbCompany GetOrganizationStructure(string strCompanyId)
        {
            CwlbCompany objCompany = CreateOrganizationPart<CwlbCompany>("WCF Company");
            // The returned person stays in the company's Content list and is also held by the CEO
            // property, so both refer to one object.
            objCompany.CEO = AddPersonToOrganization(objCompany, "Master", "Peter");
            objCompany.CFO = AddPersonToOrganization(objCompany, "Monait", "Annarosa");
            CwlbOrganization objContracts = AddStructureElementToOrganisation(objCompany, "Verträge");
            objContracts.Manager = objCompany.CEO;
            // Reassigning objContracts nests the second organization inside the first one, and the
            // persons below go into that inner level.
            objContracts = AddStructureElementToOrganisation(objContracts, "Datenverträge");
            objContracts.Manager = objCompany.CFO;
            AddPersonToOrganization(objContracts, "Ambrunnen", "Fritz");
            AddPersonToOrganization(objContracts, "Aufderalp", "Gertrud");
            AddPersonToOrganization(objContracts, "Unterdorf", "Suzanna");
            AddPersonToOrganization(objContracts, "Manner", "Therese");
            AddPersonToOrganization(objContracts, "Blauer", "Jochen");
            return objCompany;
        }

        /// <summary>
        /// Builds any organization part with the given name and a fresh Guid string as its id.
        /// Structure elements get an empty Content list here, so the Add helpers can append children
        /// without a null check.
        /// </summary>
        private T CreateOrganizationPart<T>(string strName) where T : CwlbOrganizationPart, new()
        {
            T objNewPart = new T();
            objNewPart.Name = strName;
            objNewPart.Id = Guid.NewGuid().ToString();
            if (objNewPart is CwlbStructureElement)
            {
                ((CwlbStructureElement)(object)objNewPart).Content = new List<CwlbOrganizationPart>();
            }
            return objNewPart;
        }

        private CwlbOrganization AddStructureElementToOrganisation(CwlbStructureElement objElement, string strName)
        {
            CwlbOrganization objOrganization = CreateOrganizationPart<CwlbOrganization>(strName);
            // Needs a non-null Content, which CreateOrganizationPart provides for elements it
            // creates.
            objElement.Content.Add(objOrganization);
            objOrganization.ParentOrganization = objElement;
            return objOrganization;
        }

        private CwlbPerson AddPersonToOrganization(CwlbStructureElement objElement, string strName, string strFirstName)
        {
            CwlbPerson objPerson = CreateOrganizationPart<CwlbPerson>(strName);
            objPerson.FirstName = strFirstName;
            // Same two-way linking as for organizations, with the person appended at the end of
            // the parent's list.
            objElement.Content.Add(objPerson);
            objPerson.ParentOrganization = objElement;
            return objPerson;
        }
    }
}
