using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Services;
using Ralsatra.ApplicationFramework.Internationalization;
using Properties=Ralsatra.ApplicationFramework.Foundation.Composite.Resources.LogMessages.MessageKeys;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Services
{
	/// <summary>
	/// Base for all Composite Application services. A Composite Application service can use message passing 
	/// to asynchronously communicate with clients.
	/// </summary>
	public abstract class ServiceBase: IService
	{
		private readonly IEventAggregator eventAggregator;
		private readonly IRalsatraLoggerFacade logger;

		/// <summary>
		/// Both dependencies are stored as given and exposed only to derived types through the
		/// protected properties below.
		/// </summary>
		protected ServiceBase(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger)
		{
			this.eventAggregator = eventAggregator;
			this.logger = logger;
			// The creation log uses GetType(), so it names the concrete derived service rather
			// than this base. The logger is used here without a null check, so a service cannot be
			// built without one.
			logger.Log(RalsatraLogLevel.Info, RalsatraLogCategory.UseCase, new RalsatraMessage(Properties.ServiceCreated_LogMsg, GetType()));
		}

		/// <summary>
		/// Gets the EventAggregator. This property is read-only, and should only be used by derived types.
		/// </summary>
		protected IEventAggregator EventAggregator
		{
			get { return eventAggregator; }
		}

		/// <summary>
		/// Gets the Logger. This property is read-only, and should only be used by derived types.
		/// </summary>
		protected IRalsatraLoggerFacade Logger
		{
			get { return logger; }
		}
	}
}
