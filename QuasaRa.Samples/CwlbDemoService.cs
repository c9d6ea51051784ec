/*
 * Builds an array of demo records from a template record and a requested count, as a WCF service
 * operation. A null template or a count below 1 is rejected with a typed FaultException carrying a
 * CwlbFault; otherwise iParam records are returned.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace QuasaRa.Samples
    {
    //------------------------------------------------------------------------------
    // CwlbDemoService
    //
    public class CwlbDemoService 
        : IwlbDemoService
        {
        //--------------------------------------------------------------------------
        // - GetDemoData
        //
        public CwlbDemoData[] GetDemoData(CwlbDemoData objDemoData,
                                           int          iParam
                                          )
            {
            // check parameter
            //
            if (objDemoData == null)
                {
                CwlbFault objFault = new CwlbFault();
                objFault.Code = 1;
                objFault.Message = "Die Vorlage muss angegeben werden.";

                // Both rejections share fault code "1", so clients tell them apart by the detail's
                // Code (1 or 2).
                throw new FaultException<CwlbFault>(objFault, 
                                                    new FaultReason("Parameterprüfung"),
                                                    new FaultCode("1")
                                                   );
                }
            // Zero or negative counts are rejected, so a successful call always returns at least
            // one record.
            if (iParam < 1)
                {
                CwlbFault objFault = new CwlbFault();
                objFault.Code = 2;
                objFault.Message = "Die Anzahl der angeforderten Elemente darf nicht kleiner als 1 sein.";

                throw new FaultException<CwlbFault>(objFault,
                                                     new FaultReason("Parameterprüfung"),
                                                     new FaultCode("1")
                                                   );
                }

            // generate output data
            //
            List<CwlbDemoData> oDemoDataAnswer = new List<CwlbDemoData>();
            for (int iI = 0; iI < iParam; iI++)
                {
                CwlbDemoData objAnswer = new CwlbDemoData();
                // Numbering is 1-based: iI = 0 yields IntegerValue 1.
                objAnswer.IntegerValue = iI + 1;
                // Only the template's StringValue is used; a null StringValue concatenates as
                // empty.
                objAnswer.StringValue = objDemoData.StringValue + " + Antwort";
                // Each record is 10 days after the previous one: iI = 2 gives the fixed base date
                // plus 20 days.
                objAnswer.DateTimeValue = new DateTime(2012, 1, 1) + TimeSpan.FromDays(10 * iI);
                oDemoDataAnswer.Add(objAnswer);
                }
            return oDemoDataAnswer.ToArray();
            }
        }
    }
