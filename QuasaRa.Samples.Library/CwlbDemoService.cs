/*
 * Serves date-keyed demo records from one static list that the static constructor fills once and
 * that every per-call service instance then shares. The query methods parse their string arguments
 * with Convert.ToInt32 and filter that list by year, month and day. DefineDemoData writes into the
 * same list, so later queries see the records it stores, replacing an entry with the same date or
 * appending a new one.
 */
namespace QuasaRa.Samples.Library
{
    #region Using directives
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    #endregion


    [ServiceBehavior(InstanceContextMode=InstanceContextMode.PerCall)]
    public class CwlbDemoService : IwlbDemoService
    {
        #region Private members
        /// <summary>
        /// Shared by all calls: it holds the seeded days plus anything DefineDemoData adds.
        /// </summary>
        private static List<CwlbDemoData> _cobjData;
        #endregion


        #region Class constructor
        static CwlbDemoService()
        {
            _cobjData = new List<CwlbDemoData>();
            DateTime objDate = new DateTime(2012, 1, 1);
            // 2012 is a leap year, so 366 steps cover 1 January to 31 December 2012; for example,
            // i = 31 gives 1 February with IntegerValue 1.
            for (int i = 0; i < 366; i++)
            {
                CwlbDemoData objData = new CwlbDemoData();
                objData.IntegerValue = objDate.Day;
                objData.StringValue = string.Format("Datenelement Nummer {0}", i);
                objData.DateTimeValue = objDate;

                _cobjData.Add(objData);
                objDate = objDate.AddDays(1);
            }
        }
        #endregion

        #region IwlbDemoService
        public CwlbDemoData[] GetAllData()
        {
            // ToArray returns a new array, so callers cannot add to or remove from the list
            // through it.
            return _cobjData.ToArray();
        }

        public CwlbDemoData[] GetDataByYear(string year)
        {
            // The year string is converted again for each item, and a non-numeric value throws
            // FormatException.
            return _cobjData.Where(objItem => objItem.DateTimeValue.Year == Convert.ToInt32(year)).ToArray();
        }

        public CwlbDemoData[] GetDataByMonth(string year, string month)
        {
            return _cobjData.Where(objItem => (objItem.DateTimeValue.Year == Convert.ToInt32(year))
                && (objItem.DateTimeValue.Month == Convert.ToInt32(month))).ToArray();

        }

        public CwlbDemoData GetDataByDay(string year, string month, string day)
        {
            // Returns the first match, or default when no record has that date.
            return _cobjData.FirstOrDefault(objItem => (objItem.DateTimeValue.Year == Convert.ToInt32(year))
                && (objItem.DateTimeValue.Month == Convert.ToInt32(month)) 
                && (objItem.DateTimeValue.Day == Convert.ToInt32(day)));
            
        }

        public CwlbDemoData DefineDemoData(string year, string month, string day, CwlbDemoData demoData)
        {
            // Das Datum wird wie bei den Abfragen aus den Zeichenfolgen gebildet; ein ungültiger
            // Tag wie 2013/2/30 wirft ArgumentOutOfRangeException.
            DateTime objDate = new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day));
            demoData.DateTimeValue = objDate;

            // Ein bereits vorhandenes Element dieses Tages wird ersetzt, sonst wird angefügt.
            int iIndex = _cobjData.FindIndex(objItem => objItem.DateTimeValue.Date == objDate);
            if (iIndex >= 0)
            {
                _cobjData[iIndex] = demoData;
            }
            else
            {
                _cobjData.Add(demoData);
            }
            return demoData;
        }
        #endregion
    }
}
