using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace QuasaRa.Samples.AssertLibrary
{
  /// <summary>
  /// Definiert Testfunktionen, die vorwiegend im Bereich der Unit-Tests Verwendung finden.
  /// </summary>
  public static class CwlbDataContractAssert
  {
    #region Datenvertrag Validierung
        /// <summary>
    /// Überprüft die Gültigkeit eines Datenvertrags.
    /// </summary>
    /// <param name="typeValidate">Der zu überprüfende Datenvertrag.</param>
    /// <param name="cstrExcludedMember">Die von der Ueberpruefung auszuschließenden Mitglieder der Klasse.</param>
    public static void IsValidDataContract(Type typeValidate, List<string> cstrExcludedMember = null)
    {
      // A null typeValidate causes a NullReferenceException here before any assertion is made.
      // Interfaces, among others, fail this check.
      if (!(typeValidate.IsClass || typeValidate.IsValueType || typeValidate.IsEnum))
      {
        throw new AssertFailedException(@"Der übergebene Typ ist kein gültiger Datenvertragstyp.");
      }

      // Passing inherit false means only an attribute on the type itself counts; a DataContract on
      // a base class leaves the type on the implicit path.
      object[] aobjDataContractAttributes = typeValidate.GetCustomAttributes(typeof(DataContractAttribute), false);

      if (aobjDataContractAttributes.Length == 0)
      {
        // Without DataContract, every public field and public read-write property is checked under
        // the implicit rules.
        IsValidImplicit(typeValidate, cstrExcludedMember);
      }
      else
      {
        // The attribute instance is handed on, but IsValidExplicit never reads it.
        IsValidExplicit(typeValidate, aobjDataContractAttributes[0] as DataContractAttribute, cstrExcludedMember);
      }
    } // IsValidDataContract

    /// <summary>
    /// Überprüft die Gültigkeit eines Datenvertrags vom impliziten Typ.
    /// </summary>
    /// <param name="typeValidate">Der zu überprüfende Datenvertrag.</param>
    /// <param name="cstrExcludedMember">Die von der Ueberpruefung auszuschließenden Mitglieder der Klasse.</param>
    private static void IsValidImplicit(Type typeValidate, List<string> cstrExcludedMember)
    {
      // The exclusion list has no meaning on the implicit path, so a non-empty list is rejected as
      // a usage error.
      if (!(cstrExcludedMember == null || cstrExcludedMember.Count == 0))
      {
        throw new AssertFailedException(@"Bei einer impliziten Vertagsdefinition muss die Liste der Ausnahmemitglieder leer sein.");
      }

      if (!typeValidate.IsPublic)
      {
        throw new AssertFailedException(@"Die Klasse ist nicht öffentlich.");
      }
      
      int iMemberCount = 0;

      // GetMembers without flags returns only public instance and static members, including
      // inherited ones; non-public members are never inspected here.
      foreach (MemberInfo objInfo in typeValidate.GetMembers())
      {
        switch (objInfo.MemberType)
        {
          case MemberTypes.Field:
            // A field that is not public adds nothing to the count but is still checked for
            // DataMember first.
            iMemberCount += CheckImplizitField(objInfo as FieldInfo);
            break;
          case MemberTypes.Property:
            iMemberCount += CheckImplizitProperty(objInfo as PropertyInfo);
            break;
        } // switch
      } // foreach

      // A type whose only public members are methods or read-only properties fails here.
      if (iMemberCount < 1)
      {
        throw new AssertFailedException(@"Der Datenvertrag enthält nicht mindestens ein gültiges öffentliches Element.");
      }
    } // IsValidImplicit

    /// <summary>
    /// Überprüft die Gültigkeit der Eigenschaft.
    /// </summary>
    /// <param name="objPropertyInfo">Das zu überprüfende Eigenschaft.</param>
    /// <returns>1 wenn die Eigenschaft zulässig ist.</returns>
    private static int CheckImplizitProperty(PropertyInfo objPropertyInfo)
    {
      // The DataMember check runs before the read-write test, so even a read-only property with
      // DataMember fails the whole assertion.
      CheckDataMemberNotDefined(objPropertyInfo);
      // Only a property with both a getter and a setter counts toward the member total.
      if (objPropertyInfo.CanRead && objPropertyInfo.CanWrite)
      {
        return 1;
      }
      return 0;
    } // CheckImplizitProperty

    /// <summary>
    /// Überprüft die Gültigkeit des Feldes.
    /// </summary>
    /// <param name="objFieldInfo">Der zu überprüfende Feld.</param>
    /// <returns>1 wenn die Eigenschaft zulässig ist.</returns>
    private static int CheckImplizitField(FieldInfo objFieldInfo)
    {
      // Runs for every field reached here, so DataMember on any such field fails regardless of
      // visibility.
      CheckDataMemberNotDefined(objFieldInfo);
      if (objFieldInfo.IsPublic)
      {
        return 1;
      }
      return 0;
    } // CheckImplizitField

    /// <summary>
    /// Überprüft, dass die Eigenschaft im impliziten Datenvertrag kein DatenMember besitzt.
    /// </summary>
    /// <param name="objInfo">Das zu überprüfende Mitglied.</param>
    private static void CheckDataMemberNotDefined(MemberInfo objInfo)
    {
      DataMemberAttribute objMemberAttribute = objInfo.GetCustomAttribute<DataMemberAttribute>();
      if (objMemberAttribute != null) // Element darf nicht mit DataMember bezeichnet sein
      {
        throw new AssertFailedException(@"Die Verwendung des Attributes DataMember ist bei impliziter Definition eines Datenvertrags ungültig.");
      }
    } // CheckDataMemberNotDefined

    /// <summary>
    /// Überprüft die Gültigkeit eines Datenvertrags vom expliziten Typ.
    /// </summary>
    /// <param name="typeValidate">Der zu überprüfende Datenvertrag.</param>
    /// <param name="objDataContractAttribute">Der Datenvertragsdefinitionsoperator.</param>
    /// <param name="cstrExcludedMember">Die von der Ueberpruefung auszuschließenden Mitglieder der Klasse.</param>
    private static void IsValidExplicit(Type typeValidate, DataContractAttribute objDataContractAttribute, List<string> cstrExcludedMember)
    {
      if (!typeValidate.IsPublic)
      {
        throw new AssertFailedException(@"Die Klasse ist nicht öffentlich.");
      }

      int iMemberCount = 0;

      foreach (MemberInfo objInfo in typeValidate.GetMembers())
      {
        // Excluded names are matched by exact, case-sensitive member name, and a matching name
        // skips all overloads with that name.
        if (cstrExcludedMember != null && cstrExcludedMember.Contains(objInfo.Name)) continue;

        switch (objInfo.MemberType)
        {
          case MemberTypes.Field:
            iMemberCount += CheckExplicitField(objInfo as FieldInfo);
            break;
          case MemberTypes.Property:
            iMemberCount += CheckExplicitProperty(objInfo as PropertyInfo);
            break;
        } // switch
      } // foreach

      // With two public DataMember properties the count is 2 and the check passes; if all members
      // are excluded it is 0 and it fails.
      if (iMemberCount < 1)
      {
        throw new AssertFailedException(@"Der Datenvertrag enthält nicht mindestens ein gültiges öffentliches Element.");
      }
    } // IsValidExplicit

    /// <summary>
    /// Überprüft die Gültigkeit der Eigenschaft.
    /// </summary>
    /// <param name="objPropertyInfo">Das zu überprüfende Eigentschaft.</param>
    /// <returns>1 wenn die Eigenschaft zulässig ist.</returns>
    private static int CheckExplicitProperty(PropertyInfo objPropertyInfo)
    {
      // A public read-write property must carry DataMember and counts as 1.
      if (objPropertyInfo.CanRead && objPropertyInfo.CanWrite)
      {
        CheckPublicDataMemberIsDefined(objPropertyInfo);
        return 1;
      }
      else
      {
        // A read-only or write-only public property is not counted and must not carry DataMember.
        CheckNonPublicDataMemberNotDefined(objPropertyInfo);
        return 0;
      }
    } // CheckExplicitProperty

    /// <summary>
    /// Überprüft die Gültigkeit des Feldes.
    /// </summary>
    /// <param name="objFieldInfo">Der zu überprüfende Feld.</param>
    /// <returns>1 wenn die Eigenschaft zulässig ist.</returns>
    private static int CheckExplicitField(FieldInfo objFieldInfo)
    {
      // Non-public fields are never returned by GetMembers, so in practice only public fields
      // reach this method.
      if (objFieldInfo.IsPublic)
      {
        CheckPublicDataMemberIsDefined(objFieldInfo);
        return 1;
      }
      return 0;
    } // CheckExplicitField

    /// <summary>
    /// Überprüft, dass das Mitglied des expliziten Datenvertrags mit DatenMember definiert ist. (es wird nur auf public angewendet)
    /// </summary>
    /// <param name="objInfo">Das zu überprüfende Mitglied.</param>
    private static void CheckPublicDataMemberIsDefined(MemberInfo objInfo)
    {
      DataMemberAttribute objMemberAttribute = objInfo.GetCustomAttribute<DataMemberAttribute>();
      if (objMemberAttribute == null) // Element muss mit DataMember bezeichnet sein
      {
        throw new AssertFailedException(@"Ein öffentliches Element in einem expliziten Datenvertrag muss mit dem Attribut DataMember gekennzeichnet sein.");
      }
    } // CheckPublicDataMemberIsDefined

    /// <summary>
    /// Überprüft, dass das Mitglied des expliziten Datenvertrags nicht mit DatenMember definiert ist. (es wird nur auf non public angewendet)
    /// </summary>
    /// <param name="objInfo">Das zu überprüfende Mitglied.</param>
    private static void CheckNonPublicDataMemberNotDefined(MemberInfo objInfo)
    {
      DataMemberAttribute objMemberAttribute = objInfo.GetCustomAttribute<DataMemberAttribute>();
      if (objMemberAttribute != null) // Element darf nicht mit DataMember bezeichnet sein
      {
        throw new AssertFailedException(@"Ein nicht öffentliches Element in einem expliziten Datenvertrag soll nicht mit dem Attribut DataMember gekennzeichnet sein.");
      }
    } // CheckNonPublicDataMemberNotDefined

    /// <summary>
    /// Simuliert die Serialisierung und Deserialisierung des zu prüfenden Objektes und
    /// verlangt, dass die Objekte nach der Rückgewinnung gleich aber nicht identisch sind.
    /// </summary>
    /// <typeparam name="T">Der Typ des Objektes.</typeparam>
    /// <param name="objData">Das zu testende Objekt.</param>
    /// <param name="iMaxSize">Die maximale Größe des Datencontainers (0 = unbegrenzt).</param>
    /// <returns>Das rückgewonnene Objekt.</returns>
    public static T IsDataContractSerializable<T>(T objData, int iMaxSize = int.MinValue)
    {
      T objResult = default(T);
      using (MemoryStream objMemory = new MemoryStream())
      {
        // NetDataContractSerializer writes CLR type information into the stream, so the round trip
        // restores the exact runtime type, not just T.
        NetDataContractSerializer objSerializer = new NetDataContractSerializer();
        objSerializer.Serialize(objMemory, objData);
        // The position must be reset before deserializing, otherwise reading starts at the end of
        // the stream.
        objMemory.Position = 0;
        if (iMaxSize > 0)
        {
          // The length is the number of serialized bytes; for example, with iMaxSize 1024, a
          // 1025-byte stream fails.
          if (objMemory.Length > iMaxSize)
          {
            throw new AssertFailedException(@"Die maximal zulässige Datengröße wurde überschritten.");
          }
        }
        objResult = (T)objSerializer.Deserialize(objMemory);
      }
      // Only distinct identity is asserted here; value equality of the two objects is left to the
      // caller, who gets the copy back.
      Assert.AreNotSame(objData, objResult, @"Das Objekt vor und anchder Serialisierung sind identisch.");
      return objResult;
    } // IsDataContractSerializable
    #endregion
    
  } // CwlbDataContractAssert
} // QuasaRa.Samples.AssertLibrary
