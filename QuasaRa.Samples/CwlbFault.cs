/*
 * Describes the error details sent to WCF clients as a typed fault: a numeric code, a message and
 * the UTC time the fault was created.
 */
using System;
using System.Runtime.Serialization;

namespace QuasaRa.Samples {
    [DataContract(Namespace = "http://demo.example/Samples/LearningWcf")]
    public class CwlbFault {
        #region Member Variables
        private int itsCode;
        private string itsMessage;
        private DateTime itsCreated;
        #endregion

        #region Member Properties
        [DataMember]
        public int Code {
            get { return itsCode; }
            set { itsCode = value; }
        }

        [DataMember]
        public string Message {
            get { return itsMessage; }
            set { itsMessage = value; }
        }

        [DataMember]
        public DateTime Created {
            get { return itsCreated; }
            private set { itsCreated = value; }
        }
        #endregion

        #region Constructor
        public CwlbFault() {
            // The constructor stamps the time in UTC. Deserialization skips constructors, so on
            // the receiving side Created keeps the sender's value.
            Created = DateTime.UtcNow;
        }
        #endregion
    }
}
