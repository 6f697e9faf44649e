namespace DraviTec.QCHTCorePlugins.Service.Resources {
	/// <summary>
	///   A strongly-typed resource class for the log messages of the service plug-in.
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
	public class LogMessages {
		
		private static global::System.Resources.ResourceManager _resourceManager;
		
		private static global::System.Globalization.CultureInfo _resourceCulture;
		
		private static object _internalSyncObject;
		
		public LogMessages() {
		}
		
		/// <summary>
		/// Gets the synchronization object for synchronously accessing certain properties and methods of this instance.
		/// </summary>
		public static object InternalSyncObject {
			get {
				if (object.ReferenceEquals(_internalSyncObject, null)) { 
					global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null); 
				}
				return _internalSyncObject;
			}
		}
		
		/// <summary>
		///   Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Resources.ResourceManager ResourceManager {
			get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    lock (InternalSyncObject) {
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("DraviTec.QCHTCorePlugins.Service.Resources.LogMessages", typeof(LogMessages).Assembly));
                        }
                    }
                }
                return _resourceManager;
			}
		}
		
		/// <summary>
		///   Looks up a localized string by its key.
		/// </summary>
		public static string OnActivate_Called_log {
			get {
				return ResourceManager.GetString("OnActivate_Called_log", _resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string by its key.
		/// </summary>
		public static string OnDeactivate_Called_log {
			get {
				return ResourceManager.GetString("OnDeactivate_Called_log", _resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string by its key.
		/// </summary>
		public static string Workflow_log {
			get {
				return ResourceManager.GetString("Workflow_log", _resourceCulture);
			}
		}
		
		public class MessageKeys {
			
			private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _onActivateCalledLog = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "OnActivate_Called_log");
			
			private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _onDeactivateCalledLog = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "OnDeactivate_Called_log");
			
			private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _workflowLog = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "Workflow_log");
			
			public static Ralsatra.ApplicationFramework.Internationalization.MessageKey OnActivate_Called_log {
				get {
					return _onActivateCalledLog;
				}
			}
			
			public static Ralsatra.ApplicationFramework.Internationalization.MessageKey OnDeactivate_Called_log {
				get {
					return _onDeactivateCalledLog;
				}
			}
			
			public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Workflow_log {
				get {
					return _workflowLog;
				}
			}
		}
	}
}
