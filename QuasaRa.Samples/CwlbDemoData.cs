/*
 * Carries an integer, a string and a date as a WCF data contract; the serializer reads and writes
 * the three DataMember properties, which pass straight through to private fields, and ToString
 * shows them on one line.
 */
using System;
using System.Runtime.Serialization;

namespace QuasaRa.Samples {
    [DataContract(Namespace = "http://demo.example/Samples/LearningWcf")]
    public class CwlbDemoData {
        #region Member Variables
        private int itsIntegerValue;
        private string itsStringValue;
        private DateTime itsDateTimeValue;
        #endregion

        #region Member Properties
        [DataMember]
        public int IntegerValue {
            get { return itsIntegerValue; }
            set { itsIntegerValue = value; }
        }

        [DataMember]
        public string StringValue {
            get { return itsStringValue; }
            set { itsStringValue = value; }
        }

        [DataMember]
        public DateTime DateTimeValue {
            get { return itsDateTimeValue; }
            set { itsDateTimeValue = value; }
        }
        #endregion

        public override string ToString() {
            // For IntegerValue 7, the value is right-aligned in five columns to give "    7. ",
            // followed by the date in the current culture's short form, without the time.
            return string.Format("{0,5}. {1} - {2}", IntegerValue, DateTimeValue.ToShortDateString(), StringValue);
        }
    }
}
