namespace DraviTec.QCHTAppPlugins.QIACubeHT.Resources {

    /// <summary>
    ///   The labels the worktable and run pages read that the other pieces do not declare.
    /// </summary>
    public partial class Labels {

        /// <summary>
        ///   Looks up a localized string similar to Tiprack_lbl.
        /// </summary>
        public static string Tiprack_lbl {
            get {
                return ResourceManager.GetString("Tiprack_lbl", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to QCHT_Worktable_Socket4OutputPlate_lbl.
        /// </summary>
        public static string QCHT_Worktable_Socket4OutputPlate_lbl {
            get {
                return ResourceManager.GetString("QCHT_Worktable_Socket4OutputPlate_lbl", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Status_Initialized.
        /// </summary>
        public static string Status_Initialized {
            get {
                return ResourceManager.GetString("Status_Initialized", _resourceCulture);
            }
        }
    }
}
