/*
 * GenerateReportAsync starts a new background thread for every request, and that thread runs
 * GenerateReport. GenerateReport wraps the parameter's twenty-one lists into named data sources
 * and then hands publication of the completed event to the dispatcher. RefreshReport is a separate
 * step that the caller takes later: it swaps a viewer's sources for those carried by the event.
 * Between calls the service holds only its two injected services, so several generations can run
 * at the same time, each on its own thread.
 */
namespace DraviTec.CoreApp.Infrastructure.ReportGeneration
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Reporting.WinForms;
    using Ralsatra.ApplicationFramework.Foundation.Composite.AsyncServices;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;

    /// <summary>
    /// Collects a run report's sections into the report's data sources on a worker thread and
    /// announces them with a <see cref="ReportGenerationCompletedEvent"/> on the UI thread, where
    /// the receiver fills a report viewer with them (<see cref="RefreshReport"/>) and saves the
    /// report to <see cref="ReportGenerationWorkerParameter.ReportFileNameForFooter"/>. Each data
    /// source is named after its section of the parameter. The report definitions (the report
    /// of each <see cref="ReportType"/>) are not part of the sources, so none is set on the viewer.
    /// </summary>
    public class ReportGenerationService : IReportGenerationService
    {
        /// <summary>
        /// Used only to fetch the completed event at publish time.
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// Receives the publish action so that the worker thread does not raise the event itself.
        /// </summary>
        private readonly IDispatcher dispatcher;

        public ReportGenerationService(IEventAggregator eventAggregator, IDispatcher dispatcher)
        {
            this.eventAggregator = eventAggregator;
            this.dispatcher = dispatcher;
        }

        /// <summary>
        /// Returns as soon as the thread starts, and the caller learns the result only through the
        /// completed event.
        /// </summary>
        public void GenerateReportAsync(ServiceHandle handle, ReportGenerationWorkerParameter parameter)
        {
            // The handle's Id is used only to name the thread. Because IsBackground is true, the
            // thread does not keep the process alive, so a generation still running when the
            // application exits is dropped and never publishes.
            Thread worker = new Thread(() => this.GenerateReport(parameter)) { Name = "ReportGeneration " + handle.Id, IsBackground = true };
            worker.Start();
        }

        /// <summary>
        /// The viewer is a WinForms control, so this must run on the thread that owns it. That is
        /// why the worker hands its results to the dispatcher rather than calling this method
        /// itself.
        /// </summary>
        public void RefreshReport(ReportViewer reportViewer, IEnumerable<ReportDataSource> dataSources)
        {
            // Clearing first keeps the sources of a previously shown report from staying next to
            // the new ones.
            reportViewer.LocalReport.DataSources.Clear();
            foreach (ReportDataSource dataSource in dataSources)
            {
                reportViewer.LocalReport.DataSources.Add(dataSource);
            }

            // Renders the report again with the sources that were just added.
            reportViewer.RefreshReport();
        }

        /// <summary>
        /// Runs on the worker thread. ReportType, ReportFormat and InstrumentType are not read
        /// here, so every request produces the same set of sources.
        /// </summary>
        private void GenerateReport(ReportGenerationWorkerParameter parameter)
        {
            // Error stays null here, and the footer file name is copied so the receiver knows
            // where the report goes.
            ReportGenerationCompletedArgs completed = new ReportGenerationCompletedArgs { ReportFileName = parameter.ReportFileNameForFooter };
            // Each name is the string the report's datasets are bound by, and apart from one pair
            // it matches its property name: the sources line up with the parameter's properties
            // one to one. Renaming a property must leave its string unchanged, or that section
            // will no longer reach the report. The one exception is "SampleInformationList", which
            // carries ReactionResultsTO rows.
            completed.DataSources = new List<ReportDataSource>
            {
                new ReportDataSource("GeneralInformationList", parameter.GeneralInformationList),
                new ReportDataSource("RunInformationList", parameter.RunInformationList),
                new ReportDataSource("InstrumentInformationList", parameter.InstrumentInformationList),
                new ReportDataSource("WorktableInformationList", parameter.WorktableInformationList),
                new ReportDataSource("SampleInformationList", parameter.SampleInformationList),
                new ReportDataSource("ExceptionsList", parameter.ExceptionsList),
                new ReportDataSource("ReportFooterInfoList", parameter.ReportFooterInfoList),
                new ReportDataSource("VolumeCalibrationValues", parameter.VolumeCalibrationValues),
                new ReportDataSource("ReagentList", parameter.ReagentList),
                new ReportDataSource("WasteBottleList", parameter.WasteBottleList),
                new ReportDataSource("TipChuteList", parameter.TipChuteList),
                new ReportDataSource("TipRackSocketB2List", parameter.TipRackSocketB2List),
                new ReportDataSource("TipRackSocketC2List", parameter.TipRackSocketC2List),
                new ReportDataSource("WorktableSocketA1Plate", parameter.WorktableSocketA1Plate),
                new ReportDataSource("WorktableSocketA2Plate", parameter.WorktableSocketA2Plate),
                new ReportDataSource("WorktableSocketA2Adapter", parameter.WorktableSocketA2Adapter),
                new ReportDataSource("WorktableSocketB1Plate", parameter.WorktableSocketB1Plate),
                new ReportDataSource("WorktableSocketB1Adapter", parameter.WorktableSocketB1Adapter),
                new ReportDataSource("WorktableSocketB1OutputPlate", parameter.WorktableSocketB1OutputPlate),
                new ReportDataSource("WorktableSocketC1Plate", parameter.WorktableSocketC1Plate),
                new ReportDataSource("WorktableSocketC1Adapter", parameter.WorktableSocketC1Adapter)
            };

            // The publish action is queued through BeginInvoke, so this method does not wait for
            // the subscribers to finish.
            Action publish = () => this.eventAggregator.GetEvent<ReportGenerationCompletedEvent>().Publish(completed);
            this.dispatcher.BeginInvoke(publish);
        }
    }
}
