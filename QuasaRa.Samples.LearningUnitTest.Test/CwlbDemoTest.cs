using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;

namespace QuasaRa.Samples.LearningUnitTest.Test
{
    /// <summary>
    ///Dies ist eine Testklasse für "CwlbDemoTest", die alle 
    ///CwlbDemoTest-Komponententests enthält.
    ///</summary>
    [TestClass()]
    public class CwlbDemoTest
    {
        /// <summary>
        /// MSTest assigns this before each test method runs, so it must be a public settable
        /// property named TestContext; the data-driven tests read their current row through it.
        /// </summary>
        private TestContext testContextInstance;

        /// <summary>
        /// Ruft den Testkontext mit Informationen über
        /// den aktuellen Testlauf undZugriffsfunktionen dafür ab oder legt diese fest.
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

        /// <summary>
        ///DemoMethod testen
        ///</summary>
        [TestMethod()]
        public void DemoMethodTest()
        {
            CwlbDemo target = new CwlbDemo();
            int actual;
            // Every call has at least one zero factor, so the product is 0 whatever the other
            // values are, including int.MinValue and int.MaxValue, and no overflow can occur.
            actual = target.DemoMethod(30, 0, 0, "{0} * {1} * {2} = {3}");
            Assert.AreEqual(0, actual, "Das Resultat sollte den Wert 0 aufweisen");
            actual = target.DemoMethod(30, 0, 0, "{0} * {1} * {2} = {3}");
            Assert.AreEqual(0, actual, "Das Resultat sollte den Wert 0 aufweisen");
            actual = target.DemoMethod(60, 0, 0, "{0} * {1} * {2} = {3}");
            Assert.AreEqual(0, actual, "Das Resultat sollte den Wert 0 aufweisen");
            actual = target.DemoMethod(30, -30, 0, "{0} * {1} * {2} = {3}");
            Assert.AreEqual(0, actual, "Das Resultat sollte den Wert 0 aufweisen");
            actual = target.DemoMethod(30, 30, 0, "{0} * {1} * {2} = {3}");
            Assert.AreEqual(0, actual, "Das Resultat sollte den Wert 0 aufweisen");
            // With int.MinValue as the third factor the product stays 0 only because the second
            // factor is 0; change it and the multiplication can overflow.
            actual = target.DemoMethod(30, 0, int.MinValue, "{0} * {1} * {2} = {3}");
            Assert.AreEqual(0, actual, "Das Resultat sollte den Wert 0 aufweisen");
            actual = target.DemoMethod(30, 0, int.MaxValue, "{0} * {1} * {2} = {3}");
            Assert.AreEqual(0, actual, "Das Resultat sollte den Wert 0 aufweisen");
        }

        /// <summary>
        ///TestDeploymentTest testen
        ///</summary>
        [TestMethod()]
        [DeploymentItem(@"..\..\TestDeployment\TestDataFile.txt")]
        public void TestDeploymentTest()
        {
            // Die Datei wurde in dem Ausgabeverzeichnis der Testdeploymentdatei hinterlegt (erwartet)
            if (!File.Exists(@"TestDataFile.txt"))
            {
                // Without this guard, a missing deployment would surface only as a
                // FileNotFoundException from ReadAllLines and not as this clearer failure message.
                Assert.Fail("Die Datei mit den Testdaten wurde nicht korrekt verteilt.");
            }

            // This is a relative path, so it resolves against the working directory, which is the
            // deployment directory the DeploymentItem copied the file into.
            string[] arrLines = File.ReadAllLines(@"TestDataFile.txt");
            // The test data file must keep exactly one line; File.ReadAllLines does not count a
            // trailing newline as an extra empty line.
            Assert.AreEqual(1, arrLines.Length, "Die Anzahl der Zeilen der Testdaten ist nicht wie erwartet.");
        }

        /// <summary>
        ///XmlDataDrivenDemoTest testen
        ///</summary>
        [TestMethod()]
        [DataSource("Microsoft.VisualStudio.TestTools.DataSource.XML", @"DataDrivenTestDemo.xml", "Calculation", DataAccessMethod.Sequential)]
        [DeploymentItem("..\\..\\TestDeployment\\DataDrivenTestDemo.xml")]
        public void XmlDataDrivenDemoTest()
        {
            // DataSource runs this method once per "Calculation" element in the XML file, in file
            // order (Sequential); each run sees one row here.
            int intParam1 = Convert.ToInt32(TestContext.DataRow["Param1"]);
            int intParam2 = Convert.ToInt32(TestContext.DataRow["Param2"]);
            int intParam3 = Convert.ToInt32(TestContext.DataRow["Param3"]);
            // The XML provider delivers the values as strings; Convert.ToInt32 throws
            // FormatException on a non-numeric cell and returns 0 on DBNull.
            int intExpectedResult = Convert.ToInt32(TestContext.DataRow["Result"]);
            // For example, a row with 2, 3 and 4 expects Result 24, since the logged format treats
            // Calculate as a product of its three parameters.
            int intActualResult = CwlbDemo.Calculate(intParam1, intParam2, intParam3);
            Assert.AreEqual(intExpectedResult, intActualResult, "");
            TestContext.WriteLine("Executed Test: {0} * {1} * {2} = {3}", intParam1, intParam2, intParam3, intActualResult);
        }


        /// <summary>
        ///XmlDataDrivenDemoUsingConfigTest testen
        ///</summary>
        [TestMethod()]
        [DataSource("XmlDemoFile")]
        [DeploymentItem("..\\..\\TestDeployment\\XmlDemoUsingConfiguration.xml")]
        public void XmlDataDrivenDemoUsingConfigTest()
        {
            // "XmlDemoFile" names a data source entry in the test configuration file, not a file;
            // the entry must point at the deployed XmlDemoUsingConfiguration.xml.
            int intParam1 = Convert.ToInt32(TestContext.DataRow["Param1"]);
            int intParam2 = Convert.ToInt32(TestContext.DataRow["Param2"]);
            int intParam3 = Convert.ToInt32(TestContext.DataRow["Param3"]);
            int intExpectedResult = Convert.ToInt32(TestContext.DataRow["Result"]);
            int intActualResult = CwlbDemo.Calculate(intParam1, intParam2, intParam3);
            Assert.AreEqual(intExpectedResult, intActualResult, "");
            TestContext.WriteLine("Executed Test: {0} * {1} * {2} = {3}", intParam1, intParam2, intParam3, intActualResult);

        }

        /// <summary>
        ///ExcelDataDrivenDemoUsingConfigTest testen
        ///</summary>
        [TestMethod()]
        [DataSource("ExcelDemoFile")]
        [DeploymentItem(@"..\..\TestDeployment\ExcelDemoUsingConfiguration.xlsx")]
        public void ExcelDataDrivenDemoUsingConfigTest()
        {
            // The spreadsheet provider may hand numeric cells back as double; Convert.ToInt32
            // accepts double and rounds it, where int.Parse would need a string.
            int intParam1 = Convert.ToInt32(TestContext.DataRow["Param1"]);
            int intParam2 = Convert.ToInt32(TestContext.DataRow["Param2"]);
            int intParam3 = Convert.ToInt32(TestContext.DataRow["Param3"]);
            // Achtung: ersetze int.Parse(string , CultureInfo.InvariantCulture) durch Convert.ToInt32();
            int intExpectedResult = Convert.ToInt32(TestContext.DataRow["Result"]);
            // A failed Assert stops only the current row; the remaining rows still run and are
            // reported one by one.
            int intActualResult = CwlbDemo.Calculate(intParam1, intParam2, intParam3);
            Assert.AreEqual(intExpectedResult, intActualResult, "");
            TestContext.WriteLine("Executed Test: {0} * {1} * {2} = {3}", intParam1, intParam2, intParam3, intActualResult);
        }

        /// <summary>
        ///AssertSimpleTest testen
        ///</summary>
        [TestMethod()]
        public void AssertSimpleTest()
        {
            string resultString = "TEST";
            string expectedResultString = "TEST OTHER";
            string actualResultString = "TEST";
            string nullString = null;
            // ToLower uses the current culture; it is used only for the case-insensitive
            // comparison further down.
            string resultStringLower = resultString.ToLower();
            double resultDouble = 19.9901D;
            double expectedResultDouble = 20.0D;
            // With a delta of 0.01, 19.9901 passes against 20.0 because the difference is 0.0099;
            // 19.98 would fail.
            double delta = 0.01D;

            // 123456 ms against 123000 ms differ by 456 ms, within the 1000 ms delta; the
            // comparison goes through Ticks because there is no TimeSpan overload with a delta.
            TimeSpan actualTimeSpan = TimeSpan.FromMilliseconds(123456);
            TimeSpan expectedTimeSpan = TimeSpan.FromMilliseconds(123000);
            TimeSpan expectedTimeSpanDelta = TimeSpan.FromMilliseconds(1000);

            bool boolTestResult = true;

            // --- Assert.AreEqual ---
            // Prüft ob zwei String mit einander übereinstimmen
            // Case-sensitiv ! -> "TEST" == "test" -> failed
            Assert.AreEqual(actualResultString, resultString, "Die beiden Objekte sind gleich referenziert.");

            // Doubles sind immer mit einem Genauigkeitswert zu überprüfen ...
            Assert.AreEqual(expectedResultDouble, resultDouble, delta, "Der berechnete Wert liegt außerhalb der akzeptierbaren Grenzen");

            // Time Span ohne Angabe von delta
            // muss explizit auf ms beschränkt werden
            Assert.AreEqual(expectedTimeSpan.Ticks, 
                            actualTimeSpan.Ticks, 
                            expectedTimeSpanDelta.Ticks, 
                            "Die gemessene Zeit liegt ausserhalb der akzeptierbaren Grenzen");

            // --- Assert.AreEqual ---
            // Prüft ob zwei String mit einander übereinstimmen
            // Soll IGNORECASE zwischen Grossbuchstaben und Kleinbuchstaben sein muss explizit übermittelt werden
            // Case-in-Sensitiv -> Strings sind gleich!!!
            Assert.AreEqual(actualResultString, resultString, "Die Zeichenfolge ist nicht identisch.");
            // The third argument true turns on ignoreCase, so "TEST" equals "test" here, while the
            // plain comparison above would fail.
            Assert.AreEqual(actualResultString, resultStringLower, true, "Die Zeichenfolgen sind nicht gleich.");

            // --- Assert.AreNotEqual ---
            //Hier beide Optionen Case-Insensitiv und Case-Sensitiv untersuchbar ...
            Assert.AreNotEqual(actualResultString, expectedResultString, "Die Zeichenfolgen sind identisch.");

            // --- Assert.AreSame ---
            Assert.AreSame(actualResultString, resultString, "Es handelt sich nicht um die gleichen Objekte.");

            // --- Assert.AreNotSame ---
            Assert.AreNotSame(actualResultString, expectedResultString, "Es handelt sich um die gleichen Objekte.");

            // --- Assert.IsNotNull ---
            Assert.IsNotNull(resultString, "Das Resultat darf nicht null sein.");

            // --- Assert.IsNull ---
            Assert.IsNull(nullString, "Das Resultat muss eine Null-Referenz sein.");

            // --- Assert.IsInstanceOfType
            // Typ String
            Assert.IsInstanceOfType(resultString, typeof(string), "Der Typ des Resultat ist nicht wie erwartet.");
            // oder davon abgeleitet
            Assert.IsInstanceOfType(resultString, typeof(IEnumerable<char>), "Der Typ des Resultat ist nicht wie erwartet.");


            // --- Assert.IsTrue ---
            Assert.IsTrue(boolTestResult, "Das Resultat ist nicht wahr.");
            // The index 0 requires a non-empty string; on an empty string this line throws
            // IndexOutOfRangeException and does not fail the assertion.
            Assert.IsTrue(char.IsUpper(resultString[0]), "Das erste Zeichen ist nicht ein Großbuchstabe");


            // --- Assert.StartsWith ---
            Assert.IsTrue(resultString.StartsWith("TE", StringComparison.InvariantCultureIgnoreCase), "Das Resultat beginnt nicht mit den Buchstaben 'TE'.");
            // StringAssert.StartsWith compares by ordinal, so it is case-sensitive, unlike the
            // InvariantCultureIgnoreCase check above it.
            StringAssert.StartsWith(resultString, "T", "Die Zeichenfolge beginnt nicht mit einem 'T'.");

            // --- Assert.Contains --
            StringAssert.Contains(resultString, "ES", "Die Zeichenfolge enthält die Buchstaben 'ES'.");

            // --- Assert.EndsWith ---
            StringAssert.EndsWith(resultString, "T", "Die Zeichenfolge endet nicht mit einem 'T'.");

            // --- Assert.Matches ---
            StringAssert.Matches(resultString, new Regex(@"^\w"), "Die Zeichnfolge beginnt mit einem Buchstaben.");

            // --- Assert.DoesNotMatch ---
            StringAssert.DoesNotMatch(resultString, new Regex(@"^\W"), "Die Zeichnfolge beginnt nicht mit einem Buchstaben");

            // --- Collection Assert --- 
            // Erzeuge Liste zum Prüfen:
            //   Die Werte sind alle: 
            //    -> Nicht null 
            //    -> Übereintstimmen nach Typ  
            //    -> Container entspricht character
            ICollection valuesCollection = new List<string>() { "ABC", "DEF", "FGH", "IJK" };
            // AreEqual needs the same order as this list, while AreEquivalent would also accept
            // the same items in a different order.
            ICollection expectedCollection = new List<string>() { "ABC", "DEF", "FGH", "IJK" };
            // For IsSubsetOf only membership counts, so the shuffled order and the extra items
            // "UVW" and "XYZ" do not matter.
            ICollection objTotal = new List<string>() { "ABC", "FGH", "IJK", "UVW", "XYZ", "DEF" };

            // --- Assert.AllItemsAreInstancesOfType ---
            CollectionAssert.AllItemsAreInstancesOfType(valuesCollection, typeof(string), "Die Auflistung entält auch Objekte die nicht dem Typ string entsprechen");
            // implementiert ggf string demzufolge ...
            CollectionAssert.AllItemsAreInstancesOfType(valuesCollection, typeof(IComparable), "Die Auflistung entält auch Objekte die nicht dem Typ Icomparable entsprechen");


            // --- Assert.AllItemsAreNotNull ---
            CollectionAssert.AllItemsAreNotNull(valuesCollection, "Die Auflistung enthält Null-Referenzen.");

            // --- Assert.AllItemsAreUnique ---
            CollectionAssert.AllItemsAreUnique(valuesCollection, "Die Auflistung enthält Duplikate");

            // --- Assert.AreEqual ---
            // Hier gilt zu beachten, dass die Gleichwertigkeit auf Grundlage von überschriebenen .equal-Methoden der Listen beruht !!!
            // Achtung In beiden Fällen (Equal, Equivalent): NULL-Einträge zählen in den Values als GLEICHWERTIG ...
            //   siehe implementation von Equals und GetHashCode für Details.
            CollectionAssert.AreEqual(expectedCollection, valuesCollection, "Die Listen sind nicht gleich.");

            // --- Assert.AreEquivalent ---
            CollectionAssert.AreEquivalent(expectedCollection, valuesCollection, "Die Listen sind nicht äquivalent.");

            // --- Assert.Contains ---
            CollectionAssert.Contains(valuesCollection, "ABC", "Das Element 'ABC' kommt nicht in der Auflistung vor.");

            // --- Assert.DoesNotContain ---
            CollectionAssert.DoesNotContain(valuesCollection, "UVW", "Das Element 'UVW' kommt in der Auflistung vor.");

            // --- Assert.IsSubsetOf ---
            CollectionAssert.IsSubsetOf(valuesCollection, objTotal, "Die Auflistung ist eine keine Untermenge von cobjTotal");
        }

        /// <summary>
        ///DeclarativeNegativeDemoTest testen
        ///</summary>
        [TestMethod()]
        [ExpectedException(typeof(DirectoryNotFoundException))]
        public void DeclarativeNegativeDemoTest()
        {
            // This path must not exist; if its directory is ever created, no exception is thrown
            // and the test fails.
            File.AppendAllText(@"C:\1F0E0746-4CF9-4D4F-84AC-FEB1BE08F0CB\Test.txt", "TEST");
        }

        /// <summary>
        ///DeclarativeNegativeBaseClassDemoTest testen
        ///</summary>
        [TestMethod()]
        [ExpectedException(typeof(IOException), AllowDerivedTypes = true)]
        public void DeclarativeNegativeBaseClassDemoTest()
        {
            // AllowDerivedTypes lets DirectoryNotFoundException satisfy the expected IOException;
            // without it only an exact IOException would pass.
            File.AppendAllText(@"C:\1F0E0746-4CF9-4D4F-84AC-FEB1BE08F0CB\Test.txt", "TEST");
        }

        /// <summary>
        ///ImperativeNegativeDemoTest testen
        ///</summary>
        [TestMethod()]
        public void ImperativeNegativeDemoTest()
        {
            try
            {
                File.AppendAllText(@"C:\1F0E0746-4CF9-4D4F-84AC-FEB1BE08F0CB\Test.txt", "TEST");
                // This must stay inside the try: if the write succeeds, this raises
                // AssertFailedException, which the general catch rethrows so the test fails.
                Assert.Fail("Eine interne Prüfung wurde nicht korrekt durchgeführt.");
            }
            catch (DirectoryNotFoundException)
            {
                // Gut! Das brauchen wir dann auch ..
                // wird sonst an den Test Harness durchgereicht ...
            }
            catch (Exception)
            {
                // Any other exception, including the AssertFailedException above, goes on
                // unchanged so that the test is marked failed.
                throw;
            }
        }

    }
}
