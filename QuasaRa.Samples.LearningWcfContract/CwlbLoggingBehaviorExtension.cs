using System;
using System.ServiceModel.Configuration;

namespace QuasaRa.Samples.LearningWcfContract
{
   /// <summary>
   /// Klasse, welche das Logging über die Konfigurationsdatei mittels
   /// BehaviorExtension ermöglicht.
   /// </summary>
   public class CwlbLoggingBehaviorExtension : BehaviorExtensionElement
   {
      /// <summary>
      /// Liefert den Typ des Behaviors zurück.
      /// </summary>
      public override Type BehaviorType
      {
         // Must name the same type that CreateBehavior returns, so that the configuration system
         // accepts the element.
         get
         {
            return typeof(CwlbServerMessageBehavior<
                             CwlbLoggingMessageInspector>);
         }
      }

      /// <summary>
      /// Erzeugt das CwlbServerMessageBahavior Objekt.
      /// </summary>
      /// <returns>Erzeugtes Objekt vom Type 
      /// <see cref="CwlbServerMessageBehavior{T}"/></returns>
      protected override
         object CreateBehavior()
      {
         // The inspector type is fixed here, so configuring this element always adds console
         // logging of incoming requests on the endpoint.
         return new CwlbServerMessageBehavior<
                       CwlbLoggingMessageInspector>();
      }
   }
}
