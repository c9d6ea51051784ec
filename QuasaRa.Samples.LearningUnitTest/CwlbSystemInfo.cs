/*
 * Fills a machine-info object from the current process environment with the machine name, the
 * operating system and the common language runtime version.
 */
using System;

namespace QuasaRa.Samples.LearningUnitTest
{
  public static class CwlbSystemInfo
  {
    public static CwlbMachineInfo CreateMachineInfo()
    {
      return new CwlbMachineInfo
             {
               Name = Environment.MachineName,
               OsVersion = Environment.OSVersion,
               ClrVersion = Environment.Version
             };
    }
  }
}
