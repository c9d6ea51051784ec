using System;
using System.IO;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using QuasaRa.Samples.AssertLibrary;

namespace QuasaRa.Samples.LearningUnitTest.Test
	{
	/// <summary>
	/// Die Klasse umfasst das Unit-Testing der Klasse CwlbAssert
	/// Sowie der Erweiterungs- gklasse CwlbAssertExtensions
	/// </summary>
	[TestClass]
	public class CwlbAssertLibraryTest
		{
		/// <summary>
		/// Test der Methoden
		/// Wir wollen prüfen ob der Parameter ungerade oder gerade ist
		/// Es soll prüfbar sein für diese Datentypen:
		///		short
		///		int
		///		long
		/// </summary>
		[TestMethod]
		public void OwnAssertTest()
			{
			// One odd and one even value per integer width, so that the short, int and long
			// overloads are each reached once with a passing value.
			short iShortOdd = 5;
			short iShortEven = 6;
			int iIntOdd = 5;
			int iIntEven = 6;
			long iLongOdd = 5;
			long iLongEven = 6;

			CwlbAssert.IsOdd(iShortOdd);
			// The format text and its single argument are passed through, so "{0}" is filled with
			// "iValue" if the assertion fails.
			CwlbAssert.IsOdd(iShortOdd, "Der Wert der Variablen '{0}' repräsentiert eine gerade Zahl.", "iValue");
			CwlbAssert.IsEven(iShortEven);
			CwlbAssert.IsEven(iShortEven, "Der Wert der Variablen '{0}' repräsentiert eine ungerade Zahl.", "iValue");

			CwlbAssert.IsOdd(iIntOdd);
			CwlbAssert.IsOdd(iIntOdd, "Der Wert der Variablen '{0}' repräsentiert eine gerade Zahl.", "iValue");
			CwlbAssert.IsEven(iIntEven);
			CwlbAssert.IsEven(iIntEven, "Der Wert der Variablen '{0}' repräsentiert eine ungerade Zahl.", "iValue");

			CwlbAssert.IsOdd(iLongOdd);
			CwlbAssert.IsOdd(iLongOdd, "Der Wert der Variablen '{0}' repräsentiert eine gerade Zahl.", "iValue");
			CwlbAssert.IsEven(iLongEven);
			CwlbAssert.IsEven(iLongEven, "Der Wert der Variablen '{0}' repräsentiert eine ungerade Zahl.", "iValue");

			//das soll jetzt auch nicht funktionieren
			iShortOdd = 6;
			// The variable names now hold the opposite parity on purpose: each "Odd" variable is 6
			// and each "Even" variable is 5, so every following assertion is expected to fail.
			iShortEven = 5;
			iIntOdd = 6;
			iIntEven = 5;
			iLongOdd = 6;
			iLongEven = 5;

			// Every wrong-parity value here is passed to the helper, which passes only when the
			// assertion throws AssertFailedException, for example IsOdd with 6 or IsEven with 5.
			AssertNegativeTest(CwlbAssert.IsOdd,iShortOdd);
			AssertNegativeTest(CwlbAssert.IsOdd,iShortOdd, "Der Wert der Variablen '{0}' repräsentiert eine gerade Zahl.", "iValue");
			AssertNegativeTest(CwlbAssert.IsEven,iShortEven);
			AssertNegativeTest(CwlbAssert.IsEven,iShortEven, "Der Wert der Variablen '{0}' repräsentiert eine ungerade Zahl.", "iValue");

			AssertNegativeTest(CwlbAssert.IsOdd,iIntOdd);
			AssertNegativeTest(CwlbAssert.IsOdd,iIntOdd, "Der Wert der Variablen '{0}' repräsentiert eine gerade Zahl.", "iValue");
			AssertNegativeTest(CwlbAssert.IsEven,iIntEven);
			AssertNegativeTest(CwlbAssert.IsEven,iIntEven, "Der Wert der Variablen '{0}' repräsentiert eine ungerade Zahl.", "iValue");

			AssertNegativeTest(CwlbAssert.IsOdd,iLongOdd);
			AssertNegativeTest(CwlbAssert.IsOdd,iLongOdd, "Der Wert der Variablen '{0}' repräsentiert eine gerade Zahl.", "iValue");
			AssertNegativeTest(CwlbAssert.IsEven,iLongEven);
			AssertNegativeTest(CwlbAssert.IsEven,iLongEven, "Der Wert der Variablen '{0}' repräsentiert eine ungerade Zahl.", "iValue");
			}

		/// <summary>
		/// Test der Erweiterungsmethoden
		/// Wir wollen prüfen ob der Parameter ungerade oder gerade ist
		/// Es soll prüfbar sein für diese Datentypen:
		///		short
		///		int
		///		long
		/// </summary>
		[TestMethod]
		public void OwnAssertExtensionTest()
			{
			// The same values as the direct-call test, so both call styles are checked against
			// identical input.
			short iShortOdd = 5;
			short iShortEven = 6;
			int iIntOdd = 5;
			int iIntEven = 6;
			long iLongOdd = 5;
			long iLongEven = 6;

			// These calls must pass; a thrown AssertFailedException here fails the whole test
			// before the negative cases are reached.
			iShortOdd.AssertIsOdd();
			iShortOdd.AssertIsOdd("Der Wert der Variablen '{0}' repräsentiert eine gerade Zahl.", "iValue");
			iShortEven.AssertIsEven();
			iShortEven.AssertIsEven("Der Wert der Variablen '{0}' repräsentiert eine ungerade Zahl.", "iValue");

			iIntOdd.AssertIsOdd();
			iIntOdd.AssertIsOdd("Der Wert der Variablen '{0}' repräsentiert eine gerade Zahl.", "iValue");
			iIntEven.AssertIsEven();
			iIntEven.AssertIsEven("Der Wert der Variablen '{0}' repräsentiert eine ungerade Zahl.", "iValue");

			iLongOdd.AssertIsOdd();
			iLongOdd.AssertIsOdd("Der Wert der Variablen '{0}' repräsentiert eine gerade Zahl.", "iValue");
			iLongEven.AssertIsEven();
			iLongEven.AssertIsEven("Der Wert der Variablen '{0}' repräsentiert eine ungerade Zahl.", "iValue");

			//das soll jetzt auch nicht funktionieren
			iShortOdd = 6;
			// Same swap as in the direct-call test: "Odd" variables hold 6 and "Even" variables
			// hold 5 so each extension assertion below must fail.
			iShortEven = 5;
			iIntOdd = 6;
			iIntEven = 5;
			iLongOdd = 6;
			iLongEven = 5;

			// The extension methods are passed as plain method groups, so the same helper drives
			// them with the value as the first argument.
			AssertNegativeTest(CwlbAssertExtensions.AssertIsOdd, iShortOdd);
			AssertNegativeTest(CwlbAssertExtensions.AssertIsOdd, iShortOdd, "Der Wert der Variablen '{0}' repräsentiert eine gerade Zahl.", "iValue");
			AssertNegativeTest(CwlbAssertExtensions.AssertIsEven, iShortEven);
			AssertNegativeTest(CwlbAssertExtensions.AssertIsEven, iShortEven, "Der Wert der Variablen '{0}' repräsentiert eine ungerade Zahl.", "iValue");

			AssertNegativeTest(CwlbAssertExtensions.AssertIsOdd, iIntOdd);
			AssertNegativeTest(CwlbAssertExtensions.AssertIsOdd, iIntOdd, "Der Wert der Variablen '{0}' repräsentiert eine gerade Zahl.", "iValue");
			AssertNegativeTest(CwlbAssertExtensions.AssertIsEven, iIntEven);
			AssertNegativeTest(CwlbAssertExtensions.AssertIsEven, iIntEven, "Der Wert der Variablen '{0}' repräsentiert eine ungerade Zahl.", "iValue");

			AssertNegativeTest(CwlbAssertExtensions.AssertIsOdd, iLongOdd);
			AssertNegativeTest(CwlbAssertExtensions.AssertIsOdd, iLongOdd, "Der Wert der Variablen '{0}' repräsentiert eine gerade Zahl.", "iValue");
			AssertNegativeTest(CwlbAssertExtensions.AssertIsEven, iLongEven);
			AssertNegativeTest(CwlbAssertExtensions.AssertIsEven, iLongEven, "Der Wert der Variablen '{0}' repräsentiert eine ungerade Zahl.", "iValue");
			}

		/// <summary>
		/// Unified method to test the Exceptions
		/// </summary>
		/// <typeparam name="TGeneric">der konkrete Typ des Outputs</typeparam>
		/// <param name="objMethod">Die Methode die zu testen ist</param>
		/// <param name="objValue">der zu übergebende Wert</param>
		/// <param name="strMessage">die Textschablone</param>
		/// <param name="aobjParams">alle Formatschablonenparameter</param>
		private void AssertNegativeTest<TGeneric>(Action<TGeneric, string, object[]> objMethod, TGeneric objValue, string strMessage = null, params object[] aobjParams)
			{
			// The flag is set only when an AssertFailedException escapes the call; any other
			// exception type is not caught here and fails the test on its own, so only the
			// assertion failure counts as the expected outcome.
			bool blnException = false;

			try
				{
				// Both overload shapes go through this one call: when no message is given,
				// strMessage is null and aobjParams is an empty array, so the tested method
				// receives its message-bearing overload with null.
				objMethod(objValue, strMessage, aobjParams);
				}
			catch (AssertFailedException)
				{
				blnException = true;
				}
			finally
				{
				// Checking in finally means a call that returns normally still ends in
				// Assert.Fail; the check must stay after the catch has had its chance to set the
				// flag.
				if (!blnException)
					Assert.Fail("Bei der Prüfung wurde nicht die erwartete Ausnahme ausgelöst");
				}
			}
		}

	/// <summary>
	/// Demonstration eines Testvorganges
	/// basierend auf dem Teilprojekt: System.Diagnostics.Debug
	/// </summary>
	/// <remarks>
	/// Entsprechend der Quelle https://technet.microsoft.com/en-us/library/hh270865(v=vs.120).aspx
	/// arbeite ich hier nach dieser Klassenvorlage
	/// </remarks>
	[TestClass]
	public class CwlbTestClassB
		{
		/// <summary>
		/// Verwendung in der Klasse selbst
		/// </summary>
		private TestContext objTestContext;

		/// <summary>
		/// Die bereit gestellten Informationen
		/// </summary>
		public TestContext TestContext
			{
			// MSTest sets this property on each new instance before the test runs; the test
			// methods read TestName from it.
			get { return objTestContext; }
			set { objTestContext = value; }
			}

		#region ############################ Class Init - Cleanup in Test - Class ##########################

		/// <summary>
		/// Die Demomethode führt nichts aus, aberesw wird die
		/// Verwendung von Attributen im Aufrufgerüst verwendet
		/// Die generierten Informationen werden als Debug num Output-Fenster geschrieben
		/// </summary>
		/// <param name="objContext">bereits von Visual Studio gesetzte Informationen</param>
		[ClassInitialize()]
		public static void ClassInit(TestContext objContext)
			{
			// Runs once before the first test of this class, so the test name printed is that of
			// whichever test triggers it.
			System.Diagnostics.Debug.WriteLine("ClassB Init " + objContext.TestName);
			}

		/// <summary>
		/// Die Initiailisierung der lokalen Testmethode
		/// </summary>
		[TestInitialize()]
		public void Initialize()
			{
			// Runs before each test method of this class, after ClassInit.
			System.Diagnostics.Debug.WriteLine("TestMethod Class B Init");
			}

		/// <summary>
		/// Die Bereinigung der letalen Testmethode
		/// </summary>
		[TestCleanup()]
		public void Cleanup()
			{
			// Runs after each test method of this class, also when the test fails.
			System.Diagnostics.Debug.WriteLine("TestMethod Class B Cleanup");
			}

		/// <summary>
		/// auch hier in a) nicht das wesentliche
		/// Nur zur Informationen
		/// </summary>
		[ClassCleanup()]
		public static void ClassCleanup()
			{
			// Runs once after all tests of this class have run.
			System.Diagnostics.Debug.WriteLine("Class B Cleanup");
			}

		#endregion ############################ Class Init - Cleanup in Test - Class ##########################

		#region ############################ folgt jetzt: TestMethoden ##########################

		/// <summary>
		/// eine Testmethode welche die optionsemöglichkeiten demonstrieren soll
		/// auch hier steht wieder die Optionale nutzung der Datenverwendung
		/// </summary>
		[TestMethod]
		public void TestMethodB1()
			{
			//der direkte Ausgabezeilenbereich
			System.Diagnostics.Debug.WriteLine("TestMethode B1: " + TestContext.TestName);
			}

		/// <summary>
		/// eine Testmethode welche die optionsemöglichkeiten demonstrieren soll
		/// auch hier steht wieder die Optionale nutzung der Datenverwendung
		/// </summary>
		[TestMethod]
		[Owner("Erika Beispiel")]
		[Description("Demonstriert die Verwendung von einigen Attributen einer Testmethode")]
		public void TestMethodB2()
			{
			//der direkte Ausgabezeilenbereich
			System.Diagnostics.Debug.WriteLine("TestMethode B2: " + TestContext.TestName);
			}
		#endregion ############################ folgt jetzt: TestMethoden ##########################
		}

	/// <summary>
	/// Demonstriert die Verwendung von Kategorien-Attributen
	/// Danach sind die Testmethoden besser gruppierbar im Test Explorer
	/// </summary>
	[TestClass]
	public class CwlbCategorizedTestsA
		{
		/// <summary>
		/// Verwendung in der Klasse selbst
		/// </summary>
		private TestContext objTestContext;

		/// <summary>
		/// Die bereit gestellten Informationen
		/// </summary>
		public TestContext TestContext
			{
			// MSTest assigns this before each test so WriteLog can reach the results directory and
			// attach files.
			get { return objTestContext; }
			set { objTestContext = value; }
			}

		/// <summary>
		/// Die Testmethode für die Kategorie CheckinTest
		/// Hier für die Priorität HIGh
		/// </summary>
		[TestMethod()]
		[TestCategory(CwlbAssemblyLevelHandling.CategoryCheckinTest)]
		[Priority(CwlbAssemblyLevelHandling.High)]
		public void TestACheckinHigh()
			{
			//der direkte Ausgabezeilenbereich
			CwlbAssemblyLevelHandling.WriteLog(TestContext, "{0}", System.Reflection.MethodInfo.GetCurrentMethod());
			}

		/// <summary>
		/// Die Testmethode für die Kategorie CheckinTest
		/// Hier für die Priorität LOW
		/// </summary>
		[TestMethod()]
		[TestCategory(CwlbAssemblyLevelHandling.CategoryCheckinTest)]
		[Priority(CwlbAssemblyLevelHandling.Low)]
		public void TestACheckinLow()
			{
			//der direkte Ausgabezeilenbereich
			CwlbAssemblyLevelHandling.WriteLog(TestContext, "{0}", System.Reflection.MethodInfo.GetCurrentMethod());
			}

		/// <summary>
		/// Die Testmethode für die Kategorie IterationTest
		/// Hier für die Priorität HIGh
		/// </summary>
		[TestMethod()]
		[TestCategory(CwlbAssemblyLevelHandling.CategoryIterationTest)]
		[Priority(CwlbAssemblyLevelHandling.High)]
		public void TestAIterationHigh()
			{
			//der direkte Ausgabezeilenbereich
			CwlbAssemblyLevelHandling.WriteLog(TestContext, "{0}", System.Reflection.MethodInfo.GetCurrentMethod());
			}

		/// <summary>
		/// Die Testmethode für die Kategorie IterationTest
		/// Hier für die Priorität LOW
		/// </summary>
		[TestMethod()]
		[TestCategory(CwlbAssemblyLevelHandling.CategoryIterationTest)]
		[Priority(CwlbAssemblyLevelHandling.Low)]
		public void TestAIterationLow()
			{
			//der direkte Ausgabezeilenbereich
			CwlbAssemblyLevelHandling.WriteLog(TestContext, "{0}", System.Reflection.MethodInfo.GetCurrentMethod());
			}

		/// <summary>
		/// Die Testmethode für die Kategorie ProductTest
		/// Hier für die Priorität HIGh
		/// </summary>
		[TestMethod()]
		[TestCategory(CwlbAssemblyLevelHandling.CategoryProductTest)]
		[Priority(CwlbAssemblyLevelHandling.High)]
		public void TestAProductHigh()
			{
			//der direkte Ausgabezeilenbereich
			CwlbAssemblyLevelHandling.WriteLog(TestContext, "{0}", System.Reflection.MethodInfo.GetCurrentMethod());
			}

		/// <summary>
		/// Die Testmethode für die Kategorie ProductTest
		/// Hier für die Priorität LOW
		/// </summary>
		[TestMethod()]
		[TestCategory(CwlbAssemblyLevelHandling.CategoryProductTest)]
		[Priority(CwlbAssemblyLevelHandling.Low)]
		public void TestAProductLow()
			{
			//der direkte Ausgabezeilenbereich
			CwlbAssemblyLevelHandling.WriteLog(TestContext, "{0}", System.Reflection.MethodInfo.GetCurrentMethod());
			}


		}

	/// <summary>
	/// Demonstriert die Verwendung von Kategorien-Attributen
	/// Danach sind die Testmethoden besser gruppierbar im Test Explorer
	/// </summary>
	[TestClass]
	public class CwlbCategorizedTestsB
		{
		/// <summary>
		/// Verwendung in der Klasse selbst
		/// </summary>
		private TestContext objTestContext;

		/// <summary>
		/// Die bereit gestellten Informationen
		/// </summary>
		public TestContext TestContext
			{
			// Filled by MSTest per test instance; without it WriteLog would be handed a null
			// context.
			get { return objTestContext; }
			set { objTestContext = value; }
			}

		/// <summary>
		/// Die Testmethode für die Kategorie CheckinTest
		/// Hier für die Priorität HIGh
		/// </summary>
		[TestMethod()]
		[TestCategory(CwlbAssemblyLevelHandling.CategoryCheckinTest)]
		[Priority(CwlbAssemblyLevelHandling.High)]
		public void TestBCheckinHigh()
			{
			//der direkte Ausgabezeilenbereich
			CwlbAssemblyLevelHandling.WriteLog(TestContext, "{0}", System.Reflection.MethodInfo.GetCurrentMethod());
			}

		/// <summary>
		/// Die Testmethode für die Kategorie CheckinTest
		/// Hier für die Priorität LOW
		/// </summary>
		[TestMethod()]
		[TestCategory(CwlbAssemblyLevelHandling.CategoryCheckinTest)]
		[Priority(CwlbAssemblyLevelHandling.Low)]
		public void TestBCheckinLow()
			{
			//der direkte Ausgabezeilenbereich
			CwlbAssemblyLevelHandling.WriteLog(TestContext, "{0}", System.Reflection.MethodInfo.GetCurrentMethod());
			}

		/// <summary>
		/// Die Testmethode für die Kategorie IterationTest
		/// Hier für die Priorität HIGh
		/// </summary>
		[TestMethod()]
		[TestCategory(CwlbAssemblyLevelHandling.CategoryIterationTest)]
		[Priority(CwlbAssemblyLevelHandling.High)]
		public void TestBIterationHigh()
			{
			//der direkte Ausgabezeilenbereich
			CwlbAssemblyLevelHandling.WriteLog(TestContext, "{0}", System.Reflection.MethodInfo.GetCurrentMethod());
			}

		/// <summary>
		/// Die Testmethode für die Kategorie IterationTest
		/// Hier für die Priorität LOW
		/// </summary>
		[TestMethod()]
		[TestCategory(CwlbAssemblyLevelHandling.CategoryIterationTest)]
		[Priority(CwlbAssemblyLevelHandling.Low)]
		public void TestBIterationLow()
			{
			//der direkte Ausgabezeilenbereich
			CwlbAssemblyLevelHandling.WriteLog(TestContext, "{0}", System.Reflection.MethodInfo.GetCurrentMethod());
			}

		/// <summary>
		/// Die Testmethode für die Kategorie ProductTest
		/// Hier für die Priorität HIGh
		/// </summary>
		[TestMethod()]
		[TestCategory(CwlbAssemblyLevelHandling.CategoryProductTest)]
		[Priority(CwlbAssemblyLevelHandling.High)]
		public void TestBProductHigh()
			{
			//der direkte Ausgabezeilenbereich
			CwlbAssemblyLevelHandling.WriteLog(TestContext, "{0}", System.Reflection.MethodInfo.GetCurrentMethod());
			}

		/// <summary>
		/// Die Testmethode für die Kategorie ProductTest
		/// Hier für die Priorität LOW
		/// </summary>
		[TestMethod()]
		[TestCategory(CwlbAssemblyLevelHandling.CategoryProductTest)]
		[Priority(CwlbAssemblyLevelHandling.Low)]
		public void TestBProductLow()
			{
			//der direkte Ausgabezeilenbereich
			CwlbAssemblyLevelHandling.WriteLog(TestContext, "{0}", System.Reflection.MethodInfo.GetCurrentMethod());
			}

		/// <summary>
		/// Eine Testmethode mit allen Kategorien, zur Demonstation für die Mehrfachverwebdung von TestCategory
		/// </summary>
		[TestMethod()]
		[TestCategory(CwlbAssemblyLevelHandling.CategoryCheckinTest)]
		[TestCategory(CwlbAssemblyLevelHandling.CategoryIterationTest)]
		[TestCategory(CwlbAssemblyLevelHandling.CategoryProductTest)]
		[Priority(CwlbAssemblyLevelHandling.Low)]
		public void TestBAllCategoriesLow()
			{
			//der direkte Ausgabezeilenbereich
			CwlbAssemblyLevelHandling.WriteLog(TestContext, "{0}", System.Reflection.MethodInfo.GetCurrentMethod());
			}
		}

	/// <summary>
	/// Die Klasse dient zentral der Ausgabe des Test Ausgabezeitpunktes und der Ablauforganisation
	/// </summary>	
	[TestClass]
	public static class CwlbAssemblyLevelHandling
		{
		#region ################ Konstanten für benameter, value und Bereich von Priorität ###########

		/// <summary>
		/// die Datei mit den Informationen
		/// </summary>
		public const string LogFileName = "TestExecutionLog.log";

		/// <summary>
		/// Kategorie CheckinTest
		/// </summary>
		public const string CategoryCheckinTest = "CheckinTest";

		/// <summary>
		/// Kategorie IterationTest
		/// </summary>
		public const string CategoryIterationTest = "IterationTest";

		/// <summary>
		/// Kategorie ProductTest
		/// </summary>
		public const string CategoryProductTest = "ProductTest";

		/// <summary>
		/// Priorität High
		/// </summary>
		public const int High = 3;

		/// <summary>
		/// Priorität Mid
		/// </summary>
		public const int Mid = 2;

		/// <summary>
		/// Priorität Low
		/// </summary>
		public const int Low = 1;

		#endregion ################ Konstanten für benameter, value und Bereich von Priorität ###########

		/// <summary>
		/// Eine Initiailisierung,
		/// einmalig für die gesamte Assembly
		/// </summary>
		/// <param name="objContext">die Informationen bezüglich derzeitiger Testmethode/metadaten</param>
		[AssemblyInitialize()]
		public static void AssemblyInit(TestContext objContext)
			{
			// This runs once before any test in the assembly; objContext.TestName is read only for
			// the debug output.
			System.Diagnostics.Debug.WriteLine("AssemblyInit " + objContext.TestName);
			}

		/// <summary>
		/// Die Beendigung
		/// einmalig für die gesamte Assembly
		/// </summary>
		[AssemblyCleanup()]
		public static void AssemblyCleanup()
			{
			// Runs once after all tests in the assembly have finished, after every class cleanup.
			System.Diagnostics.Debug.WriteLine("AssemblyCleanup");
			}

		/// <summary>
		/// einfache Ausgabe in das Klasseninterne Ausgabeminifile
		/// </summary>
		/// <remarks>
		/// ESSENTIELL, jeder TestContext besitzt in der Klasse 
		/// 	RunContext - TestRunResultDirectory --> 
		/// 		/Ausgabe/Testname/In
		/// Die Datei darf NICHT existieren, die wird danach auzb VS im contro-anchor angezeigt
		/// </remarks>
		/// <param name="objContext">die aktuellen Kontextinformationen bei Verwendung in der jeweiligen Testmethode</param>
		/// <param name="strFormat">der Formatstring</param>
		/// <param name="aobjParams">alle Paramter zur Ausgabe / Formatierung</param>
		public static void WriteLog(TestContext objContext, string strFormat, params object[] aobjParams)
			{
			//in diese Datei
			string strLogFile = Path.Combine(objContext.TestRunResultsDirectory, LogFileName);

			//DAMIT die Ausgabe im TestExplorer angezeigt wird MUSS die Datei bekannt gemacht werden
			objContext.AddResultFile(strLogFile);

			//Schreibe an das Ende  DateTime.Now enthät Datum und Zeit - ToString() - wie Parameter lässt sich ein Format angeben
			File.AppendAllText(strLogFile, string.Format("{0} {1}{2}", DateTime.Now.ToString("HH:mm:ss.fff"), string.Format(strFormat, aobjParams), Environment.NewLine));
			}
		}
	}
