/*
 * Holds a machine name, operating system and runtime version as settable properties.
 */
using System;

namespace QuasaRa.Samples.LearningUnitTest
{
  public class CwlbMachineInfo
  {
    public string Name { get; set; }

    public OperatingSystem OsVersion { get; set; }

    public Version ClrVersion { get; set; }
  }
}
