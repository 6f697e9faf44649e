namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.Common.ObjectModel.DataTypes;

    /// <summary>
    /// The sockets of the worktable with what is placed in them for a run.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WorktableSetup : ObjectModelBase
    {
        /// <summary>
        /// Socket position name of the extension of socket C1.
        /// </summary>
        public const string SocketC1ExtensionName = "C1Extension";

        /// <summary>
        /// Socket position name of the extension of socket C2.
        /// </summary>
        public const string SocketC2ExtensionName = "C2Extension";

        /// <summary>
        /// The sockets of the instrument, each with the id, name and position name the labware
        /// library gives it (the run planning finds the sockets a plate fits by their ids), and the
        /// tip racks of the two tip detectors, under the names the tip refill sends them.
        /// </summary>
        public WorktableSetup()
        {
            SocketA1 = new WorktableSocket { SocketId = "A1", SocketName = "A1", SocketPositionName = "A1" };
            SocketA2 = new WorktableSocket { SocketId = "A2", SocketName = "A2", SocketPositionName = "A2" };
            SocketB1 = new WorktableSocket { SocketId = "B1", SocketName = "B1", SocketPositionName = "B1" };
            SocketB2 = new WorktableSocket { SocketId = "B2", SocketName = "B2", SocketPositionName = "B2" };
            SocketB3 = new WorktableSocket { SocketId = "B3", SocketName = "B3", SocketPositionName = "B3" };
            SocketC1 = new WorktableSocket { SocketId = "C1", SocketName = "C1", SocketPositionName = "C1" };
            SocketC2 = new WorktableSocket { SocketId = "C2", SocketName = "C2", SocketPositionName = "C2" };
            SocketM1 = new WorktableSocket { SocketId = "MixShaker", SocketName = "M1", SocketPositionName = "M1" };
            SocketR1 = new WorktableSocket { SocketId = "ReagentBlockPosition", SocketName = "R1", SocketPositionName = "R1" };
            SocketTipDetectorDiluent = new WorktableSocket { SocketName = "TipDetectorDiluent", SocketPositionName = "TipDetectorDiluent" };
            SocketTipDetectorWaste = new WorktableSocket { SocketName = "TipDetectorWaste", SocketPositionName = "TipDetectorWaste" };
            ExtensionSockets = new List<WorktableSocket>();
            Quadrant = new Quadrant();
        }

        [DataMember(Name = "SocketA1")]
        public WorktableSocket SocketA1 { get; set; }

        [DataMember(Name = "SocketA2")]
        public WorktableSocket SocketA2 { get; set; }

        [DataMember(Name = "SocketB1")]
        public WorktableSocket SocketB1 { get; set; }

        [DataMember(Name = "SocketB2")]
        public WorktableSocket SocketB2 { get; set; }

        [DataMember(Name = "SocketB3")]
        public WorktableSocket SocketB3 { get; set; }

        [DataMember(Name = "SocketC1")]
        public WorktableSocket SocketC1 { get; set; }

        [DataMember(Name = "SocketC2")]
        public WorktableSocket SocketC2 { get; set; }

        [DataMember(Name = "SocketM1")]
        public WorktableSocket SocketM1 { get; set; }

        [DataMember(Name = "SocketR1")]
        public WorktableSocket SocketR1 { get; set; }

        /// <summary>
        /// The tip rack at the diluent tip detector, which the calibration's tip refill fills.
        /// </summary>
        [DataMember(Name = "SocketTipDetectorDiluent")]
        public WorktableSocket SocketTipDetectorDiluent { get; set; }

        /// <summary>
        /// The tip rack at the waste tip detector, which the calibration's tip refill fills.
        /// </summary>
        [DataMember(Name = "SocketTipDetectorWaste")]
        public WorktableSocket SocketTipDetectorWaste { get; set; }

        /// <summary>
        /// Sockets added for extended labware, such as the extensions of C1 and C2.
        /// </summary>
        [DataMember(Name = "Quadrant")]
        public Quadrant Quadrant { get; set; }

        [DataMember(Name = "ExtensionSockets")]
        public List<WorktableSocket> ExtensionSockets { get; private set; }

        /// <summary>
        /// All sockets of the setup, the fixed ones first, then the extensions.
        /// </summary>
        public List<WorktableSocket> GetAllSockets()
        {
            var sockets = new List<WorktableSocket> { SocketA1, SocketA2, SocketB1, SocketB2, SocketB3, SocketC1, SocketC2, SocketM1, SocketR1, SocketTipDetectorDiluent, SocketTipDetectorWaste };
            sockets.AddRange(ExtensionSockets);
            return sockets.Where(s => s != null).ToList();
        }

        /// <summary>
        /// The sockets that hold labware.
        /// </summary>
        public List<WorktableSocket> GetAllNonemptySockets()
        {
            return GetAllSockets().Where(s => s.SocketContent != null).ToList();
        }

        public WorktableSetup DeepClone()
        {
            return (WorktableSetup)Clone();
        }
    }
}
