using System;
using System.Runtime.Serialization;

namespace QuasaRa.Samples.Library
{
    /// <summary>
    /// Represents a data content to be communicated via WCF.
    /// </summary>
    [DataContract(Name = "DemoData", Namespace = "http://QuasaRa.net/Samples/Library")]
    public class CwlbDemoData
    {
        /// <summary>
        /// Gets or sets an integer demo data.
        /// </summary>
        [DataMember]
        public int IntegerValue { get; set; }
        /// <summary>
        /// Gets or sets a string demo data.
        /// </summary>
        [DataMember]
        public string StringValue { get; set; }
        /// <summary>
        /// Gets or sets a DateTime demo data.
        /// </summary>
        [DataMember]
        public DateTime DateTimeValue { get; set; }
    }
}
