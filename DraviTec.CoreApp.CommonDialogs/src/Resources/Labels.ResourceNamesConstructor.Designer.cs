namespace DraviTec.CoreApp.CommonDialogs.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Labels {
        
        /// <summary>
        ///   Contains a strongly typed name constants
        /// </summary>
        public partial class ResourceNames {

            public ResourceNames() {
            }
        }
    }
}
