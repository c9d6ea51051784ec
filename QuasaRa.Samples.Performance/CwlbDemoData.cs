/*
 * Builds a serializable payload of random values and, on the server side, stamps it with entry and
 * exit times, the current app domain name and a reversed byte array. Create fills a new object,
 * and Modify processes a received one. A static counter, guarded by one shared lock, counts
 * objects made by the constructor or by deserialization.
 */
namespace QuasaRa.Samples
{
    using System;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [Serializable]    
    public class CwlbDemoData
    {
        #region Auto properties

        public Guid ID { get; set; }
        public String Name { get; set; }
        public int IntValue { get; set; }
        public double DoubleValue { get; set; }
        public decimal DecimalValue { get; set; }
        public byte[] BinaryData { get; set; }
        public string ServersAppDomainName { get; set; }
        public DateTime Creation { get; set; }
        public TimeSpan ServerEntry { get; set; }
        public TimeSpan ServerExit { get; set; }
        public static int InstanceCounter { get; set; }

        #endregion

        public TimeSpan ServerTime { get { return ServerExit - ServerEntry; } }
        public EwlbRoundtripState RoundtripState { get; private set; }

        /// <summary>
        /// Started once per app domain, so ServerEntry and ServerExit are offsets from that start
        /// and only comparable within one domain.
        /// </summary>
        static Stopwatch _objStopwatch = Stopwatch.StartNew();
        static object SynchronizationObject = new Object();

        public CwlbDemoData()
        {
            lock (SynchronizationObject) InstanceCounter++;
        }

        static public CwlbDemoData Create(System.Random objRandom, int iBytes = 0)
        {
            CwlbDemoData objContainer = new CwlbDemoData();
            objContainer.ID = Guid.NewGuid();
            objContainer.Name = String.Format("Objekt {0}", objContainer.ID);
            objContainer.Creation = DateTime.Now;
            objContainer.IntValue = objRandom.Next();
            objContainer.DoubleValue = objRandom.NextDouble();
            // NextDouble gives a value in [0, 1), so DecimalValue is also below 1.
            objContainer.DecimalValue = (decimal) objRandom.NextDouble();

            // With iBytes zero or negative, BinaryData stays null.
            if (iBytes > 0)
            {
                objContainer.BinaryData = new byte[iBytes];
                objRandom.NextBytes(objContainer.BinaryData);
            }

            return objContainer;
        }

        [OnDeserialized]
        public void OnDeserialized(StreamingContext context)
        {
            // Formatter deserialization of a Serializable type skips the constructor, so copies
            // arriving this way are counted here.
            lock (SynchronizationObject) InstanceCounter++;
        }

        static public CwlbDemoData Modify(CwlbDemoData objData)
        {
            // Entry is stamped after the lock is taken, so waiting time is excluded from
            // ServerTime.
            lock (SynchronizationObject) // Simple Speed-Upper, do not lock in a true server! 
            {
                try
                {
                    objData.ServerEntry = _objStopwatch.Elapsed;
                    objData.ServersAppDomainName = System.AppDomain.CurrentDomain.FriendlyName;

                    if (objData.BinaryData != null && objData.BinaryData.Length > 1)
                    {
                        Array.Reverse(objData.BinaryData);
                    }

                    return objData;
                }
                finally
                {
                    // Runs after the return value is chosen; the caller holds the same reference,
                    // so it still sees ServerExit.
                    objData.ServerExit = _objStopwatch.Elapsed;
                }
            }
        }
    }

    public enum EwlbRoundtripState
    {
        ClientIn,
        ClientOut,
        ServerIn,
        ServerOut
    }
}
