using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Collections.ObjectModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace QuasaRa.Samples.LearningWcfImplementation
{
	/// <summary>
	/// Diese Klasse zeigt ein mögliches Vorgehen, einen IErrorHandler für alle Ressourcen eines Dienstes hinzuzufügen.
	/// Hierzu wird die Klasse als Attribut an die Klasse CwlbDemoService geheftet. Auf diese Weise kann die Klasse 
	/// IErrorHandler, die als Parameter des Attributkonstruktors übergeben wird, ihre eigene IErrorHandler-Implementierung
	/// für alle Channel Dispatcher des Dienstes registrieren. Siehe die Quelldatei der Klasse CwlbDemoService.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class AwlbServiceErrorHandlerAttribute : Attribute, IServiceBehavior
	{
		private Type errorHandlerType;
		public Type ErrorHandlerType
		{
			get { return errorHandlerType; }
			private set { errorHandlerType = value; }
		}

		public AwlbServiceErrorHandlerAttribute(Type objErrorHandlerType)
		{
			ErrorHandlerType = objErrorHandlerType;
		}

		/// <summary>
		/// No binding parameters are needed; the behavior only acts at dispatch time.
		/// </summary>
		public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> objEndpoints, BindingParameterCollection objBindingParameters)
		{
		}

		public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
		{
			foreach (ChannelDispatcher objChannelDispatcher in serviceHostBase.ChannelDispatchers)
			{
				// A new handler is created for each channel dispatcher, so dispatchers never share
				// one instance; if the type cannot be cast to IErrorHandler, Create returns null
				// and the default handler is used instead.
				IErrorHandler errorHandler = ErrorHandlerType != null ? Create() : null;
				objChannelDispatcher.ErrorHandlers.Add(errorHandler ?? new CwlbErrorHandler());
			}
		}

		/// <summary>
		/// Nothing is checked; a null or unsuitable handler type is tolerated by falling back to
		/// CwlbErrorHandler.
		/// </summary>
		public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
		{
		}

		/// <summary>
		/// The type needs a public parameterless constructor, or Activator throws while the host
		/// opens.
		/// </summary>
		public IErrorHandler Create()
		{
			return Activator.CreateInstance(ErrorHandlerType) as IErrorHandler;
		}
	}
}
