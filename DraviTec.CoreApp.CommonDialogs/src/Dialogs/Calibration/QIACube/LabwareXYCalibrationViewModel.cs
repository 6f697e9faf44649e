namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    using System;

    using Microsoft.Practices.Composite.Events;
    using Unity;

    using DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs;
    using DraviTec.CoreApp.Infrastructure.Events.Calibration;

    /// <summary>
    /// The XY calibration page of a labware in the calibrate item wizard: the socket labware XY
    /// calibration page, which in addition runs the wizard's action at the start of each
    /// calibration click.
    /// </summary>
    public class LabwareXYCalibrationViewModel : SocketLabwareCalibrationViewModel, ILabwareXYCalibrationViewModel
    {
        private readonly IEventAggregator eventAggregator;

        private Action performCalibration;

        /// <summary>
        /// Initializes a new instance of the <see cref="LabwareXYCalibrationViewModel"/> class.
        /// </summary>
        /// <param name="container">The Unity container.</param>
        /// <param name="eventAggregator">The event aggregator.</param>
        public LabwareXYCalibrationViewModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container, eventAggregator)
        {
            this.eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Keeps the action to invoke at the start of every later calibration click.
        /// </summary>
        /// <param name="performCalibration">The action.</param>
        public void PerformCalibrationStart(Action performCalibration)
        {
            this.performCalibration = performCalibration;
        }

        /// <inheritdoc />
        protected override void OnActivate()
        {
            this.eventAggregator.GetEvent<PerformCalibrationClickEvent>().Subscribe(this.OnPerformCalibrationStart);
            base.OnActivate();
        }

        /// <inheritdoc />
        protected override void OnDeactivate()
        {
            this.eventAggregator.GetEvent<PerformCalibrationClickEvent>().Unsubscribe(this.OnPerformCalibrationStart);
            base.OnDeactivate();
        }

        private void OnPerformCalibrationStart(PerformCalibrationClickEventArgs args)
        {
            if (this.performCalibration != null)
            {
                this.performCalibration();
            }
        }
    }
}
