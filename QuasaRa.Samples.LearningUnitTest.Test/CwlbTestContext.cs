/*
 * Reports the name and directory values of the current test run. Each value is passed with a
 * format string and the TestContext to CwlbAssemblyLevelHandling.WriteLog.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace QuasaRa.Samples.LearningUnitTest.Test
{
    [TestClass()]
    public class CwlbTestContext
    {
        /// <summary>
        /// The test framework fills this through the public setter before the test method runs.
        /// Until then it holds null.
        /// </summary>
        private TestContext testContextInstance;

        /// <summary>
        ///Ruft den Testkontext mit Informationen über
        ///den aktuellen Testlauf und Zugriffsfunktionen dafür ab oder legt diese fest.
        ///</summary>
        public TestContext TestContext
        {
            get
            {
                return testContextInstance;
            }
            set
            {
                testContextInstance = value;
            }
        }

        [TestMethod]
        public void TestContextTest()
        {
            // Each call passes the context first, then a format string with one placeholder, then
            // the value to insert into it.
            CwlbAssemblyLevelHandling.WriteLog(TestContext, "Qualifizierter Testname: {0}", TestContext.FullyQualifiedTestClassName);
            CwlbAssemblyLevelHandling.WriteLog(TestContext, "Testname: {0}", TestContext.TestName);
            CwlbAssemblyLevelHandling.WriteLog(TestContext, "TestRunDirectory: {0}", TestContext.TestRunDirectory);
            CwlbAssemblyLevelHandling.WriteLog(TestContext, "ResultsDirectory: {0}", TestContext.ResultsDirectory);
            CwlbAssemblyLevelHandling.WriteLog(TestContext, "TestResultsDirectory: {0}", TestContext.TestResultsDirectory);
            CwlbAssemblyLevelHandling.WriteLog(TestContext, "TestRunResultsDirectory: {0}", TestContext.TestRunResultsDirectory);
            CwlbAssemblyLevelHandling.WriteLog(TestContext, "DeploymentDirectory: {0}", TestContext.DeploymentDirectory);

        }
    }
}
