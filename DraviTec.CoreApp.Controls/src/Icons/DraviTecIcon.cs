using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DraviTec.CoreApp.Controls.Icons
{
    /// <summary>
    /// Every property builds a new BitmapImage on each read, so callers get separate instances and
    /// nothing is cached here.
    /// </summary>
    public static class DraviTecIcon
    {
        #region Fields

        /// <summary>
        /// Pack URIs need the images compiled into DraviTecControlLibraryWPF as Resource items at
        /// these paths. A missing file fails only when the image is loaded, not at this point.
        /// </summary>
        private static readonly Uri LoadedIconSourceUri = new Uri("pack://application:,,,/DraviTecControlLibraryWPF;component/Icons/LoadedIcon.png");
        private static readonly Uri PatternColumnEnableUri = new Uri("pack://application:,,,/DraviTecControlLibraryWPF;component/Icons/Column.png");
        private static readonly Uri LineEnabledUri = new Uri("pack://application:,,,/DraviTecControlLibraryWPF;component/Icons/Line.png");
        private static readonly Uri ValidPathUri = new Uri("pack://application:,,,/DraviTecControlLibraryWPF;component/Icons/ValidPath.png");
        private static readonly Uri InfoIconUri = new Uri("pack://application:,,,/DraviTecControlLibraryWPF;component/Icons/infomsg.png");
        private static readonly Uri WarningIconUri = new Uri("pack://application:,,,/DraviTecControlLibraryWPF;component/Icons/warning.png");
        private static readonly Uri WarningTextBoxIconUri = new Uri("pack://application:,,,/DraviTecControlLibraryWPF;component/Icons/warning-messagebox.png");

        /// <summary>
        /// Points to the same file as InfoIconUri, so the help and info icons look identical.
        /// </summary>
        private static readonly Uri HelpIconSourceUri = new Uri("pack://application:,,,/DraviTecControlLibraryWPF;component/Icons/infomsg.png");

        private static readonly Uri WasteEmptySourceUri        = new Uri("pack://application:,,,/DraviTecControlLibraryWPF;component/Icons/wasteempty.png");
        private static readonly Uri WasteFullSourceUri         = new Uri("pack://application:,,,/DraviTecControlLibraryWPF;component/Icons/wastefull.png");
        private static readonly Uri WasteNearlyFullSourceUri   = new Uri("pack://application:,,,/DraviTecControlLibraryWPF;component/Icons/wastenearlyfull.png");
        private static readonly Uri WasteSufficientSourceUri   = new Uri("pack://application:,,,/DraviTecControlLibraryWPF;component/Icons/wastesufficient.png");

        private static readonly Uri StepDoneSourceUri = new Uri("pack://application:,,,/DraviTecControlLibraryWPF;component/Icons/ProgressStepDone.png");
        private static readonly Uri StepRequestSourceUri = new Uri("pack://application:,,,/DraviTecControlLibraryWPF;component/Icons/ProgressStepRequest.png");
        private static readonly Uri CurrentStepSourceUri = new Uri("pack://application:,,,/DraviTecControlLibraryWPF;component/Icons/ProgressStepCurrent.png");
        /// <summary>
        /// The path is spelled "Comming" to match the file name; renaming one breaks the other.
        /// </summary>
        private static readonly Uri ComingStepSourceUri = new Uri("pack://application:,,,/DraviTecControlLibraryWPF;component/Icons/ProgressStepComming.png");
        /// <summary>
        /// Uses the same image file as WarningTextBoxIconUri.
        /// </summary>
        private static readonly Uri InstrumentNotConnectedSourceUri = new Uri("pack://application:,,,/DraviTecControlLibraryWPF;component/Icons/warning-messagebox.png");

        #endregion

        #region Properties
		/// <summary>
		/// Gets the PatternLineEnabledUri.
		/// </summary>
        public static ImageSource PatternLineEnabledUri { get { return new BitmapImage(LineEnabledUri); } }
		/// <summary>
		/// Gets the PatternColumnEnabledUri.
		/// </summary>
        public static ImageSource PatternColumnEnabledUri { get { return new BitmapImage(PatternColumnEnableUri); } }
		/// <summary>
		/// Gets the LoadedIcon.
		/// </summary>
        public static ImageSource LoadedIcon { get { return new BitmapImage(LoadedIconSourceUri); } }
		/// <summary>
		/// Gets the ValidPath.
		/// </summary>
        public static ImageSource ValidPath { get { return new BitmapImage(ValidPathUri); } }
		/// <summary>
		/// Gets the InfoIcon.
		/// </summary>
        public static ImageSource InfoIcon { get { return new BitmapImage(InfoIconUri); } }
		/// <summary>
		/// Gets the WarningIcon.
		/// </summary>
        public static ImageSource WarningIcon { get { return new BitmapImage(WarningIconUri); } }
		/// <summary>
		/// Gets the WarningTextBoxIcon.
		/// </summary>
        public static ImageSource WarningTextBoxIcon { get { return new BitmapImage(WarningTextBoxIconUri); } }
		/// <summary>
		/// Gets the HelpIconUri.
		/// </summary>
        public static ImageSource HelpIconUri { get { return new BitmapImage(HelpIconSourceUri); } }
        
		/// <summary>
		/// Gets the WasteEmptyUri.
		/// </summary>
        public static ImageSource WasteEmptyUri { get { return new BitmapImage(WasteEmptySourceUri); } }
		/// <summary>
		/// Gets the WasteFullUri.
		/// </summary>
        public static ImageSource WasteFullUri { get { return new BitmapImage(WasteFullSourceUri); } }
		/// <summary>
		/// Gets the WasteNearlyFullUri.
		/// </summary>
        public static ImageSource WasteNearlyFullUri { get { return new BitmapImage(WasteNearlyFullSourceUri); } }
		/// <summary>
		/// Gets the WasteSufficientUri.
		/// </summary>
        public static ImageSource WasteSufficientUri { get { return new BitmapImage(WasteSufficientSourceUri); } }


		/// <summary>
		/// Gets the StepDoneUri.
		/// </summary>
		public static ImageSource StepDoneUri { get { return new BitmapImage(StepDoneSourceUri); } }

		/// <summary>
		/// Gets the StepRequestUri.
		/// </summary>
		public static ImageSource StepRequestUri { get { return new BitmapImage(StepRequestSourceUri); } }

		/// <summary>
		/// Gets the CurrentStepUri.
		/// </summary>
		public static ImageSource CurrentStepUri { get { return new BitmapImage(CurrentStepSourceUri); } }

		/// <summary>
		/// Gets the ComingStepUri.
		/// </summary>
		public static ImageSource ComingStepUri { get { return new BitmapImage(ComingStepSourceUri); } }

		/// <summary>
		/// Gets the InstrumentNotConnectedUri.
		/// </summary>
		public static ImageSource InstrumentNotConnectedUri { get { return new BitmapImage(InstrumentNotConnectedSourceUri); } }
		#endregion
    }
}
