namespace DraviTec.CoreApp.CommonDialogs
{
    /// <summary>
    /// Texts of the axis movement page of the advanced service wizard.
    /// </summary>
    public static class AssemblySetup
    {
        public static string AxisMovementViewModelCaption_lbl
        {
            get { return "Axis Movement"; }
        }

        public static string Caption_XAxis_lbl
        {
            get { return "X-Axis"; }
        }

        public static string Caption_YAxis_lbl
        {
            get { return "Y-Axis"; }
        }

        public static string Wizard_EnterValues_Page1IntroText_lbl
        {
            get { return "Enter the values for the axes and move."; }
        }
    }
}
