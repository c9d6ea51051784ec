using System;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;
using System.ServiceModel;

namespace QuasaRa.Samples.LearningWcfContract
{
   #region Klassendefinition
   /// <summary>
   /// Klasse, welche das Logging von eingehenden Aufrufen ermöglicht, indem sie die entsprechende
   /// Schnittstellen für Clients und Dienste implementiert.
   /// </summary>
   public sealed class CwlbLoggingMessageInspector :
      IClientMessageInspector, IDispatchMessageInspector
   #endregion
   {
      /// <summary>
      /// Wird nach erfogtem Aufruf aufgerufen
      /// </summary>
      /// <param name="objReply">Antwort auf den Dienstaufruf</param>
      /// <param name="objCorrelationState">korrelierender Wert, welcher von BeforeSendRequest
      /// zurückgeliefert wird</param>
      public void AfterReceiveReply(ref Message objReply, object objCorrelationState)
      {
      }
      
      /// <summary>
      /// Wird vor dem Aufruf aufgerufen
      /// </summary>
      /// <param name="objRequest">die Anfrage welche gesendet werden soll</param>
      /// <param name="objChannel">der verwendete Client Channel</param>
      /// <returns>zu korrelierde Wert welcher in AfterReceiveReply wieder verwendet wird</returns>
      public object BeforeSendRequest(ref Message objRequest, IClientChannel objChannel)
      {
         // Client-side calls are not logged; null is returned as the correlation state, and
         // AfterReceiveReply ignores it.
         return null;
      }
      
      /// <summary>
      /// Wird nach einer eingegangenen Anfrage aufgerufen.
      /// </summary>
      /// <param name="objRequest">die Anfrage welche gesendet wurde.</param>
      /// <param name="objChannel">der verwendete Client Channel.</param>
      /// <param name="objInstanceContext">der verwendete Instanz Kontext.</param>
      /// <returns>aus der Dienst-Operation zurückgelieferte Daten.</returns>
      public object AfterReceiveRequest(ref Message objRequest,
         IClientChannel objChannel, InstanceContext objInstanceContext)
      {
         // Assumes a service instance exists when the message arrives; the type name shows which
         // implementation received the call.
         string strServiceType = objInstanceContext.GetServiceInstance().GetType().Name;
         // SessionId is null on bindings without sessions; the log then shows an empty session.
         string strSessionId = objChannel.SessionId;
         string strLocalAddress = objChannel.LocalAddress.ToString();
         // The operation name is the Action after its last '/'. For example,
         // ".../DemoService/DemoFault" logs "DemoFault". An Action without a '/' gives LastIndexOf
         // -1, so the whole Action is kept.
         string strOperationName =
                  objRequest.Headers.Action.Substring(objRequest.Headers.Action.LastIndexOf('/') + 1);

         Console.WriteLine("{0}->{1}->{2}.{3}", strServiceType, strSessionId,
                           strLocalAddress, strOperationName);
         // No correlation state is needed because BeforeSendReply does nothing.
         return null;         
      }
      
      /// <summary>
      /// Wird vor dem Senden einer Antwort auf eine Anfrage aufgerufen.
      /// </summary>
      /// <param name="objReply">Antwort auf eine Anfrage.</param>
      /// <param name="objCorrelationState">korrelierender Wert, der in AfterReceiveRequest 
      /// zurückgeliefert wird.</param>
      public void BeforeSendReply(ref Message objReply, object objCorrelationState)
      {
      }
   }
}
