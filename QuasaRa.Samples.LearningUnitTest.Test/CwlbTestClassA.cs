/*
 * Traces the MSTest lifecycle through Debug output. The static constructor and ClassInit run once
 * for the class. For each test method the framework creates an instance, sets TestContext, calls
 * Initialize, runs the test and calls Cleanup. ClassCleanup runs after the class's tests.
 */
using System;
using System.Diagnostics;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace QuasaRa.Samples.LearningUnitTest.Test
{
    [TestClass]
    public class CwlbTestClassA
    {
        private TestContext m_testContextInstance;
        public TestContext TestContext { get { return m_testContextInstance; } set { m_testContextInstance = value; } }

        static CwlbTestClassA()
        {
            Debug.WriteLine("Statischer Konstruktor Class A");
        }

        public CwlbTestClassA()
        {
            Debug.WriteLine("Instanz-Konstruktor Class A");
        }

        /// <summary>
        /// Must be public static and take a TestContext. objContext.TestName here names the test
        /// that triggered the class setup.
        /// </summary>
        [ClassInitialize]
        public static void ClassInit(TestContext objContext)
        {
            Debug.WriteLine("Class A Init " + objContext.TestName);
        }

        [TestInitialize]
        public void Initialize()
        {
            Debug.WriteLine("TestMethod Class A Init" + DateTime.Now.ToLongTimeString());
        }

        [TestCleanup]
        public void Cleanup()
        {
            Debug.WriteLine("TestMethod Class A Cleanup" + DateTime.Now.ToLongTimeString());
        }

        [ClassCleanup]
        public static void ClassCleanup()
        {
            Debug.WriteLine("Class A Cleanup");
        }

        [TestMethod]
        public void TestMethodA1()
        {
            // The framework sets TestContext before this runs, so TestName names the current
            // method.
            Debug.WriteLine("TestMethode A1: " + TestContext.TestName);
        }

        [TestMethod]
        [Description("Demonstriert die Verwendung von einigen Attributen einer Testmethode")]
        [Owner("Hans Beispiel")]
        public void TestMethodA2()
        {
            Debug.WriteLine("TestMethode A2: " + TestContext.TestName);
        }
    }
}
