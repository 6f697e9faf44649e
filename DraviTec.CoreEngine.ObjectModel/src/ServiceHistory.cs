/*
 * A serializable record of one service task of an instrument, linked through its serial number
 * record. It holds the user, the date, an optional scheduled due date, a completion flag, the
 * operation count since the previous service and a comment.
 */
namespace DraviTec.CoreEngine.ObjectModel
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// An acknowledged service task of an instrument.
    /// </summary>
    [Serializable]
    public class ServiceHistory : ObjectModelBase
    {
        public string Task { get; set; }

        public string UserID { get; set; }

        public DateTime Date { get; set; }

        public DateTime? ScheduledDueDate { get; set; }

        public bool IsCompleted { get; set; }

        public int OperationsSinceLastService { get; set; }

        public string Comment { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Calibration.InstrumentSerialNumber InstrumentSerialNumber { get; set; }
    }
}
