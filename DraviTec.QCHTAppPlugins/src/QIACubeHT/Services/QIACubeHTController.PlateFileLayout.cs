/*
 * Builds the parts of a plate result file from the controller's run state, and keeps reaction
 * state in step with liquid updates. PopulatePhysicalLayout describes the output labware and
 * returns a LabwareLayout. That layout's PositionNumberingScheme decides which branch
 * PopulatePositionIndexLabel takes when it numbers a well. PopulateModification and
 * PopulateProcessLog fill audit and process metadata from RunInformation, the kit fields and task
 * results. UpdateContentState either records a socket error or copies a liquid's state and
 * notifications onto matching reactions, whose notifications PopulateIssueList turns into
 * IssueList entries.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    using DraviTec.CoreApp.CommonDialogs.TransferObject;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using Microsoft.Practices.Composite;
    using Microsoft.Practices.Unity.InterceptionExtension;
    using Ralsatra.ApplicationFramework.DataExchange.ObjectModel;
    using Ralsatra.ApplicationFramework.Foundation.Composite;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
    using Ralsatra.ApplicationFramework.Internationalization;
    using DraviTec.CoreApp.Infrastructure;
    using DraviTec.CoreApp.ObjectModel;
    using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
    using DraviTec.QCHTCorePlugins.ObjectModel;
    using DraviTec.CoreApp.Controls;
    using DraviTec.CoreApp.CommonDialogs;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.Inventory;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.Common.ObjectModel;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.GalteLin;
    using System.ServiceModel;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
    using Ralsatra.ApplicationFramework.DataExchange;
    using System.Xml.Serialization;
    using DraviTec.Common.ObjectModel.DataModel;
    using System.Diagnostics.CodeAnalysis;

    public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
    {
        /// <summary>
        /// Sets the index and label of an output position for one container, and also its row and
        /// column unless the scheme is ByIndex. Grid sizes are the largest Row and Column among the
        /// output plate's wells, so an empty well list makes Max throw.
        /// </summary>
        void PopulatePositionIndexLabel(LabwareLayout labwareLayout, LiquidContainer liquidContainer, Ralsatra.ApplicationFramework.DataExchange.ObjectModel.Position position)
        {
            // ByIndex uses the container's zero-based place in the Wells list as both index and
            // label, and returns before Row and Column are written.
            if (labwareLayout.PositionNumberingScheme == PositionNumberingScheme.ByIndex)
            {
                // IndexOf finds the container only if it is a Well in the list; otherwise it gives
                // -1, and uint.Parse then throws OverflowException.
                position.Index = uint.Parse(this.OutputPlateDetails.Plate.Wells.IndexOf(liquidContainer as Well)
                    .ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);

                position.Label = position.Index.ToString(CultureInfo.InvariantCulture);
                return;
            }
            else if (labwareLayout.PositionNumberingScheme == PositionNumberingScheme.ColumnWise)
            {
                // ColumnWise with a column that is not a multiple of the largest column gives (row
                // - 1) * maxRow + column % maxColumn; on an 8 by 12 plate, row 2 column 3 gives 1
                // * 8 + 3 = 11.
                if ((liquidContainer.Position.Column % this.OutputPlateDetails.Plate.Wells.Max(x => x.Position.Column)) != 0)
                {
                    position.Index = (uint)(Convert.ToUInt16(((liquidContainer.Position.Row - 1) * this.OutputPlateDetails.Plate.Wells.Max(x => x.Position.Row)) +
                        (liquidContainer.Position.Column % this.OutputPlateDetails.Plate.Wells.Max(x => x.Position.Column)), CultureInfo.InvariantCulture));
                }
                else
                {
                    // A column equal to the largest column leaves remainder 0, so the index is row
                    // * maxRow; row 2 column 12 on the same plate gives 2 * 8 = 16.
                    position.Index = (uint)(Convert.ToUInt16(liquidContainer.Position.Row * this.OutputPlateDetails.Plate.Wells.Max(x => x.Position.Row), CultureInfo.InvariantCulture));
                }
            }
            else
            {
                // Every other scheme, RowWise included, swaps rows and columns: on an 8 by 12
                // plate, row 3 column 2 gives (2 - 1) * 12 + 3 = 15.
                if ((liquidContainer.Position.Row % this.OutputPlateDetails.Plate.Wells.Max(x => x.Position.Row)) != 0)
                {
                    position.Index = (uint)(Convert.ToUInt16(((liquidContainer.Position.Column - 1) * this.OutputPlateDetails.Plate.Wells.Max(x => x.Position.Column)) +
                        (liquidContainer.Position.Row % this.OutputPlateDetails.Plate.Wells.Max(x => x.Position.Row)), CultureInfo.InvariantCulture));
                }
                else
                {
                    // The last row leaves remainder 0 and gives column * maxColumn, so row 8
                    // column 2 gives 2 * 12 = 24.
                    position.Index = (uint)(Convert.ToUInt16((liquidContainer.Position.Column * (
                        this.OutputPlateDetails.Plate.Wells.Max(x => x.Position.Column))), CultureInfo.InvariantCulture));
                }
            }

            // Grid schemes copy the container's own label, row and column onto the position.
            position.Label = liquidContainer.Position.Label;
            // Convert.ToUInt16 throws OverflowException for values below 0 or above 65535, here
            // and in the index formulas above.
            position.Row = (uint)Convert.ToUInt16(liquidContainer.Position.Row, CultureInfo.InvariantCulture);
            position.Column = (uint)Convert.ToUInt16(liquidContainer.Position.Column, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Attaches a PhysicalLayout to plateFile and returns the same LabwareLayout object it
        /// placed inside it.
        /// </summary>
        LabwareLayout PopulatePhysicalLayout(PlateFile plateFile)
        {
            PhysicalLayout physicalLayout;
            LabwareLayout layout;

            physicalLayout = new PhysicalLayout();

            //OutputPlate or OutputTube
            if (this.OutputPlateDetails.Tube != null)
            {
                // A tube, when present, supplies only the name and type; all grid data below still
                // come from Plate, so Plate must be set in both cases.
                physicalLayout.LabwareName = this.OutputPlateDetails.Tube.TubeId;
                physicalLayout.LabwareType = this.OutputPlateDetails.Tube.Name;
            }
            else
            {
                physicalLayout.LabwareName = this.OutputPlateDetails.Plate.PlateId;
                physicalLayout.LabwareType = this.OutputPlateDetails.Plate.Name;
            }

            layout = new LabwareLayout();
            // Circular plates become ColumnMajor and every other shape RowMajor.
            if (this.OutputPlateDetails.Plate.Shape == PlateShape.Circular)
            {
                layout.Alignment = LabwareAlignment.ColumnMajor;
            }
            else
            {
                layout.Alignment = LabwareAlignment.RowMajor;
            }

            layout.NumberOfPositions = uint.Parse(this.OutputPlateDetails.Plate.Wells.Count.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            if (layout.Alignment == LabwareAlignment.ColumnMajor)
            {
                // Only ColumnMajor layouts get row and column counts, taken as the largest well
                // row and column, with letter rows and numeric columns.
                layout.NumberOfRows = uint.Parse(this.OutputPlateDetails.Plate.Wells.Max(n =>
                    Convert.ToInt32(n.Position.Row)).ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);

                layout.NumberOfColumns = uint.Parse(this.OutputPlateDetails.Plate.Wells.Max(n =>
                    Convert.ToInt32(n.Position.Column)).ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);

                layout.RowLabeling = PositionLabeling.Alphabetic;
                layout.ColumnLabeling = PositionLabeling.Numeric;
                // A circular plate is therefore numbered RowWise, which sends it to the final
                // branch of PopulatePositionIndexLabel.
                layout.PositionNumberingScheme = PositionNumberingScheme.RowWise;
            }
            else
            {
                // Other shapes use ByIndex, which needs only the well order, so no row or column
                // counts are written.
                layout.PositionNumberingScheme = PositionNumberingScheme.ByIndex;
            }

            physicalLayout.Layout = layout;
            plateFile.PhysicalLayout = physicalLayout;
            return layout;
        }

        /// <summary>
        /// Stamps the record with local time, the run's user and serial number, and the executing
        /// assembly's version; the hardware name fills both System and Software.
        /// </summary>
        Modification PopulateModification(string comment)
        {
            Modification modification = new Modification();
            modification.TimeStamp = DateTime.Now;
            modification.Comment = comment;
            modification.Operator = this.RunInformation.UserName;
            modification.System = UIResources.HardwareName;
            modification.Software = UIResources.HardwareName;
            modification.SerialNumber = this.RunInformation.SerialNumber;
            modification.SoftwareVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            return modification;
        }

        /// <summary>
        /// Appends one ProcessStep per task, in list order and numbered from 1, then gives the log
        /// new run and kit metadata.
        /// </summary>
        void PopulateProcessLog(List<TaskTO> taskDetails, ProcessLog processLog)
        {
            uint index = 1;
            foreach (TaskTO task in taskDetails)
            {
                ProcessStep processStep = new ProcessStep()
                {
                    Name = task.DisplayName,
                    Description = task.DisplayName
                };
                processStep.Index = index;
                // Start and end times are set only when the task has them; otherwise the step
                // keeps its defaults.
                if (task.StartDate != null)
                {
                    processStep.StartTime = (DateTime)task.StartDate;
                }

                if (task.EndDate != null)
                {
                    processStep.EndTime = (DateTime)task.EndDate;
                }

                // Only Success maps to Completed; every other status is recorded as Aborted.
                processStep.Status = task.TaskStatus == TaskStatus.Success ? ProcessStepStatus.Completed : ProcessStepStatus.Aborted;
                processLog.ProcessSteps.Add(processStep);
                index++;
            }

            // MetaData is created anew on each call, replacing any earlier metadata; run times are
            // copied only when known.
            processLog.MetaData = new ProcessMetadata();
            if (this.RunInformation.StartTime != null)
            {
                processLog.MetaData.StartTime = (DateTime)this.RunInformation.StartTime;
            }

            if (this.RunInformation.CompletionTime != null)
            {
                processLog.MetaData.EndTime = (DateTime)this.RunInformation.CompletionTime;
            }

            processLog.MetaData.GeneratingSystem = UIResources.HardwareName;
            this.SetProcessLogSerialNumber(processLog);
            processLog.MetaData.Software = UIResources.HardwareName;
            processLog.MetaData.SoftwareVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            processLog.MetaData.Description = UIResources.HardwareName;
            Kit kit = new Kit()
            {
                KitId = this.MaterialNumber,
                Name = this.KitConfiguration.Name,
                Lot = this.KitLotNumber
            };

            if (this.KitExpiryDate != null)
            {
                kit.ExpiryDate = (DateTime)this.KitExpiryDate;
            }
            else
            {
                // A missing expiry gets a fixed far-future date and a null or empty lot gets a
                // fixed text, so both kit fields are always filled.
                kit.ExpiryDate = new DateTime(2999, 12, 31);
            }

            if (string.IsNullOrEmpty(kit.Lot))
            {
                kit.Lot = "Not Available";
            }

            processLog.MetaData.Kits.Add(kit);
        }

        /// <summary>
        /// Appends one IssueList entry per distinct notification: a new Guid, the positions
        /// involved and the status message. Nothing is cleared first, so a second call adds every
        /// issue again.
        /// </summary>
        void PopulateIssueList()
        {
            // StatusMessageComparer decides which notifications are duplicates, so a message
            // shared by several reactions is listed once.
            var allMessages = this.QGAssay.ReactionList.SelectMany(reaction => reaction.NotificationList).Distinct(new StatusMessageComparer()).ToList();
            List<DraviTec.Common.ObjectModel.Worktable.Position> positions = new List<DraviTec.Common.ObjectModel.Worktable.Position>();
            foreach (Notification message in allMessages)
            {

                // Collects every reaction whose position name equals the notification's well name;
                // no match gives an empty list.
                positions = this.QGAssay.ReactionList.Where(x => x.Position.Name == message.ExceptionLiquidPair.WellNameIdentifier)
                    .Select(model => model.Position).ToList();

                this.IssueList.Add(new Tuple<Guid, List<DraviTec.Common.ObjectModel.Worktable.Position>, StatusMessage>(Guid.NewGuid(), positions, message.StatusMessage));
            }
        }

        public RunInformation LoadRunInformation()
        {
            return this.RunInformation.DeepClone();
        }

        public bool IsRunStarted
        {
            get
            {
                return this.isRunStarted;
            }

            set
            {
                // The field is written only when the value changes; the setter does nothing else.
                if (this.isRunStarted != value)
                {
                    this.isRunStarted = value;
                }
            }
        }

        public bool IsRunPage
        {
            get
            {
                return this.isRunPage;
            }

            set
            {
                this.isRunPage = value;
            }
        }

        /// <summary>
        /// The ServiceCall tag lets Unity interception policies that match on tags apply to this
        /// method.
        /// </summary>
        [Tag("ServiceCall")]
        public void UpdateContentState(LiquidInformation liquidInformation)
        {
            // If the liquid's latest notification names a socket, the update is handled only as a
            // socket error, and the method returns without touching any reaction.
            if (liquidInformation.Liquid.NotificationList.Count > 0 && !string.IsNullOrEmpty(liquidInformation.Liquid.NotificationList.Last().ExceptionLiquidPair.SocketName))
            {
                var notification = liquidInformation.Liquid.NotificationList.Last();
                // Socket errors are keyed by the prefixed socket name, so a later error on the
                // same socket is ignored and the first caption and response are kept.
                if (!this.SocketExceptionList.Any(x => x.Position == UIResources.SocketPositionPrefix + notification.ExceptionLiquidPair.SocketName))
                {
                    this.SocketExceptionList.Add(new SocketError()
                    {
                        Exception = notification.StatusMessage.RalsatraCaptionMessage.ToStringUI(),
                        Position = UIResources.SocketPositionPrefix + notification.ExceptionLiquidPair.SocketName,
                        UserResponse = notification.StatusMessage.SelectedOption.ToString()
                    });
                }

                return;
            }

            // Otherwise, each well identifier updates the first reaction whose position name
            // matches; identifiers without a reaction are skipped.
            foreach (WellIdentifier wellIdentifier in liquidInformation.WellIdentifierList)
            {
                var reaction = this.QGAssay.ReactionList.Where(reactionProp => reactionProp.Position.Name == wellIdentifier.WellNameIdentifier).FirstOrDefault();
                if (reaction != null)
                {
                    reaction.State = liquidInformation.Liquid.State;
                    // The reaction's notifications are replaced rather than merged, so it holds
                    // exactly the liquid's current list, which PopulateIssueList reads.
                    reaction.NotificationList.Clear();
                    reaction.NotificationList.AddRange(liquidInformation.Liquid.NotificationList);
                }
            }
        }
    }
}
