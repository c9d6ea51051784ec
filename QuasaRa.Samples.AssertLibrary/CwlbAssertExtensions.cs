namespace QuasaRa.Samples.AssertLibrary
{
  /// <summary>
  /// Definiert Erweiterungsmethoden für Assert-Funktionen.
  /// </summary>
  public static class CwlbAssertExtensions
  {
    #region Teilbarkeit
    /// <summary>
    /// Überprüft, ob es sich um eine ungerade Zahl handelt.
    /// </summary>
    /// <param name="sValue">Der zu überprüfende Wert.</param>
    /// <param name="strMessage">Die zu erstellende Fehlermeldung oder null für den Standard.</param>
    /// <param name="aobjParams">Eine Platzhaltermeldung.</param>
    public static void AssertIsOdd(this short sValue, string strMessage = null, params object[] aobjParams)
    {
      // Binds to the short overload, so the value is reported exactly as passed.
      CwlbAssert.IsOdd(sValue, strMessage, aobjParams);
    }

    /// <summary>
    /// Überprüft, ob es sich um eine ungerade Zahl handelt.
    /// </summary>
    /// <param name="iValue">Der zu überprüfende Wert.</param>
    /// <param name="strMessage">Die zu erstellende Fehlermeldung oder null für den Standard.</param>
    /// <param name="aobjParams">Eine Platzhaltermeldung.</param>
    public static void AssertIsOdd(this int iValue, string strMessage = null, params object[] aobjParams)
    {
      // Binds to the int overload; the extension adds only the fluent call syntax, for example
      // 7.AssertIsOdd().
      CwlbAssert.IsOdd(iValue, strMessage, aobjParams);
    }

    /// <summary>
    /// Überprüft, ob es sich um eine ungerade Zahl handelt.
    /// </summary>
    /// <param name="lValue">Der zu überprüfende Wert.</param>
    /// <param name="strMessage">Die zu erstellende Fehlermeldung oder null für den Standard.</param>
    /// <param name="aobjParams">Eine Platzhaltermeldung.</param>
    public static void AssertIsOdd(this long lValue, string strMessage = null, params object[] aobjParams)
    {
      // Calls the long overload directly, where the remainder check and the message selection
      // happen.
      CwlbAssert.IsOdd(lValue, strMessage, aobjParams);
    }

    /// <summary>
    /// Überprüft, ob es sich um eine gerade Zahl handelt.
    /// </summary>
    /// <param name="sValue">Der zu überprüfende Wert.</param>
    /// <param name="strMessage">Die zu erstellende Fehlermeldung oder null für den Standard.</param>
    /// <param name="aobjParams">Eine Platzhaltermeldung.</param>
    public static void AssertIsEven(this short sValue, string strMessage = null, params object[] aobjParams)
    {
      // Behaves like CwlbAssert.IsEven for short, including the rule that a null or empty message
      // selects the default text.
      CwlbAssert.IsEven(sValue, strMessage, aobjParams);
    }

    /// <summary>
    /// Überprüft, ob es sich um eine gerade Zahl handelt.
    /// </summary>
    /// <param name="iValue">Der zu überprüfende Wert.</param>
    /// <param name="strMessage">Die zu erstellende Fehlermeldung oder null für den Standard.</param>
    /// <param name="aobjParams">Eine Platzhaltermeldung.</param>
    public static void AssertIsEven(this int iValue, string strMessage = null, params object[] aobjParams)
    {
      // A literal such as 4 binds to this int overload in the call 4.AssertIsEven().
      CwlbAssert.IsEven(iValue, strMessage, aobjParams);
    }

    /// <summary>
    /// Überprüft, ob es sich um eine gerade Zahl handelt.
    /// </summary>
    /// <param name="lValue">Der zu überprüfende Wert.</param>
    /// <param name="strMessage">Die zu erstellende Fehlermeldung oder null für den Standard.</param>
    /// <param name="aobjParams">Eine Platzhaltermeldung.</param>
    public static void AssertIsEven(this long lValue, string strMessage = null, params object[] aobjParams)
    {
      // Any failure surfaces as AssertFailedException, which MSTest reports as a failed test
      // rather than an error.
      CwlbAssert.IsEven(lValue, strMessage, aobjParams);
    }
    #endregion
  } // CwlbAssertExtensions
} // QuasaRa.Samples.AssertLibrary
