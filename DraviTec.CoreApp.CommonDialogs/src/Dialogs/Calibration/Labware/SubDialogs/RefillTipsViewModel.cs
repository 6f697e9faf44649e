namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
{
    using Unity;

    using DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube;

    /// <summary>
    /// The refill tips page of the work list wizard: the refill tips page of the calibration
    /// (the tip racks the calibration work list needs), shown in the work list wizard.
    /// </summary>
    public class RefillTipsViewModel : RefillTipsForQIACubeViewModel, IRefillTipsViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RefillTipsViewModel"/> class.
        /// </summary>
        /// <param name="container">The Unity container.</param>
        public RefillTipsViewModel(IUnityContainer container)
            : base(container)
        {
        }
    }
}
