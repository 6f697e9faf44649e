namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
{
    using Microsoft.Practices.Composite.Events;
    using Unity;

    using DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube;

    /// <summary>
    /// The Z axis (height) calibration page of a socket's labware in the work list wizard: the
    /// labware Z calibration page, shown in the work list wizard.
    /// </summary>
    public class SocketLabwareCalibrationForZAxisViewModel : LabwareZCalibrationViewModel, ISocketLabwareCalibrationForZAxisViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SocketLabwareCalibrationForZAxisViewModel"/> class.
        /// </summary>
        /// <param name="container">The Unity container.</param>
        /// <param name="eventAggregator">The event aggregator.</param>
        public SocketLabwareCalibrationForZAxisViewModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container, eventAggregator)
        {
        }
    }
}
