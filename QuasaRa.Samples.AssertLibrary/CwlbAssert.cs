using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace QuasaRa.Samples.AssertLibrary
{
  /// <summary>
  /// Definiert Testfunktionen, die vorwiegend im Bereich der Unit-Tests Verwendung finden.
  /// </summary>
  public static class CwlbAssert
  {
    #region Teilbarkeit
    /// <summary>
    /// Überprüft, ob es sich um eine ungerade Zahl handelt.
    /// </summary>
    /// <param name="sValue">Der zu überprüfende Wert.</param>
    /// <param name="strMessage">Die zu erstellende Fehlermeldung oder null für den Standard.</param>
    /// <param name="aobjParams">Eine Platzhaltermeldung.</param>
    public static void IsOdd(short sValue, string strMessage = null, params object[] aobjParams)
    {
      // Widening to long keeps every short value exact, so all three overloads share one parity
      // rule and one message format.
      IsOdd((long)sValue, strMessage, aobjParams);
    }

    /// <summary>
    /// Überprüft, ob es sich um eine ungerade Zahl handelt.
    /// </summary>
    /// <param name="iValue">Der zu überprüfende Wert.</param>
    /// <param name="strMessage">Die zu erstellende Fehlermeldung oder null für den Standard.</param>
    /// <param name="aobjParams">Eine Platzhaltermeldung.</param>
    public static void IsOdd(int iValue, string strMessage = null, params object[] aobjParams)
    {
      // Widening to long keeps every int value exact, so an int gets the same parity result and
      // message as the long overload.
      IsOdd((long)iValue, strMessage, aobjParams);
    }

    /// <summary>
    /// Überprüft, ob es sich um eine ungerade Zahl handelt.
    /// </summary>
    /// <param name="lValue">Der zu überprüfende Wert.</param>
    /// <param name="strMessage">Die zu erstellende Fehlermeldung oder null für den Standard.</param>
    /// <param name="aobjParams">Eine Platzhaltermeldung.</param>
    public static void IsOdd(long lValue, string strMessage = null, params object[] aobjParams)
    {
      // In C# the remainder keeps the sign of the dividend, so -3 % 2 is -1; testing against 0
      // rather than 1 is what lets negative odd numbers pass.
      if ((lValue % 2) == 0)
      {
        // A null or empty message selects the built-in text; aobjParams is then ignored.
        if (string.IsNullOrEmpty(strMessage))
        {
          throw new AssertFailedException(string.Format(@"Der Wert '{0}' definiert eine durch 2 teilbare Zahl.", lValue));
        }
        else
        {
          // The caller's message is used as a composite format string, so a placeholder such as
          // {0} without a matching argument makes string.Format throw FormatException instead of
          // the assert failure.
          throw new AssertFailedException(string.Format(strMessage, aobjParams));
        }
      }
    }

    /// <summary>
    /// Überprüft, ob es sich um eine gerade Zahl handelt.
    /// </summary>
    /// <param name="sValue">Der zu überprüfende Wert.</param>
    /// <param name="strMessage">Die zu erstellende Fehlermeldung oder null für den Standard.</param>
    /// <param name="aobjParams">Eine Platzhaltermeldung.</param>
    public static void IsEven(short sValue, string strMessage = null, params object[] aobjParams)
    {
      IsEven((long)sValue, strMessage, aobjParams);
    }

    /// <summary>
    /// Überprüft, ob es sich um eine gerade Zahl handelt.
    /// </summary>
    /// <param name="iValue">Der zu überprüfende Wert.</param>
    /// <param name="strMessage">Die zu erstellende Fehlermeldung oder null für den Standard.</param>
    /// <param name="aobjParams">Eine Platzhaltermeldung.</param>
    public static void IsEven(int iValue, string strMessage = null, params object[] aobjParams)
    {
      IsEven((long)iValue, strMessage, aobjParams);
    }

    /// <summary>
    /// Überprüft, ob es sich um eine gerade Zahl handelt.
    /// </summary>
    /// <param name="lValue">Der zu überprüfende Wert.</param>
    /// <param name="strMessage">Die zu erstellende Fehlermeldung oder null für den Standard.</param>
    /// <param name="aobjParams">Eine Platzhaltermeldung.</param>
    public static void IsEven(long lValue, string strMessage = null, params object[] aobjParams)
    {
      // Zero counts as even, and so does any negative value with a remainder of 0, for example -4.
      if (!((lValue % 2) == 0))
      {
        if (string.IsNullOrEmpty(strMessage))
        {
          throw new AssertFailedException(string.Format(@"Der Wert '{0}' definiert nicht eine durch 2 teilbare Zahl.", lValue));
        }
        else
        {
          // As in IsOdd, the caller's text goes through string.Format, so literal braces in it
          // must be doubled.
          throw new AssertFailedException(string.Format(strMessage, aobjParams));
        }
      }
    }
    #endregion
  } // CwlbAssert
} // QuasaRa.Samples.AssertLibrary
