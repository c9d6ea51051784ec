/*
 * Implements the demo contract with one service instance per session; its operations either format
 * values or throw, and the error-handler attribute turns those exceptions into CwlbDemoFault
 * faults.
 */
using System;
using QuasaRa.Samples.LearningWcfContract;
using QuasaRa.Samples.LearningWcfImplementation.Properties;
using System.ServiceModel;

namespace QuasaRa.Samples.LearningWcfImplementation
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession)]
	[AwlbServiceErrorHandler(typeof(CwlbErrorHandler))]
	public class CwlbDemoService : IwlbDemoService
	{
		//
		// Interface-Implementierungen
		//
		public string GetLanguageData(double dValue, DateTime dtValue)
		{
			// The number and date are formatted with the dispatch thread's current culture, so the
			// same inputs can give different text.
			return string.Format(Resources.DataFormatString, dValue, dtValue, System.Threading.Thread.CurrentThread.CurrentCulture, System.Threading.Thread.CurrentThread.CurrentUICulture);
		}

		public string GetSpecialName(string strParam1, string strParam2, int iParam3)
		{
			if (iParam3 > 42)
			{
				throw new InvalidOperationException("Sie sind über das Ziel hinaus geschossen.");
			}

			// For example, iParam3 = 40 returns 2, 42 returns 0, and 43 throws.
			return string.Format("Die Differenz zur magischen Zahl 42 ist: {0}", 42 - iParam3);
		}

		public void TestMethod(string strParam1, string strParam2, string strParam3, string strParam4, string strParam5, string strParam6, string strParam7, string strParam8)
		{
			Console.WriteLine("TestMethod wurde aufgerufen.");
			// An ArgumentException gets the general fault branch in CwlbErrorHandler.ProvideFault,
			// unlike the InvalidOperationException above.
			throw new ArgumentException("Diese Methode liefert immer einen Fehler.");
		}
	}
}
