namespace DraviTec.QCHTCorePlugins.Service.Resources {
	/// <summary>
	///   A strongly-typed resource class for the Strings of the service plug-in.
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public class Strings {
		
		private static global::System.Resources.ResourceManager _resourceManager;
		
		private static global::System.Globalization.CultureInfo _resourceCulture;
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(_resourceManager, null)) {
					global::System.Threading.Interlocked.CompareExchange(ref _resourceManager, new global::System.Resources.ResourceManager("DraviTec.QCHTCorePlugins.Service.Resources.Strings", typeof(Strings).Assembly), null);
				}
				return _resourceManager;
			}
		}
		
		public static string SystemCheckWizardViewModel_Init_DisplayName {
			get {
				return ResourceManager.GetString("SystemCheckWizardViewModel_Init_DisplayName", _resourceCulture);
			}
		}
	}
}
