/*
 * Checks that iParam1 and iParam2 are in fixed ranges and that the format string is usable, then
 * multiplies all three integers, writes the operands and the product through that format to the
 * console, and returns the product.
 */
using System;
using System.Linq;

namespace QuasaRa.Samples.LearningUnitTest
{
  public class CwlbDemo
  {
    public int DemoMethod(int iParam1, int iParam2, int iParam3, string strFormat)
    {
      if (iParam1 < 30 || iParam1 > 60)
      {
        throw new ArgumentException("iParam1 soll zwischen 30 und 60 sein.");
      }

      if (iParam2 < -30 || iParam2 > 30)
      {
        throw new ArgumentException("iParam2 soll zwischen -30 und +30 sein.");
      }
      
      if (String.IsNullOrWhiteSpace(strFormat))
      {
        throw new ArgumentNullException("strFormat",
          "strFormat darf nicht null oder leer sein, oder nur Whitspaces enthalten.");
      }

      // Only '{' characters are counted, so "{0}{1}{2}{3}" passes, while each escaped "{{" counts
      // twice.
      if (strFormat.Count(chFormat => chFormat == '{') != 4)
      {
        throw new ArgumentException("Das Format sollte 4 Platzhalter enthalten.");
      }
      
      var iResult = Calculate(iParam1, iParam2, iParam3);
      Console.WriteLine(strFormat, iParam1, iParam2, iParam3, iResult);

      return iResult;
    }

    public static int Calculate(int iParam1, int iParam2, int iParam3)
    {
      // For example, 40, -2 and 5 give -400.
      return iParam1*iParam2*iParam3;
    }
  }
}
