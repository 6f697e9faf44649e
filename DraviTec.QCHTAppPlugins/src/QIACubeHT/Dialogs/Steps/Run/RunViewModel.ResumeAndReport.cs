/*
 * Resumes a paused run and builds a PDF report from the run's results. To resume, the code
 * restores the pause/resume buttons, restarts the run timer, records the pause interval on the
 * controller and tells the remote run control to continue. To build a report,
 * CreateReportCommandExecute asks for a target path and subscribes to the completion event. It
 * then builds the payload, draws the output plate into an image for rectangular plates, adds
 * footer and title data and starts generation in the background. OnReportGenerationCompleted later
 * unsubscribes, writes the PDF, logs an audit trail entry and may preview the file. ExportImage
 * stores the plate picture in Controller.OutputPlateReport, and CreateReportCommandExecute reads
 * it from there.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run
{
    using DraviTec.CoreApp.Infrastructure.ReportGeneration;
    using System;
    using System.ComponentModel;
    using System.Configuration;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.ServiceModel;
    using System.Timers;
    using System.Windows;
    using System.Windows.Media.Imaging;

    using Microsoft.Practices.Composite.Events;
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
    using Microsoft.Reporting.WinForms;

    using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Services;

    using Ralsatra.ApplicationFramework.Foundation.Composite.AsyncServices;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
    using Ralsatra.ApplicationFramework.Foundation.Exceptions;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Utility;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Internationalization;

    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreApp.Infrastructure;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.ObjectModel.AuditTrail;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.CoreApp.ObjectModel.ReportTO;
    using DraviTec.CoreApp.ObjectModel.Settings.User;

    using CoreResources = DraviTec.CoreApp.Infrastructure.Resources;
    using QCHTResources = DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
    using DraviTec.CoreApp.Controls.PlateControls;
    using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
    using System.Drawing.Imaging;
    using System.Drawing;
    using System.Windows.Media;
    using Constants = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Constants;

    /// <summary>
    /// This class represents the run page of the wizard.
    /// </summary>
    public partial class RunViewModel : FlexiblePageViewModelBase, IRunViewModel
    {
        #region ICommand Implementation

        /// <summary>
        /// Command to Resume cycle.
        /// </summary>
        /// <param name="args">Empty command argument.</param>
        private void ResumeCommandExecute(EmptyCommandArgument args)
        {
            // The outer catch only sees an EndpointNotFoundException raised by the steps before
            // the remote call, such as the timer service or the controller. Failures of ResumeRun
            // itself are caught by the inner handlers.
            try
            {
                // Starting resumeRun arms ResumeTimer_Elapsed, which makes the pause/resume
                // buttons usable again. Until that handler runs, the buttons stay disabled because
                // of the next line, so a second click cannot follow straight after.
                this.resumeRun.Enabled = true;
                this.EnabledPauseResume = false;
                this.IsPauseVisible = true;
                this.IsResumeVisible = false;

                //// Create Pause Event

                this.timerService.ResumeTimer();
                // pauseTime marks the end of the pause and startPauseTime its start. Both are only
                // read here to build the pause record.
                this.pauseTime = DateTime.Now;

                Services.IQIACubeHTController controller = this.Controller;

                PauseDuringRun pauseDuringRun = new PauseDuringRun();
                // ToShortTimeString gives only the time of day in the current culture, with no
                // date, so a pause from 10:15 to 10:20 is stored as the two short times joined by
                // the RunLog_Pause_EventToText constant.
                pauseDuringRun.Duration = this.startPauseTime.ToShortTimeString() + Constants.RunLog_Pause_EventToText + this.pauseTime.ToShortTimeString();
                controller.AddPauseDuringRun(pauseDuringRun);

                // By now the UI state and the pause record have already changed. A WCF failure
                // here is passed to HandleWcfException and does not undo them.
                try
                {
                    ((IRunControl)this.RunControlProxy).ResumeRun();
                }
                catch (EndpointNotFoundException exception)
                {
                    this.HandleWcfException(exception);
                }
                catch (CommunicationException exception)
                {
                    this.HandleWcfException(exception);
                }
                catch (TimeoutException exception)
                {
                    this.HandleWcfException(exception);
                }
            }
            catch (EndpointNotFoundException exception)
            {
                // This message is used both for an error dialog and for an info-level log entry.
                RalsatraMessage resumeRunErrorMessage = new RalsatraMessage(QCHTResources.ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg);
                base.GetLogger().Log(RalsatraLogCategory.Error, exception);

                // The dialog is shown only when the parent is a ViewModelBase whose IsActive is
                // false. In every other case the failure is only logged.
                if (this.ParentDialogViewModel is ViewModelBase && ((ViewModelBase)this.ParentDialogViewModel).IsActive == false)
                {
                    this.ParentDialogViewModel.ShowError(resumeRunErrorMessage, QCHTResources.Labels.ErrorDialog_HeaderName_lbl);
                }

                base.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.UserInterface, resumeRunErrorMessage);
            }
        }

        /// <summary>
        /// Triggered when the Timers resume interval occurs.
        /// </summary>
        /// <param name="sender">Sender Object.</param>
        /// <param name="e">Elapsed Event Arguments.</param>
        private void ResumeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The buttons are turned back on only when the page's IsEnabled is false. If it is
            // true, EnabledPauseResume keeps the value that ResumeCommandExecute gave it.
            if (!this.IsEnabled)
            {
                this.EnabledPauseResume = true;
            }

            // Stopping the timer here makes it fire once for each resume.
            this.resumeRun.Enabled = false;
        }

        /// <summary>
        /// Checks if the Resume Command can be executed.
        /// </summary>
        /// <param name="args">Instance of <see cref="EmptyCommandArgument"/>.</param>
        /// <returns>True if ResumeCommand can be executed, otherwise false.</returns>
        private bool ResumeCommandCanExecute(EmptyCommandArgument args)
        {
            // The command is never blocked here. Whether resume is offered depends on
            // IsResumeVisible and EnabledPauseResume instead.
            return true;
        }

        /// <summary>
        /// Command to create report.
        /// </summary>
        /// <param name="args">Empty command argument.</param>
        private void CreateReportCommandExecute(EmptyCommandArgument args)
        {
            var saveFileDialogViewModel = this.Container.Resolve<IExtendedSaveFileDialogViewModel>();
            var fileOptionsViewModel = this.Container.Resolve<IFileOptionsViewModel>();

            // This runs before ShowDialog because it may switch the same dialog view model to its
            // UNC tab and fill in the UNC path.
            string reportPath = this.ExtractReportPath(saveFileDialogViewModel);
            base.GetLogger().Log(RalsatraLogLevel.Inform, RalsatraLogCategory.UserInterface, new RalsatraMessage(QCHTResources.LogMessages.MessageKeys.ButtonClicked_log, new object[] { QCHTResources.Labels.CreateReport_lbl }));
            // Only OK goes on. On cancel nothing is subscribed and no report is started.
            if (MessageBoxResult.OK
                == saveFileDialogViewModel.ShowDialog(
                    QCHTResources.Labels.SaveReport_Dialog,
                    reportPath,
                    Constants.PdfExtension,
                    fileOptionsViewModel))
            {
                // Subscribe to Report Generation Completed Event 
                this.Container.Resolve<IEventAggregator>().GetEvent<ReportGenerationCompletedEvent>()
                    .Subscribe(this.OnReportGenerationCompleted);


                // Create Report worker Parameters
                var tempReportWorkerParameter = new ReportGenerationWorkerParameter { ReportType = this.SelectedReportType };

                // An advanced report setting yields the full report; any other a summary report.
                if (this.Controller.PluginSettings.ReportSettings.ReportType == global::DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.ApplicationSettings.ReportType.AdvancedReport)
                {
                    // The format comes from the plugin's report settings. ReportType comes from
                    // SelectedReportType, so the two can differ.
                    tempReportWorkerParameter.ReportFormat = ReportFormat.FullReport;
                }
                else
                {
                    tempReportWorkerParameter.ReportFormat = ReportFormat.SummaryReport;
                }

                // The controller builds the payload from the instrument control and the temporary
                // parameter. It is the object that is later changed and handed to the worker.
                var payLoad = this.Controller.ReportGenerationWorkerParameter(
                    this.instrumentControl,
                    tempReportWorkerParameter);

                // The plate is loaded only to check its shape. Only rectangular plates get a drawn
                // plate image.
                Plate outPutPlate = this.Controller.LoadOutputPlate();


                //to draw plate profile
                if (outPutPlate.Shape == DraviTec.Common.ObjectModel.Worktable.PlateShape.Rectangular)
                {
                    // This redraws the report plate control and stores its picture in
                    // Controller.OutputPlateReport. If PlateControlReports is null, that property
                    // keeps whatever value it already had.
                    CreatePlateImageData(payLoad);
                    // Every general information entry gets the same image, which is Base64 text of
                    // PNG bytes.
                    foreach (GeneralInformationTO generalInformationTO in payLoad.GeneralInformationList)
                    {
                        // The WPF image is turned into a System.Drawing.Bitmap, then into PNG
                        // bytes, then into Base64 text.
                        generalInformationTO.PlateImage = Convert.ToBase64String(BitmapImage2Byte(this.BitmapImage2Bitmap(Controller.OutputPlateReport)));
                    }
                }

                // Set report name to save data in AuditTrail
                payLoad.ReportFileNameForFooter = saveFileDialogViewModel.SelectedPath;
                // Collect Parameters for Report Worker Parameter.
                payLoad = this.FillReportGenerationWorkerParameter(payLoad);

                // Start Async Report Generation Service
                IReportGenerationService reportWorker = this.Container.Resolve<IReportGenerationService>();
                // The call returns at once. The result arrives through
                // ReportGenerationCompletedEvent, which was subscribed before this call so the
                // completion cannot be missed.
                reportWorker.GenerateReportAsync(new ServiceHandle(), payLoad);
            }
        }

        /// <summary>
        /// To log Audit Trail Message while reportgeneration
        /// </summary>
        /// <param name="reportFileName"></param>
        private void LogAuditTrailCreateReportMsg(string reportFileName)
        {
            // The proxy is resolved again on each call and kept in the auditTrailRepository field.
            this.auditTrailRepository = Container.Resolve<IAuditTrailRepositoryProxy>();
            // Only the part after the last backslash is kept. For example, "C:\Reports\run1.pdf"
            // becomes "run1.pdf". With no backslash, LastIndexOf returns -1, the start index
            // becomes 0 and the whole name stays.
            reportFileName = reportFileName.Substring((reportFileName.LastIndexOf('\\') + 1));
            RalsatraMessage message = new RalsatraMessage(QCHTResources.Messages.MessageKeys.CreatedReport_AuditTrail_msg, new object[] { reportFileName });
            // The entry is tagged with the Report context, the current time and the user name of
            // the current session's user.
            AuditTrailMessage auditTrailMessage = new AuditTrailMessage()
            {
                Context = (int)AuditTrailContext.Report,
                LogMessage = message.ToString(),
                LogTime = DateTime.Now,
                MessageId = message.MessageId.Id,
                UserId = this.Container.Resolve<ISessionController>().CurrentSession.CurrentUser.UserName
            };
            //save data in database through database manager            
            this.auditTrailRepository.SaveAuditTrailMessage(auditTrailMessage);
        }

        /// <summary>
        /// Extract report path out of the report settings.
        /// </summary>
        /// <param name="saveFileDialogViewModel">Instance of <see cref="IExtendedSaveFileDialogViewModel"/></param>
        /// <returns>Report Location.</returns>
        private string ExtractReportPath(IExtendedSaveFileDialogViewModel saveFileDialogViewModel)
        {
            // If neither the origin nor the standard directory option is set, an empty path goes
            // to the dialog.
            var reportPath = string.Empty;
            if (this.Controller.PluginSettings.ReportSettings.IsReportSaveToOriginDirectory)
            {
                // The origin directory is the folder that holds the experiment file. The origin
                // option wins when both options are set.
                string experimentFileDirectory = Path.GetDirectoryName(this.Controller.ExperimentFile);
                // A UNC folder is not passed as the start path. Instead the dialog opens on its
                // UNC tab with that folder, and the normal path falls back to the default report
                // directory.
                if (experimentFileDirectory.StartsWith(Constants.UNCPrefix, StringComparison.CurrentCulture))
                {
                    saveFileDialogViewModel.IsUncTabSelected = true;
                    saveFileDialogViewModel.EnteredUncPath = experimentFileDirectory;
                    reportPath = GetDefaultReportPath();
                }
                else
                {
                    reportPath = experimentFileDirectory;
                }
            }
            else if (this.Controller.PluginSettings.ReportSettings.IsReportSaveToStandardDirectory)
            {
                reportPath = GetDefaultReportPath();
            }

            return reportPath;
        }

        /// <summary>
        /// Get Default Report Data format Path
        /// </summary>
        /// <returns></returns>
        private string GetDefaultReportPath()
        {
            string relativePath = string.Empty;

            // Only the first directory marked as default counts, and only if it exists on disk at
            // this moment.
            StandardDirectory defaultDirectory = this.Controller.PluginSettings.StandardDirectoryList.Where(m => m.IsDefault == true).FirstOrDefault();

            if (defaultDirectory != null && Directory.Exists(defaultDirectory.DirectoryPath))
            {
                relativePath = defaultDirectory.DirectoryPath;
            }
            else
            {
                // Now, If the Absolute result path in the configuration file is invalid, then append it to the current Executtable directory.
                // Get file path from the configuration
                var dataPath = ConfigurationManager.AppSettings[Ralsatra.ApplicationFramework.DataExchange.PathKeys.PublicDataFolder];
                // The configured public data folder is used only when it is an absolute path. A
                // missing key gives null, and Path.IsPathRooted returns false for null.
                if (Path.IsPathRooted(dataPath))
                {
                    // Path.Combine with one argument returns that path unchanged.
                    relativePath = Path.Combine(dataPath);
                }
                else
                {
                    // With a current directory of "C:\App", this gives "C:\App\Reports". The
                    // folder is not created here.
                    relativePath = Path.Combine(Directory.GetCurrentDirectory(), "Reports");
                }
            }

            return relativePath;
        }

        #endregion

        #region Implemetation for Report Drawing
        /// <summary>
        /// Prepare the Plate Image for reports
        /// </summary>
        /// <param name="payload"></param>
        public void CreatePlateImageData(ReportGenerationWorkerParameter payload)
        {
            // A new summary object is filled by the controller on each call. The returned tuple
            // holds the row count and then the column count for the output plate shapes.
            this.WellTargetSummaryTO = new WellTargetSummaryTO();
            Tuple<int, int> tuple = this.Controller.PopulateOutputPlateForReports(this.WellTargetSummaryTO, payload);
            this.RowShapesOutput = tuple.Item1;
            this.ColShapesOutput = tuple.Item2;
            // This notifies the bound plate control so it takes the new rows, columns and summary
            // before ExportImage draws it. The order of the two calls matters.
            OnPropertyChanged("UpdatePlatecontrolReport");
            ExportImage();
        }

        /// <summary>
        /// To Export the Plate Image
        /// </summary>
        private void ExportImage()
        {
            if (this.PlateControlReports != null)
            {
                // Layout and redraw are forced twice. The control is then made visible only for as
                // long as it is being drawn, and hidden again afterwards.
                this.PlateControlReports.UpdateLayout();
                this.PlateControlReports.InvalidateVisual();
                this.PlateControlReports.UpdateLayout();
                this.PlateControlReports.InvalidateVisual();
                this.PlateControlReports.Visibility = Visibility.Visible;
                string imageDetailsFromControl = this.CreateImage(this.PlateControlReports);
                this.PlateControlReports.Visibility = Visibility.Hidden;
                BitmapImage bitmapImage = this.GetImageFromString(imageDetailsFromControl);
                // CreateReportCommandExecute reads this image back from the controller.
                this.Controller.OutputPlateReport = bitmapImage;
            }
        }

        /// <summary>
        /// Convert String to Image
        /// </summary>
        /// <param name="imageDetails"></param>
        /// <returns></returns>
        public BitmapImage GetImageFromString(string imageDetails)
        {
            // The text must be valid Base64, or FromBase64String throws a FormatException.
            byte[] binaryData = System.Convert.FromBase64String(imageDetails);
            MemoryStream memoryStream = new MemoryStream(binaryData);
            BitmapImage bImg = new BitmapImage();
            bImg.BeginInit();
            bImg.StreamSource = memoryStream;
            // OnLoad makes the image read all its pixels during EndInit, so later drawing does not
            // depend on the stream.
            bImg.CacheOption = BitmapCacheOption.OnLoad;
            bImg.EndInit();
            return bImg;
        }

        /// <summary>
        /// Draws the frameworkelement to image
        /// Width and height of the framworkElement should be greater than actual width and actual height
        /// </summary>
        /// <param name="frameworkElement"></param>
        /// <returns></returns>
        private string CreateImage(FrameworkElement frameworkElement)
        {
            //make the height and width as available width and height
            frameworkElement.Height = ((RectanglePlateControl)this.PlateControlReports).AvailableHeight - 5;
            // The size is taken from PlateControlReports, not from the argument, and it must be a
            // RectanglePlateControl or the cast throws. With an AvailableWidth of 800, the width
            // becomes 795.
            frameworkElement.Width = ((RectanglePlateControl)this.PlateControlReports).AvailableWidth - 5;
            // Measure and Arrange at the whole-number size give the ActualWidth and ActualHeight
            // that the render target needs. Without them the actual sizes may be zero.
            frameworkElement.Measure(new System.Windows.Size((int)frameworkElement.Width, (int)frameworkElement.Height));
            frameworkElement.Arrange(new Rect(new System.Windows.Size((int)frameworkElement.Width, (int)frameworkElement.Height)));
            //create a bitmap with the image
            var renderTarget = new RenderTargetBitmap((int)frameworkElement.ActualWidth, (int)frameworkElement.ActualHeight, 96.0, 96.0, PixelFormats.Pbgra32);
            // The drawing is encoded as JPEG, unlike the PNG used later for the report bytes.
            renderTarget.Render(frameworkElement);
            //convert it to a string
            using (var memoryStream = new MemoryStream())
            {
                BitmapEncoder encoder = new JpegBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(renderTarget));
                encoder.Save(memoryStream);
                // The stream is rewound after the encoder writes to it, so Read copies the whole
                // encoded image from its start.
                memoryStream.Position = 0;
                byte[] bitmapBytes = new byte[memoryStream.Length];
                memoryStream.Read(bitmapBytes, 0, bitmapBytes.Length);
                return Convert.ToBase64String(bitmapBytes);
            }
        }

        /// <summary>
        /// Convert Image source to Bitmap.
        /// </summary>
        /// <param name="bitmapImage"></param>
        /// <returns></returns>
        private Bitmap BitmapImage2Bitmap(BitmapImage bitmapImage)
        {
            using (MemoryStream outStream = new MemoryStream())
            {
                // The WPF image is encoded as PNG into a stream so that GDI+ can read it.
                PngBitmapEncoder pngBitmapEncoder = new PngBitmapEncoder();
                pngBitmapEncoder.Frames.Add(BitmapFrame.Create(bitmapImage));
                pngBitmapEncoder.Save(outStream);
                // A GDI+ bitmap read from a stream needs that stream to stay open. Copying it with
                // new Bitmap gives an image that still works after the using block disposes the
                // stream.
                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(outStream);
                return new Bitmap(bitmap);
            }
        }

        /// <summary>
        /// Convert Bitmap to a PNG byte array.
        /// </summary>
        /// <param name="bitmapImage"></param>
        /// <returns></returns>
        private byte[] BitmapImage2Byte(System.Drawing.Bitmap bitmapImage)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                // ToArray returns every written byte no matter where the stream's position is.
                bitmapImage.Save(memory, ImageFormat.Png);
                return memory.ToArray();
            }
        }
        #endregion

        /// <summary>
        /// Fills the report generation worker parameter with footer and title information.
        /// </summary>
        /// <param name="payLoad">Instance of <see cref="ReportGenerationWorkerParameter"/></param>
        /// <returns></returns>
        private ReportGenerationWorkerParameter FillReportGenerationWorkerParameter(ReportGenerationWorkerParameter payLoad)
        {
            // The footer user data comes from this session's current user.
            var session = this.Container.Resolve<ISessionController>().CurrentSession;
            payLoad.InstrumentType = Constants.IsQiaCubeHT;

            ReportFooterInfoTO reportFooterInfo = new ReportFooterInfoTO()
            {
                InstrumentInfo = StringFormatter.Format(CultureInfo.CurrentCulture, CoreResources.Labels.Report_FooterHelper_InstrumentInformation, CoreResources.Labels.Configuration_QiacubeHTInstrument, Assembly.GetExecutingAssembly().GetName().Version.ToString(4)),
                ResultFileName = StringFormatter.Format(CultureInfo.CurrentCulture, CoreResources.Labels.Report_FooterHelper_FileName, payLoad.ReportFileNameForFooter),
            };

            // get time format STRING;
            string timeFormat = StringFormatter.Format(CultureInfo.InvariantCulture, Ralsatra.ApplicationFramework.DataExchange.Resources.Templates.PrintDate_Template, DateTime.Now);

            // Assign User Name (If current user is service user then taken username else first and last name.
            if (session.CurrentUser.IsServiceUser)
            {
                // For a service user, the footer shows only the user name and the print time.
                reportFooterInfo.UserInfo =
                    StringFormatter.Format(
                        CultureInfo.CurrentCulture,
                        CoreResources.Labels.Report_FooterHelperForServiceUser,
                        session.CurrentUser.UserName,
                        timeFormat);
            }
            else
            {
                // For a normal user, the footer shows first name, last name and user name along
                // with the print time.
                reportFooterInfo.UserInfo =
                    StringFormatter.Format(
                        CultureInfo.CurrentCulture,
                        CoreResources.Labels.Report_FooterHelperForNormalUser,
                        session.CurrentUser.FirstName,
                        session.CurrentUser.LastName,
                        session.CurrentUser.UserName,
                        timeFormat);
            }

            // The footer is appended to the list, so calling this method twice on one payload adds
            // two footers.
            payLoad.ReportFooterInfoList.Add(reportFooterInfo);

            // if there is any Exception in session, add Report title to Header Information
            if (payLoad.ExceptionsList.Count > 0)
            {
                // The title depends on two things: whether the payload holds exceptions, and
                // whether SelectedReportType is BasicReport. That gives four possible titles.
                // GeneralInformationList must have at least one entry, and only the first one is
                // set.
                if (this.SelectedReportType == ReportType.BasicReport)
                {
                    payLoad.GeneralInformationList[0].ExceptionTitle = CoreResources.Labels.BasicReport_ExceptionTitle;
                }
                else
                {
                    payLoad.GeneralInformationList[0].ExceptionTitle = CoreResources.Labels.AdavancedReport_ExceptionTitle;
                }
            }
            else
            {
                if (this.SelectedReportType == ReportType.BasicReport)
                {
                    payLoad.GeneralInformationList[0].ExceptionTitle = CoreResources.Labels.BasicReportNoException_Title;
                }
                else
                {
                    payLoad.GeneralInformationList[0].ExceptionTitle = CoreResources.Labels.AdvancedReportNoException_Title;
                }
            }

            // The same payload object is returned after being changed, not a copy.
            return payLoad;
        }

        /// <summary>
        /// An event that clients can use to be notified whenever the elements of the list change.
        /// </summary>
        /// <param name="arguments">Report Generation Completed Event Arguments.</param>
        private void OnReportGenerationCompleted(ReportGenerationCompletedArgs arguments)
        {
            // UnSubscribe event
            this.Container.Resolve<IEventAggregator>().GetEvent<ReportGenerationCompletedEvent>()
                .Unsubscribe(this.OnReportGenerationCompleted);

            // When generation fails, no PDF is written and no audit entry is made.
            if (arguments.Error != null)
            {
                // A persistence failure is not shown. It is thrown again, wrapped in a new
                // PersistenceException.
                if (arguments.Error.IsOrContainsExceptionOfType<PersistenceException>())
                {
                    throw new PersistenceException(
                        new FixedValueRalsatraMessage(CoreResources.ErrorMessages.Exception_Persistence_error),
                        arguments.Error);
                }

                // An optimistic lock failure shows the generic failure message without any detail.
                // Any other error adds its exception message to the text.
                if (arguments.Error.IsOrContainsExceptionOfType<OptimisticLockException>())
                {
                    var reportErrorMessage = new RalsatraMessage(CoreResources.ErrorMessages.MessageKeys.Report_FailedToGenerateReport);

                    // As elsewhere, the dialog appears only when the parent is a ViewModelBase
                    // whose IsActive is false.
                    if (this.ParentDialogViewModel is ViewModelBase && ((ViewModelBase)this.ParentDialogViewModel).IsActive == false)
                    {
                        this.ParentDialogViewModel.ShowError(reportErrorMessage, QCHTResources.Messages.Error);
                    }
                }
                else
                {
                    var reportErrorMessage = new RalsatraMessage(CoreResources.ErrorMessages.MessageKeys.Report_FailedToGenerateReport, arguments.Error.Message);
                    if (this.ParentDialogViewModel is ViewModelBase && ((ViewModelBase)this.ParentDialogViewModel).IsActive == false)
                    {
                        this.ParentDialogViewModel.ShowError(reportErrorMessage, QCHTResources.Messages.Error);
                    }
                }

                // The method returns here and skips PDF writing, the audit entry and the preview.
                return;
            }

            // A new ReportViewer is filled with the data sources from the completed run and then
            // saved as a PDF under the chosen file name.
            Microsoft.Reporting.WinForms.ReportViewer reportViewer = new ReportViewer();
            var reportGenerationService = this.Container.Resolve<IReportGenerationService>();
            reportGenerationService.RefreshReport(reportViewer, arguments.DataSources);

            try
            {
                // The audit entry and the preview happen only after the PDF has been saved without
                // error.
                ReportHelper.SavePdf(reportViewer, arguments.ReportFileName);

                // Save Date To Audit Trail
                this.LogAuditTrailCreateReportMsg(arguments.ReportFileName);

                // The preview opens the saved file only when the display option is set in the
                // report settings.
                if (this.Controller.PluginSettings.ReportSettings.IsDisplayReport)
                {
                    ReportHelper.PreviewReport(arguments.ReportFileName);
                }
            }
            catch (Exception exception)
            {
                // Every failure in saving, audit logging or preview is logged first. Persistence
                // errors, which may come from the audit trail save, are then thrown again and
                // wrapped.
                base.GetLogger().Log(RalsatraLogCategory.Error, exception);
                if (exception.IsOrContainsExceptionOfType<PersistenceException>())
                {
                    throw new PersistenceException(
                        new FixedValueRalsatraMessage(CoreResources.ErrorMessages.Exception_Persistence_error),
                        exception);
                }

                // This uses the FailedToGenerateReport key, not the Report_FailedToGenerateReport
                // key used for generation errors above.
                var reportErrorMessage = new RalsatraMessage(CoreResources.ErrorMessages.MessageKeys.FailedToGenerateReport, exception.Message);

                if (this.ParentDialogViewModel is ViewModelBase && ((ViewModelBase)this.ParentDialogViewModel).IsActive == false)
                {
                    this.ParentDialogViewModel.ShowError(reportErrorMessage, QCHTResources.Messages.Error);
                }
            }
        }

        /// <summary>
        /// Checks if the Create Report Command can be executed.
        /// </summary>
        /// <param name="args">Instance of <see cref="EmptyCommandArgument"/>.</param>
        /// <returns>True if Create Report command can be executed, otherwise false.</returns>
        private bool CreateReportCommandCanExecute(EmptyCommandArgument args)
        {
            // The command is always available. A report can be requested at any point in the run
            // page.
            return true;
        }

        /// <summary>
        /// Reevaluates the CanExecute property of the commands.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // The casts require these commands to be
            // RalsatraParameterCommand<EmptyCommandArgument>.
            base.ReevaluateCommandsCanExecute();
            ((RalsatraParameterCommand<EmptyCommandArgument>)this.ResumeCommand).RaiseCanExecuteChanged();
            ((RalsatraParameterCommand<EmptyCommandArgument>)this.PauseCommand).RaiseCanExecuteChanged();
            ((RalsatraParameterCommand<EmptyCommandArgument>)this.PrintBarcodeCommand).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Gets a value indicating whether to navigate directly to this page.
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            get
            {
                // Returning true allows the wizard to jump straight to the run page.
                return true;
            }
        }

        /// <summary>
        /// Gets the step label to be displayed in the navigation bar
        /// </summary>
        public override string StepLabel
        {
            get
            {
                // The navigation bar shows the page's DisplayName as its step label.
                return DisplayName;
            }
        }
    }
}
