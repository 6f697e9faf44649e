using DraviTec.Common.ObjectModel;

namespace DraviTec.CoreApp.Infrastructure.Events.Service
{
    /// <summary>
    /// The readings the engine reports during a troubleshooting test.
    /// </summary>
    public class TroubleshootingTestEventArgs
    {
        public double CurrentPressure { get; set; }

        public double TargetPressure { get; set; }

        public double PumpEffort { get; set; }

        public bool PumpState { get; set; }

        public PositionType CurrentPinchValvePosition { get; set; }

        public PositionType CurrentCarriagePosition { get; set; }
    }
}
