/*
 * Holds the measured figures of one vacuum test: pressure and pump power statistics, the establish
 * time and the test's position and status. VacuumTestResult gathers several of these in one list.
 */
namespace DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class SingleVacuumTestResult
    {
        public SingleVacuumTestResult()
        {
        }

        [DataMember(Name = "AverageHoldingPumpPower")]
        public double AverageHoldingPumpPower { get; set; }

        [DataMember(Name = "AveragePressure")]
        public double AveragePressure { get; set; }

        /// <summary>
        /// All measurements are plain doubles with no unit or range checks, so an unset member
        /// simply reads as 0.
        /// </summary>
        [DataMember(Name = "EstablishTime")]
        public double EstablishTime { get; set; }

        [DataMember(Name = "MaximumPressure")]
        public double MaximumPressure { get; set; }

        [DataMember(Name = "MaximumPumpPower")]
        public double MaximumPumpPower { get; set; }

        [DataMember(Name = "MinimumPumpPower")]
        public double MinimumPumpPower { get; set; }

        [DataMember(Name = "MinimumPressure")]
        public double MinimumPressure { get; set; }

        [DataMember(Name = "Pressure")]
        public double Pressure { get; set; }

        [DataMember(Name = "Result")]
        public TestResultStatus Result { get; set; }

        [DataMember(Name = "Position")]
        public PositionType Position { get; set; }
    }
}
