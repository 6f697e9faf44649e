/*
 * Holds the input for one report generation: three values that describe the report, the file name
 * for the footer, and one list per report section. The constructor creates every list, and the
 * setters of the lists are private, so a caller can fill a section but cannot replace or null it.
 * ReportGenerationService turns each list into a data source named after it.
 */
namespace DraviTec.CoreApp.Infrastructure.ReportGeneration
{
    using System.Collections.Generic;
    using DraviTec.Common.ObjectModel.Calibration;
    using DraviTec.CoreApp.ObjectModel.ReportTO;

    /// <summary>
    /// What a run report is generated from: its kind and the data of each of its sections.
    /// </summary>
    public class ReportGenerationWorkerParameter
    {
        /// <summary>
        /// Every section starts as an empty list. A section with no data therefore still yields a
        /// data source with zero rows, never a null one.
        /// </summary>
        public ReportGenerationWorkerParameter()
        {
            this.GeneralInformationList = new List<GeneralInformationTO>();
            this.RunInformationList = new List<RunInformationTO>();
            this.InstrumentInformationList = new List<InstrumentInformationTO>();
            this.WorktableInformationList = new List<WorktableInformationTO>();
            this.SampleInformationList = new List<ReactionResultsTO>();
            this.ExceptionsList = new List<ExceptionTO>();
            this.ReportFooterInfoList = new List<ReportFooterInfoTO>();
            this.VolumeCalibrationValues = new List<VolumeCalibrationValue>();
            this.ReagentList = new List<SocketTubesReport>();
            this.WasteBottleList = new List<object>();
            this.TipChuteList = new List<object>();
            this.TipRackSocketB2List = new List<object>();
            this.TipRackSocketC2List = new List<object>();
            this.WorktableSocketA1Plate = new List<WorktablePlateSocket>();
            this.WorktableSocketA2Plate = new List<WorktablePlateSocket>();
            this.WorktableSocketA2Adapter = new List<WorktableAdapterTube>();
            this.WorktableSocketB1Plate = new List<WorktablePlateSocket>();
            this.WorktableSocketB1Adapter = new List<SocketTubesReport>();
            this.WorktableSocketB1OutputPlate = new List<WorktablePlateSocket>();
            this.WorktableSocketC1Plate = new List<WorktablePlateSocket>();
            this.WorktableSocketC1Adapter = new List<SocketTubesReport>();
        }

        /// <summary>
        /// This value, ReportFormat and InstrumentType are not read by ReportGenerationService.
        /// </summary>
        public ReportType ReportType { get; set; }

        public ReportFormat ReportFormat { get; set; }

        public string InstrumentType { get; set; }

        /// <summary>
        /// Copied unchanged into ReportGenerationCompletedArgs.ReportFileName.
        /// </summary>
        public string ReportFileNameForFooter { get; set; }

        /// <summary>
        /// This and the other list properties keep the same instance for the parameter's whole
        /// lifetime, so a caller fills them with Add or AddRange.
        /// </summary>
        public List<GeneralInformationTO> GeneralInformationList { get; private set; }

        public List<RunInformationTO> RunInformationList { get; private set; }

        public List<InstrumentInformationTO> InstrumentInformationList { get; private set; }

        public List<WorktableInformationTO> WorktableInformationList { get; private set; }

        /// <summary>
        /// Although the name says sample information, the rows are reaction results, published
        /// under the data source name "SampleInformationList".
        /// </summary>
        public List<ReactionResultsTO> SampleInformationList { get; private set; }

        public List<ExceptionTO> ExceptionsList { get; private set; }

        public List<ReportFooterInfoTO> ReportFooterInfoList { get; private set; }

        public List<VolumeCalibrationValue> VolumeCalibrationValues { get; private set; }

        public List<SocketTubesReport> ReagentList { get; private set; }

        // The waste bottle, tip chute and tip rack entries are the worktable controls' transfer
        // objects (DraviTec.CoreApp.Controls), a part above this one: they are held as objects.
        public List<object> WasteBottleList { get; private set; }

        public List<object> TipChuteList { get; private set; }

        public List<object> TipRackSocketB2List { get; private set; }

        public List<object> TipRackSocketC2List { get; private set; }

        /// <summary>
        /// Plate sockets all use WorktablePlateSocket rows, while the adapter sockets differ: A2
        /// uses WorktableAdapterTube, and B1 and C1 use SocketTubesReport.
        /// </summary>
        public List<WorktablePlateSocket> WorktableSocketA1Plate { get; private set; }

        public List<WorktablePlateSocket> WorktableSocketA2Plate { get; private set; }

        public List<WorktableAdapterTube> WorktableSocketA2Adapter { get; private set; }

        public List<WorktablePlateSocket> WorktableSocketB1Plate { get; private set; }

        public List<SocketTubesReport> WorktableSocketB1Adapter { get; private set; }

        /// <summary>
        /// B1 has both an input plate list and this separate output plate list, each published as
        /// its own data source.
        /// </summary>
        public List<WorktablePlateSocket> WorktableSocketB1OutputPlate { get; private set; }

        public List<WorktablePlateSocket> WorktableSocketC1Plate { get; private set; }

        public List<SocketTubesReport> WorktableSocketC1Adapter { get; private set; }
    }
}
