using System;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;

namespace QuasaRa.Samples.LearningWcfContract
{
    /// <summary>
    /// Abstrakte Basisklasse für Operation-Behavior-Erweiterungsattribute. Die vererbende 
    /// Klasse kann ihre Erweiterung am Client oder am Server hinzufügen.
    /// </summary>
    public abstract class AwlbOperationBehaviorAttribute : Attribute, IOperationBehavior
    {
        /// <summary>Abstrakte Methodendeklaration für die Hinzufügung auf
        /// Client-Seite.</summary>
        public abstract void ApplyClientBehavior(
            OperationDescription objOperationDescription,
            ClientOperation objClientOperation);

        /// <summary>Abstrakte Methodendeklaration für die Hinzufügung auf Server seite.
        /// </summary>
        public abstract void ApplyDispatchBehavior(
            OperationDescription objOperationDescription, 
            DispatchOperation objDispatchOperation);

        /// <summary>
        /// Empty virtual implementations let derived attributes satisfy IOperationBehavior while
        /// overriding only the two Apply methods; override this when an extension must add binding
        /// parameters.
        /// </summary>
        public virtual void
           AddBindingParameters(
              OperationDescription objOperationDescription,
              BindingParameterCollection objBindingParameters)
        {
        }

        /// <summary>
        /// Empty by default, so no operation is rejected when the description is validated.
        /// </summary>
        public virtual void Validate(OperationDescription objOperationDescription)
        { }
    }
}
