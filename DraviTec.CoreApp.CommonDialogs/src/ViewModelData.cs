namespace DraviTec.CoreApp.CommonDialogs
{
    using DraviTec.CoreApp.CommonDialogs.Resources;

    /// <summary>
    /// Display names of the service pages.
    /// </summary>
    public static class ViewModelData
    {
        /// <summary>Gets the name of the loss-of-steps check page.</summary>
        public static string CheckStepLossPageName
        {
            get { return Labels.LossOfSteps_StepLabel; }
        }
    }
}
