using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace QuasaRa.Samples.Library
{
    /// <summary>
    /// Offers a service for demonstration purpose that will be exposed through REST WCF.
    /// </summary>
    [ServiceContract(Name = "DemoService", Namespace = "http://QuasaRa.net/Samples/Library")]
    public interface IwlbDemoService
    {
        /// <summary>
        /// Gets all data.
        /// </summary>
        /// <returns>An array of demo data.</returns>
        [WebGet(UriTemplate = "/")]
        [OperationContract]
        CwlbDemoData[] GetAllData();

        /// <summary>
        /// Gets all data of a given year.
        /// </summary>
        /// <param name="year">Year for data retrieval.</param>
        /// <returns>An array of demo data of the given year.</returns>
        [WebGet(UriTemplate = "/{year}")]
        [OperationContract]
        CwlbDemoData[] GetDataByYear(string year);

        /// <summary>
        /// Gets all data of a given year and month.
        /// </summary>
        /// <param name="year">Year for data retrieval.</param>
        /// <param name="month">Month for data retrieval.</param>
        /// <returns>An array of demo data of the given year and month.</returns>
        [OperationContract]
        [WebGet(UriTemplate = "/{year}/{month}")]
        CwlbDemoData[] GetDataByMonth(string year, string month);

        /// <summary>
        /// Gets data of a given year, month and day.
        /// </summary>
        /// <param name="year">Year for data retrieval.</param>
        /// <param name="month">Month for data retrieval.</param>
        /// <param name="day">Day for data retrieval.</param>
        /// <returns>Demo data of the given year, month and day.</returns>
        [OperationContract]
        [WebGet(UriTemplate = "/{year}/{month}/{day}")]
        CwlbDemoData GetDataByDay(string year, string month, string day);


        /// <summary>
        /// Define a demo data on the given year, month and day.
        /// </summary>
        /// <param name="year">Year for data retrieval.</param>
        /// <param name="month">Month for data retrieval.</param>
        /// <param name="day">Day for data retrieval.</param>
        /// <param name="demoData">Demo data to be registered.</param>
        /// <returns>Demo data registered on the given year, month and day.</returns>
        [WebInvoke(UriTemplate = "/{year}/{month}/{day}", Method = "POST")]
        [OperationContract]
        CwlbDemoData DefineDemoData(string year, string month, string day, CwlbDemoData demoData);
    }
}
