/*
 * Checks the services of the console host. The organization manager is hosted over net.tcp and
 * queried through the generated client proxy. The demo data service and the REST library service
 * are tested by calling their classes directly. The organization test walks the returned object
 * graph and asserts reference identity where objects are shared. The REST tests cover queries by
 * year, month and day, and check that DefineDemoData adds a new day or replaces an existing one.
 */
using System;
using System.Linq;
using System.ServiceModel;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using quasara.net.Samples.Data;

namespace QuasaRa.Samples.Host.Test
{
    /// <summary>
    /// Testet die drei Dienste des QuasaRa.Samples.Host.
    /// </summary>
    [TestClass]
    public class CwlbHostServicesTest
    {
        /// <summary>
        /// Der Organisationsdienst wird wie im Host angeboten und über den generierten Proxy des
        /// Clients abgefragt, dessen Namensräume der Dienst treffen muss.
        /// </summary>
        [TestMethod]
        public void OrganizationStructureThroughGeneratedProxy()
        {
            const string strAddress = "net.tcp://localhost:4721/LearningWcf";
            ServiceHost objHost = new ServiceHost(typeof(CwlbOrganizationManager));
            // The host and the client both use a default NetTcpBinding. Their security settings
            // therefore match without further configuration.
            objHost.AddServiceEndpoint(typeof(IwlbOrganizationManager), new NetTcpBinding(), strAddress);
            objHost.Open();
            try
            {
                using (OrganizationManagerClient objClient = new OrganizationManagerClient(new NetTcpBinding(), new EndpointAddress(strAddress)))
                {
                    // A null argument is passed, and the full company structure is expected back.
                    Company objCompany = objClient.GetOrganizationStructure(null);
                    Assert.AreEqual("WCF Company", objCompany.Name);
                    Assert.AreEqual("Peter", objCompany.CEO.FirstName);
                    Assert.AreEqual("Monait", objCompany.CFO.Name);
                    CollectionAssert.AreEqual(new[] { "Master", "Monait", "Verträge" }, objCompany.Content.Select(objPart => objPart.Name).ToArray());

                    // Single throws unless the company's content holds exactly one Organization.
                    Organization objDivision = objCompany.Content.OfType<Organization>().Single();
                    // IsReference: der Manager ist dasselbe Objekt wie der CEO
                    Assert.AreSame(objCompany.CEO, objDivision.Manager);
                    Organization objContracts = (Organization)objDivision.Content.Single();
                    Assert.AreEqual("Datenverträge", objContracts.Name);
                    Assert.AreSame(objCompany.CFO, objContracts.Manager);
                    CollectionAssert.AreEqual(new[] { "Ambrunnen", "Aufderalp", "Unterdorf", "Manner", "Blauer" },
                                              objContracts.Content.Select(objPart => objPart.Name).ToArray());
                    // The fifth child points back to the very Organization that contains it, a
                    // cycle that survives the round trip.
                    Assert.AreSame(objContracts, objContracts.Content[4].ParentOrganization);
                }
            }
            finally
            {
                objHost.Close();
            }
        }

        [TestMethod]
        public void GetDemoDataAnswersAndFaults()
        {
            CwlbDemoService objService = new CwlbDemoService();
            // Asking for 3 returns exactly 3 items. The third carries IntegerValue 3 and the
            // request string with " + Antwort" appended.
            CwlbDemoData[] aobjAnswer = objService.GetDemoData(new CwlbDemoData { StringValue = "Frage" }, 3);
            Assert.AreEqual(3, aobjAnswer.Length);
            Assert.AreEqual(3, aobjAnswer[2].IntegerValue);
            Assert.AreEqual("Frage + Antwort", aobjAnswer[2].StringValue);
            Assert.AreEqual(new DateTime(2012, 1, 21), aobjAnswer[2].DateTimeValue);

            // A null request faults with code 1, and a count of 0 faults with code 2. The class is
            // called directly, so the FaultException is thrown with no channel involved.
            Assert.AreEqual(1, Assert.ThrowsExactly<FaultException<CwlbFault>>(() => objService.GetDemoData(null, 1)).Detail.Code);
            Assert.AreEqual(2, Assert.ThrowsExactly<FaultException<CwlbFault>>(() => objService.GetDemoData(new CwlbDemoData(), 0)).Detail.Code);
        }

        [TestMethod]
        public void RestQueriesByYearMonthAndDay()
        {
            // This service class comes from the Library namespace, not the demo service tested
            // above.
            Library.CwlbDemoService objService = new Library.CwlbDemoService();
            // The leap year yields one entry per day, 366. The year before yields none, and an
            // unknown day returns null instead of throwing.
            Assert.AreEqual(366, objService.GetDataByYear("2012").Length);
            Assert.AreEqual(0, objService.GetDataByYear("2011").Length);
            Assert.AreEqual(29, objService.GetDataByMonth("2012", "2").Length);
            Assert.AreEqual(29, objService.GetDataByDay("2012", "2", "29").IntegerValue);
            Assert.IsNull(objService.GetDataByDay("2012", "2", "30"));
        }

        [TestMethod]
        public void DefineDemoDataRegistersAndReplacesTheDay()
        {
            Library.CwlbDemoService objService = new Library.CwlbDemoService();
            // The returned entry carries the date built from the three path strings.
            Library.CwlbDemoData objNew = objService.DefineDemoData("2013", "5", "1", new Library.CwlbDemoData { IntegerValue = 42, StringValue = "Neu" });
            Assert.AreEqual(new DateTime(2013, 5, 1), objNew.DateTimeValue);
            Assert.AreEqual("Neu", objService.GetDataByDay("2013", "5", "1").StringValue);

            // This day already exists. Replacing it keeps the month at 31 entries instead of
            // adding a 32nd.
            objService.DefineDemoData("2012", "3", "1", new Library.CwlbDemoData { StringValue = "Ersatz" });
            Assert.AreEqual("Ersatz", objService.GetDataByDay("2012", "3", "1").StringValue);
            Assert.AreEqual(31, objService.GetDataByMonth("2012", "3").Length);
        }
    }
}
