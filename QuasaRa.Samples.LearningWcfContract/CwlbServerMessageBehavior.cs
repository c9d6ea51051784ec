using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;

namespace QuasaRa.Samples.LearningWcfContract
{
   /// <summary>
   /// Generische Behavior Erweiterung für den Endpunkt am Server/Service.
   /// Durch diese Klasse ist es möglich, einen IDispatchMessageInspector
   /// direkt mit der Konfigursationsdatei zu verwenden.
   /// </summary>
   /// <typeparam name="T">IDispatchMessageInspector</typeparam>
   public class CwlbServerMessageBehavior<T> : IEndpointBehavior
      where T : IDispatchMessageInspector, new()
   {
      #region Methoden
      /// <summary>
      /// Methode die Aufgerufen wird um Behavior Parameter zu hinterlegen.
      /// </summary>
      /// <param name="objEndpoint">Service Endpunkt für den die Erweiterung gültig ist.</param>
      /// <param name="objBindingParameters">Parameter aus denen die Erweiterung schöpfen kann.</param>
      public void AddBindingParameters(ServiceEndpoint objEndpoint,
         BindingParameterCollection objBindingParameters)
      {
         // keine Implementation benötigt für diese Erweiterung
      }

      /// <summary>
      /// Methode welche die Erweiterung auf die Client-Seite aplliziert.
      /// </summary>
      /// <param name="objEndpoint">Service Endpunkt für den die Erweiterung gültig ist.</param>
      /// <param name="clientRuntime">Das von der Erweiterung zu setzende Runtime Objekt.</param>
      public void ApplyClientBehavior(ServiceEndpoint objEndpoint, 
                                      ClientRuntime clientRuntime)
      {
         // keine Implementation benötigt für diese Erweiterung
      }

      /// <summary>
      /// Methode welche die Erweiterung auf die Server-Seite aplliziert. Hier wird der MessageInspector 
      /// dem Endpunkt Dispatcher hinzugefügt.
      /// </summary>
      /// <param name="objEndpoint">Service Endpunkt auf dem die Erweiterung ausgeführt wird.</param>
      /// <param name="objEndpointDispatcher">Endpunkt Dispatcher welcher von der Erweiterung modifiziert wird.</param>
      public void ApplyDispatchBehavior(ServiceEndpoint objEndpoint,
                                        EndpointDispatcher objEndpointDispatcher)
      {
         // A new inspector of T is created for each endpoint dispatcher it is applied to. The
         // new() constraint exists for this line, because T must be creatable without arguments
         // when configuration applies the behavior.
         objEndpointDispatcher.DispatchRuntime.MessageInspectors.Add(new T());         
      }

      /// <summary>
      /// Methode welche Bereitgestellten Einstellungen prüft ob die Erweiterung ausgeführt werden kann.
      /// </summary>
      /// <param name="objEndpoint">Service Endpunkt auf dem die Erweiterung zugreifen möchte.</param>
      public void Validate(ServiceEndpoint objEndpoint)
      {

      }
      #endregion Methoden
   }
}
