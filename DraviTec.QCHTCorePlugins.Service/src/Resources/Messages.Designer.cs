namespace DraviTec.QCHTCorePlugins.Service.Resources {
	/// <summary>
	///   A strongly-typed resource class for the Messages of the service plug-in.
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public class Messages {
		
		private static global::System.Resources.ResourceManager _resourceManager;
		
		private static global::System.Globalization.CultureInfo _resourceCulture;
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(_resourceManager, null)) {
					global::System.Threading.Interlocked.CompareExchange(ref _resourceManager, new global::System.Resources.ResourceManager("DraviTec.QCHTCorePlugins.Service.Resources.Messages", typeof(Messages).Assembly), null);
				}
				return _resourceManager;
			}
		}
		
		public static string WasteBottle_Confirmation_lbl {
			get {
				return ResourceManager.GetString("WasteBottle_Confirmation_lbl", _resourceCulture);
			}
		}
		
		public class MessageKeys {
			
			private static readonly Ralsatra.ApplicationFramework.Internationalization.MessageKey _wasteBottle_BottleEmpty_Confirmation_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "WasteBottle_BottleEmpty_Confirmation_msg");
			
			public static Ralsatra.ApplicationFramework.Internationalization.MessageKey WasteBottle_BottleEmpty_Confirmation_msg {
				get {
					return _wasteBottle_BottleEmpty_Confirmation_msg;
				}
			}
		}
	}
}
