using System;
using System.ServiceModel.Dispatcher;
using System.Reflection;
using System.Linq;

namespace QuasaRa.Samples.LearningWcfContract
{
    /// <summary>
    /// Prints each call's arguments and return value to the console and throws
    /// ArgumentNullException for the first listed parameter that is null.
    /// </summary>
    public sealed class CwlbParameterNotNullInspector : IParameterInspector
    {
        /// <summary>Array von `ParameterInfo`-Objekten für die Parameter der
        /// betroffenen Service-Operation.</summary>
        private ParameterInfo[] _aobjParameterInfo;

        /// <summary>Liste von zu überprüfenden Parametern.</summary>
        public string[] ParameterNotNull { get; private set; }

        #region Konstruktoren
        /// <summary>Erstellt ein neues <see cref="CwlbParameterNotNullInspector"/>
        /// -Objekt.</summary>
        /// <param name="objMethodInfo">Informationen über die Parameter-Überprüfung.
        /// </param>
        /// <param name="astrParam">Liste von zu prüfenden Parameternamen.</param>
        public CwlbParameterNotNullInspector(MethodInfo objMethodInfo, string[] astrParam)
        {
            // Cached once per operation, so each call only indexes the inputs by position. This
            // assumes the inputs array has the same order and length as these parameters.
            _aobjParameterInfo = objMethodInfo.GetParameters();
            ParameterNotNull = astrParam;
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Methode die nach der Service ausgeführt wird.
        /// </summary>
        /// <param name="strOperationName">Name der Service Operation.</param>
        /// <param name="aobjOutputs">Zurückgelieferte Werte.</param>
        /// <param name="objReturnValue">Ergebnis.</param>
        /// <param name="objCorrelationState">korrelierender Wert, der in BeforeCall
        /// zurückgeliefert wird.</param>
        public void
            AfterCall(string strOperationName, object[] aobjOutputs, 
                      object objReturnValue, object objCorrelationState)
        {
            Console.WriteLine("Nach Aufruf: {0} liefert den Wert: {1}", 
                              strOperationName, 
                              objReturnValue == null ? "null"
                                                     : objReturnValue.ToString());
        }

        /// <summary>
        /// Methode welche vor dem eigentlichen Dienstaufruf aufgerufen wird.
        /// </summary>
        /// <param name="strOperationName">Name der Service-Operation.</param>
        /// <param name="aobjInputs">Liste der zu übergebenden Parameterwerte.</param>
        /// <returns>Die Hilfsinformation wird von der WCF-Runtime ignoriert</returns>
        public object BeforeCall(string strOperationName, object[] aobjInputs)
        {
            #region Ausgabe in der Konsole
            // Console.Write rather than WriteLine: the arguments follow on the same line, and the
            // finally block closes it.
            Console.Write("Vor Aufruf: {0}(", strOperationName);
            int iParameter = 0;
            string strParamNotNull = null;
            try
            {
                foreach (ParameterInfo objInfo in _aobjParameterInfo)
                {
                    // A separator goes before every argument except the first, e.g. "Vor Aufruf:
                    // Op(a = 1, b = null)".
                    if (iParameter > 0)
                    { Console.Write(", "); }
                    Console.Write("{0} = {1}", objInfo.Name,
                                  aobjInputs[iParameter] == null
                                     ? "null"
                                     : aobjInputs[iParameter].ToString());
                    // A null list means no parameter is checked; the call is only printed.
                    if (ParameterNotNull != null
                        && ParameterNotNull.Contains(objInfo.Name))
                    {
                        // Only the first null listed parameter is recorded, so the exception names
                        // a single parameter even when several are null.
                        if (string.IsNullOrEmpty(strParamNotNull)
                            && aobjInputs[iParameter] == null)
                        {
                            strParamNotNull = objInfo.Name;   
                        }
                    }

                    iParameter++;
                }
                // The exception is thrown only after all arguments are printed, so the log shows
                // the full call.
                if (!string.IsNullOrEmpty(strParamNotNull))
                { throw new ArgumentNullException(strParamNotNull); }
            }
            finally
            {
                // Runs on both normal return and throw, so the line is always closed with ")".
                Console.WriteLine(")");
            }
            #endregion
            // The correlation state is unused; AfterCall does not read it.
            return null;
        }
        #endregion
    }
}
