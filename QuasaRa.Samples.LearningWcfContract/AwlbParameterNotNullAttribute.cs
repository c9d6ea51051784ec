using System.ServiceModel.Dispatcher;
using System.ServiceModel.Description;

namespace QuasaRa.Samples.LearningWcfContract
{
    #region Klassendefinition
    /// <summary>
    /// Behavior-Erweiterung zur Überprüfung, ob ein gegebener Parameter/eine
    /// Reihe von Parametern`null`sind.
    /// <para>Ein <see cref="AwlbOperationBehaviorAttribute"/> wird nicht auf 
    /// Dienst-Ebene sondern an einzelne Service-Operationen gebunden.</para>
    /// </summary>
    public sealed class AwlbParameterNotNullAttribute : AwlbOperationBehaviorAttribute
    #endregion
    {
        /// <summary>Liste von zu überprüfenden Parametern.</summary>
        public string[] ParameterNotNull { get; private set; }

        #region Konstruktoren
        /// <summary>Erzeugt ein <see cref="AwlbParameterNotNullAttribute"/>-
        /// Objekt mit mehreren Parameternamen, die gegen null geprüft werden 
        /// sollen.</summary>
        /// <param name="astrParameterNotNull">Liste von zu prüfenden 
        /// Parameternamen.</param>
        public AwlbParameterNotNullAttribute(string[] astrParameterNotNull)
        { ParameterNotNull = astrParameterNotNull; }
        #endregion
        #region Methoden
        #region ApplyClientBehavior()
        /// <summary>Aktiviert die Überprüfung aller im Attribut angegebenen
        /// Parameter mit einem Client-seitigen <see cref="IParameterInspector"/>.
        /// </summary>
        /// <param name="objOperationDescription">Die Service-Operation.</param>
        /// <param name="objClientOperation">Die Client-seitige Operation.</param>
        #endregion
        public override void ApplyClientBehavior(
            OperationDescription objOperationDescription,
            ClientOperation objClientOperation)
        {
            // The same inspector type is used on the client, so a null in a listed parameter
            // throws before the request is sent. SyncMethod supplies the parameter names and order
            // that BeforeCall pairs with the input array; an operation declared only in async form
            // would leave it null.
            objClientOperation.ParameterInspectors.Add(
               new CwlbParameterNotNullInspector(
                  objOperationDescription.SyncMethod,
                  ParameterNotNull));
        }
        #region ApplyDispatchBehavior()
        /// <summary>Aktiviert die Überprüfung aller im Attribut angegebenen
        /// Parameter mit einem Server-seitigen <see cref="IParameterInspector"/>.
        /// </summary>
        /// <param name="objOperationDescription">Die Service-Operation.</param>
        /// <param name="objDispatchOperation">Die Server-seitige Operation.</param>
        #endregion
        public override void ApplyDispatchBehavior(
            OperationDescription objOperationDescription,
            DispatchOperation objDispatchOperation)
        {
            // On the service side the inspector runs before the operation body, so a null listed
            // parameter raises ArgumentNullException instead of reaching the implementation. Each
            // dispatch operation gets its own inspector bound to that operation's parameter list.
            objDispatchOperation.ParameterInspectors.Add(
               new CwlbParameterNotNullInspector(
                  objOperationDescription.SyncMethod,
                  ParameterNotNull));
        }
        #endregion
    }
}
