/*
 * Declares sample types that do or do not follow the data-contract rules, then tests them with
 * CwlbDataContractAssert. It also checks the machine data returned by CwlbSystemInfo.
 * IsValidDataContract is expected to pass for the attribute-free class, the struct, the enum and
 * the fully attributed class. It is expected to fail with AssertFailedException for an interface
 * type, and for a class that marks a member with DataMember while the type itself lacks
 * DataContract. IsDataContractSerializable takes a filled instance and returns a restored copy,
 * whose values the test compares with the original.
 */
using System;
using System.Runtime.Serialization;

using QuasaRa.Samples.AssertLibrary;
using Microsoft.VisualStudio.TestTools.UnitTesting;


namespace QuasaRa.Samples.LearningUnitTest.Test
{
    #region Datacontract Testdeklaration

    /// <summary>
    /// Opt-in contract: because the type carries DataContract, only the field and properties marked
    /// DataMember are serialized. The private backing fields are not marked, so their values travel
    /// through the properties.
    /// </summary>
    [DataContract]
    public class CwlbExplicitValidContract
    {
        [DataMember] public string TestField = null;

        string m_Text = null;
        [DataMember]
        public string TestStringProperty
        {
            get { return m_Text; }
            set { m_Text = value; }
        }


        double m_Double = 0.0;
        [DataMember]
        public double TestDoubleProperty
        {
            get { return m_Double; }
            set { m_Double = value; }
        }

        DateTime m_DateTime = DateTime.MinValue;
        [DataMember]
        public DateTime TestDateTimeProperty
        {
            get { return m_DateTime; }
            set { m_DateTime = value; }
        }
    }

    /// <summary>
    /// Puts DataMember on a property while the type lacks DataContract.
    /// ImplizitInvalidDataContractTest expects the validity check to fail for exactly this mix.
    /// </summary>
    public class CwlbImplicitInvalidContract
    {
        public string TestField = null;
        string m_Text = null;

        [DataMember]
        public string TestProperty
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
    }

    /// <summary>
    /// A struct with no contract attributes, which ImplizitValidDataContractTest expects to pass
    /// the check.
    /// </summary>
    public struct SwlbImplicitValidContract
    {
        public string TestField;
        string m_Text;

        public string TestProperty
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
    }

    /// <summary>
    /// Same shape as CwlbImplicitInvalidContract but with no attribute at all, so the test expects
    /// it to count as valid.
    /// </summary>
    public class CwlbImplicitValidContract
    {
        public string TestField = null;
        string m_Text = null;

        public string TestProperty
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
    }


    public enum EwlbImplicitValidContract
    {
        Value1,
        Value2,
        Value3,
    }

    #endregion


    /// <summary>
    /// Builds the expected machine data from Environment and compares it, property by property,
    /// with the result of CreateMachineInfo.
    /// </summary>
    [TestClass()]
    public class CwlbSystemInfoTest
    {
        #region Methode CreateMachineInfo testen
        /// <summary>
        ///CreateMachineInfoTest testen
        ///</summary>
        [TestMethod()]
        public void CreateMachineInfoTest()
        {
            
            CwlbMachineInfo objExpectedMachineInfo = new CwlbMachineInfo();
            objExpectedMachineInfo.Name = Environment.MachineName;
            objExpectedMachineInfo.OsVersion = Environment.OSVersion;
            objExpectedMachineInfo.ClrVersion = Environment.Version;

            CwlbMachineInfo objActualMachineInfo = CwlbSystemInfo.CreateMachineInfo();
            Assert.IsNotNull(objActualMachineInfo, "Das geleiferte Resultat darf nicht null sein.");
            Assert.AreEqual<string>(objExpectedMachineInfo.Name, objActualMachineInfo.Name, "Der Name der Maschine ist nicht korrekt");
            Assert.AreEqual<OperatingSystem>(objExpectedMachineInfo.OsVersion, objActualMachineInfo.OsVersion, "Die Betriebssystemversion ist nicht korrekt");
            Assert.AreEqual<Version>(objExpectedMachineInfo.ClrVersion, objActualMachineInfo.ClrVersion, "Die CLR-Version ist nicht korrekt");


        }
        #endregion
    }

    /// <summary>
    ///Diese Testklasse ist dazu bestimmt, alle 
    ///CwlbDataContractTest-Komponententests zu enthalten.
    ///</summary>
    [TestClass()]
    public class CwlbDataContractTest
    {
        #region Methode IsValidDataContract testen
        /// <summary>
        ///InvalidTypeTest testen
        ///</summary>
        [TestMethod()]
        [ExpectedException(typeof(AssertFailedException))]
        public void InvalidTypeTest()
        {
            Type typeActualObject = null;
            
            typeActualObject = typeof(IConvertible);

            // An interface type is expected to make the check raise AssertFailedException, which
            // the ExpectedException attribute turns into a passing test.
            CwlbDataContractAssert.IsValidDataContract(typeActualObject);
        }

        /// <summary>
        ///ImplizitValidDataContractTest testen
        ///</summary>
        [TestMethod()]
        public void ImplizitValidDataContractTest()
        {
            // Gültige Contract Klasse testen
            CwlbDataContractAssert.IsValidDataContract(typeof(CwlbImplicitValidContract));

            // Für Enumerationen gilt immer IsValidDataContract ...
            CwlbDataContractAssert.IsValidDataContract(typeof(EwlbImplicitValidContract));

            // Für Strukturen gilt immer IsValidDataContract ...
            CwlbDataContractAssert.IsValidDataContract(typeof(SwlbImplicitValidContract));
        }

        /// <summary>
        ///ImplizitInvalidDataContractTest testen
        ///</summary>
        [ExpectedException(typeof(AssertFailedException))]
        [TestMethod()]
        public void ImplizitInvalidDataContractTest()
        {
            CwlbDataContractAssert.IsValidDataContract(typeof(CwlbImplicitInvalidContract));
        }


        /// <summary>
        ///ExplicitValidDataContractTest testen
        ///</summary>
        [TestMethod()]
        public void ExplicitValidDataContractTest()
        {
            CwlbDataContractAssert.IsValidDataContract(typeof(CwlbExplicitValidContract));
        }

        #endregion


        #region Methode IsDataContractSerializable testen
        /// <summary>
        ///SerializationTest testen
        ///</summary>
        [TestMethod()]
        public void SerializationTest()
        {
            CwlbExplicitValidContract objActualObject = new CwlbExplicitValidContract();
            objActualObject.TestField = "TestField";
            objActualObject.TestStringProperty = "TestProperty";
            // A non-integral double: AreEqual<double> is called without a delta, so it checks that
            // the round trip keeps the value exactly.
            objActualObject.TestDoubleProperty = Math.PI * 2.718281828;
            objActualObject.TestDateTimeProperty = DateTime.Now;

            // Returns the object restored from serialization. The asserts below need it to be a
            // separate instance with content equal to objActualObject.
            CwlbExplicitValidContract objRestoredObject = CwlbDataContractAssert.IsDataContractSerializable<CwlbExplicitValidContract>(objActualObject);

            Assert.AreEqual<string>(objActualObject.TestField,objRestoredObject.TestField, "Der Inhalt des Testfeldes ist nicht korrekt.");
            // The restored string must hold the same text in a different reference, which shows
            // the value was rebuilt rather than shared.
            Assert.AreNotSame(objActualObject.TestField, objRestoredObject.TestField, "Die Referenzen der Inhalte des Testfeldes sind gleich.");

            Assert.AreEqual<double>(objActualObject.TestDoubleProperty, objRestoredObject.TestDoubleProperty, "Der Inhalt der double Eigenschaft ist nicht korrekt.");
            Assert.AreNotSame(objActualObject.TestDoubleProperty, objRestoredObject.TestDoubleProperty, "Die Referenzen der Inhalte des Testfeldes sind gleich.");
        }
        #endregion
    }
}
