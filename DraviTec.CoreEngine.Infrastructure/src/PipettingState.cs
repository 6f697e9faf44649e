/*
 * Holds settable flags describing one pipetting step, such as aspiration, new tip and presence of
 * air, plus the instrument type; it has no logic, and every flag stays false until set.
 */
using DraviTec.Common.Infrastructure;

namespace DraviTec.CoreEngine.Infrastructure
{
    public class PipettingState
    {
        public bool FirstAspirationFromWell { get; set; }
        public bool LastDispenseIntoWell { get; set; }
        public bool FirstDispenseOfTransfer { get; set; }
        public bool LastDispenseOfTransfer { get; set; }
        public bool FollowUpAspirationOfTransfer { get; set; }
        public bool NewTip { get; set; }
        public bool PreCommand { get; set; }
        public bool Aspiration { get; set; }
        public bool HasAir { get; set; }
        public InstrumentType InstrumentType { get; set; }
    }
}
