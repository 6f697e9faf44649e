namespace DraviTec.CoreEngine.RunProcessing.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using DraviTec.Common.ObjectModel.DataTypes;
    using DraviTec.Common.ObjectModel.Inventory;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreEngine.Infrastructure;
    using DraviTec.CoreEngine.Infrastructure.Exceptions;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.ObjectModel.Worktable;

    /// <summary>
    /// Transfers a volume of a source liquid into each of its destination liquids: one edge (or
    /// several edges from the same source) of the gozintograph.
    /// </summary>
    [Serializable]
    public class TransferLiquidCommand : Command
    {
        /// <summary>
        /// The name of the command in the run script.
        /// </summary>
        public const string ScriptName = "TransferLiquid";

        /// <summary>
        /// Initializes a new instance of the <see cref="TransferLiquidCommand"/> class.
        /// </summary>
        public TransferLiquidCommand()
        {
            this.DestinationLiquids = new List<Liquid>();
            this.DestinationWellIdentifiers = new Dictionary<Liquid, WellIdentifier>();
            this.PossibleSourceWellIdentifiers = new List<WellIdentifier>();
            this.PossibleSourceLiquidContainerSpecs = new List<LiquidContainerSpec>();
            this.DestinationLiquidContainerSpecs = new List<LiquidContainerSpec>();
            this.AvailableTipCapacities = new List<QGVolume>();
            this.PipettingParameters = new PipettingParameters();
            this.Layer = new Layer(Layers.Destination);
        }

        /// <summary>
        /// Gets or sets the liquid that is aspirated.
        /// </summary>
        public Liquid SourceLiquid { get; set; }

        /// <summary>
        /// Gets or sets the liquid that the transfer makes (its first destination).
        /// </summary>
        public Liquid TargetLiquid { get; set; }

        /// <summary>
        /// Gets the liquids into which the volume is dispensed, each once.
        /// </summary>
        public List<Liquid> DestinationLiquids { get; private set; }

        /// <summary>
        /// Gets or sets the volume dispensed into each destination.
        /// </summary>
        public QGVolume Volume { get; set; }

        /// <summary>
        /// Gets or sets the pipetting parameters of the transfer.
        /// </summary>
        public PipettingParameters PipettingParameters { get; set; }

        /// <summary>
        /// Gets or sets the group of transfers that may go on with the same tip.
        /// </summary>
        public int TipReuseGroup { get; set; }

        /// <summary>
        /// Gets or sets the layer into which the transfer dispenses.
        /// </summary>
        public Layer Layer { get; set; }

        /// <summary>
        /// Gets the tip capacities the instrument offers; used when the pipetting parameters name
        /// no tip.
        /// </summary>
        public List<QGVolume> AvailableTipCapacities { get; private set; }

        /// <summary>
        /// Gets or sets the tip capacity chosen by the volume calculation; zero until then.
        /// </summary>
        public QGVolume SelectedTipCapacity { get; set; }

        /// <summary>
        /// Gets the wells the destination liquids are found in, where known.
        /// </summary>
        public Dictionary<Liquid, WellIdentifier> DestinationWellIdentifiers { get; private set; }

        /// <summary>
        /// Gets the wells the source liquid may be taken from.
        /// </summary>
        public List<WellIdentifier> PossibleSourceWellIdentifiers { get; private set; }

        /// <summary>
        /// Gets the container specs of the possible source wells.
        /// </summary>
        public List<LiquidContainerSpec> PossibleSourceLiquidContainerSpecs { get; private set; }

        /// <summary>
        /// Gets the container specs of the destination wells.
        /// </summary>
        public List<LiquidContainerSpec> DestinationLiquidContainerSpecs { get; private set; }

        /// <summary>
        /// Gets the volume aspirated on top of what is dispensed, at each aspiration.
        /// </summary>
        private QGVolume ExtraVolumePerAspiration
        {
            get { return this.PipettingParameters.OverAspirationVolume + this.PipettingParameters.SpitbackVolume; }
        }

        /// <summary>
        /// Gets the estimated time in milliseconds, the unit the application's progress counts:
        /// aspirating and dispensing every portion (µl) at the speeds of the pipetting parameters
        /// (µl/s), each clamped to the robot constants' range as the robot control's SetPVolSpeed
        /// clamps the P axis's rate, so a speed of 0 (none given) is estimated at the slowest rate.
        /// </summary>
        public override double EstimatedTime
        {
            get
            {
                double time = 0;
                IRobotConstants constants = RobotState.RobotConstants;
                double slowest = constants.SpeedPULPerSecondSlowest * constants.HeadPAxisSpeedFactor, fastest = constants.SpeedPULPerSecondFastest * constants.HeadPAxisSpeedFactor;
                QGVolume tipCapacity = this.SelectedTipCapacity > (QGVolume)0 ? this.SelectedTipCapacity : this.SelectTipCapacity(0);
                foreach (QGVolume portion in this.GetPortions(tipCapacity))
                {
                    time += (portion + this.ExtraVolumePerAspiration).Value / Math.Min(Math.Max(this.PipettingParameters.AspirationSpeed, slowest), fastest);
                    time += portion.Value / Math.Min(Math.Max(this.PipettingParameters.DispenseSpeed, slowest), fastest);
                }

                return time * 1000;
            }
        }

        /// <summary>
        /// Gives the whole volume taken from the source, with over-aspiration and spitback, when
        /// the tip must fit every container it enters.
        /// </summary>
        /// <param name="tipCapacity">The capacity of the tip in use.</param>
        /// <param name="tipUsageCount">The operations done with the tip in use.</param>
        /// <param name="sourceSpecs">The container specs of the possible sources.</param>
        /// <param name="destinationSpecs">The container specs of the destinations.</param>
        /// <returns>The volume needed from the source.</returns>
        public QGVolume GetTotalVolumeNeeded_WithRestrictionForLiquidContainerSpecs(ref QGVolume tipCapacity, ref int tipUsageCount, List<LiquidContainerSpec> sourceSpecs, List<LiquidContainerSpec> destinationSpecs)
        {
            // The largest tip that every container takes; a spec without a maximal tip size does
            // not restrict.
            double maximalTipSize = sourceSpecs.Concat(destinationSpecs)
                .Where(spec => spec != null && spec.MaximalTipSize > 0)
                .Select(spec => spec.MaximalTipSize)
                .DefaultIfEmpty(0)
                .Min();
            return this.GetTotalVolumeNeeded(this.SelectTipCapacity(maximalTipSize), ref tipCapacity, ref tipUsageCount);
        }

        /// <summary>
        /// Gives the whole volume taken from the source, with over-aspiration and spitback.
        /// </summary>
        /// <param name="tipCapacity">The capacity of the tip in use.</param>
        /// <param name="tipUsageCount">The operations done with the tip in use.</param>
        /// <returns>The volume needed from the source.</returns>
        public QGVolume GetTotalVolumeNeeded_WithoutTipTypeRestriction(ref QGVolume tipCapacity, ref int tipUsageCount)
        {
            return this.GetTotalVolumeNeeded(this.SelectTipCapacity(0), ref tipCapacity, ref tipUsageCount);
        }

        /// <inheritdoc />
        public override Dictionary<QGVolume, int> CalculateRequiredTips(ref QGVolume currentCapacity, ref int currentOperationCount)
        {
            var requiredTips = new Dictionary<QGVolume, int>();
            QGVolume tip = this.SelectedTipCapacity > (QGVolume)0 ? this.SelectedTipCapacity : this.SelectTipCapacity(0);
            foreach (QGVolume portion in this.GetPortions(tip))
            {
                if (this.TakesNewTip(tip, ref currentCapacity, ref currentOperationCount))
                {
                    int count;
                    requiredTips.TryGetValue(tip, out count);
                    requiredTips[tip] = count + 1;
                }
            }

            return requiredTips;
        }

        /// <inheritdoc />
        public override string ToScriptLine()
        {
            return string.Join(
                ";",
                ScriptName,
                this.CommandId.ToString(CultureInfo.InvariantCulture),
                ToScriptId(this.SourceLiquid.LiquidID),
                string.Join(",", this.DestinationLiquids.Select(liquid => ToScriptId(liquid.LiquidID))),
                ToScriptValue(this.Volume),
                ToScriptValue(this.SelectedTipCapacity > (QGVolume)0 ? this.SelectedTipCapacity : this.SelectTipCapacity(0)),
                ToScriptValue(this.PipettingParameters.OverAspirationVolume),
                ToScriptValue(this.PipettingParameters.SpitbackVolume),
                this.PipettingParameters.MaxTipReuseCount.ToString(CultureInfo.InvariantCulture),
                this.TipReuseGroup.ToString(CultureInfo.InvariantCulture),
                this.Layer.Index.ToString(CultureInfo.InvariantCulture)) + ";";
        }

        /// <summary>
        /// Reads a transfer from the fields of its script line (see <see cref="ToScriptLine"/>).
        /// </summary>
        /// <param name="fields">The fields of the line, the command name first.</param>
        /// <param name="findLiquid">Finds the liquid of an id.</param>
        /// <returns>The command.</returns>
        public static TransferLiquidCommand FromScriptFields(string[] fields, Func<string, Liquid> findLiquid)
        {
            if (fields.Length < 11 || fields.Skip(1).Take(10).Any(string.IsNullOrWhiteSpace))
            {
                throw new RunscriptParameterMissingException(null, new List<string> { string.Join(";", fields) }, null);
            }

            var command = new TransferLiquidCommand();
            command.CommandId = int.Parse(fields[1], NumberStyles.Integer, CultureInfo.InvariantCulture);
            command.SourceLiquid = findLiquid(FromScriptId(fields[2]));
            command.DestinationLiquids.AddRange(fields[3].Split(',').Select(id => findLiquid(FromScriptId(id))));
            command.TargetLiquid = command.DestinationLiquids.First();
            command.Volume = ParseVolume(fields[4]);
            command.SelectedTipCapacity = ParseVolume(fields[5]);
            command.PipettingParameters.TipCapacity = command.SelectedTipCapacity;
            command.PipettingParameters.OverAspirationVolume = ParseVolume(fields[6]);
            command.PipettingParameters.SpitbackVolume = ParseVolume(fields[7]);
            command.PipettingParameters.MaxTipReuseCount = int.Parse(fields[8], NumberStyles.Integer, CultureInfo.InvariantCulture);
            command.TipReuseGroup = int.Parse(fields[9], NumberStyles.Integer, CultureInfo.InvariantCulture);
            command.Layer = new Layer((Layers)int.Parse(fields[10], NumberStyles.Integer, CultureInfo.InvariantCulture));
            return command;
        }

        /// <inheritdoc />
        public override void Execute(ILiquidHandling liquidHandling)
        {
            QGVolume tip = this.SelectedTipCapacity > (QGVolume)0 ? this.SelectedTipCapacity : this.SelectTipCapacity(0);
            QGVolume tipInUse = (QGVolume)(-1.0);
            int operationCount = 0;
            bool holdsTip = false;
            foreach (Liquid destinationLiquid in this.DestinationLiquids)
            {
                foreach (QGVolume portion in this.SplitIntoPortions(tip))
                {
                    if (this.TakesNewTip(tip, ref tipInUse, ref operationCount))
                    {
                        if (holdsTip)
                        {
                            liquidHandling.DisposeTip().Execute();
                        }

                        liquidHandling.TakeNewTip(tip).Execute();
                        holdsTip = true;
                    }

                    QGVolume aspirationVolume = portion + this.ExtraVolumePerAspiration;
                    liquidHandling.MoveToWellIdentifier(this.SourceLiquid, aspirationVolume, this.PipettingParameters.UseWellHopping).Execute();
                    liquidHandling.TakeLiquid(aspirationVolume, this.PipettingParameters, this.SourceLiquid).Execute();

                    WellIdentifier destinationWell;
                    if (this.DestinationWellIdentifiers.TryGetValue(destinationLiquid, out destinationWell))
                    {
                        liquidHandling.MoveToWellIdentifier(destinationWell, this.PipettingParameters.UseWellHopping).Execute();
                    }
                    else
                    {
                        // A destination is found by its liquid alone: it may still be empty.
                        liquidHandling.MoveToWellIdentifier(destinationLiquid, (QGVolume)0, this.PipettingParameters.UseWellHopping).Execute();
                    }

                    liquidHandling.DispenseLiquid(portion, this.PipettingParameters, destinationLiquid).Execute();
                }
            }

            if (holdsTip)
            {
                liquidHandling.DisposeTip().Execute();
            }
        }

        /// <summary>
        /// Chooses the tip: the one the pipetting parameters name, else the smallest offered tip
        /// that holds a dispense with its extra volume, else the largest offered tip; none larger
        /// than the given maximal tip size (zero: no limit).
        /// </summary>
        private QGVolume SelectTipCapacity(double maximalTipSize)
        {
            IEnumerable<QGVolume> candidates = this.PipettingParameters.TipCapacity > (QGVolume)0
                ? new List<QGVolume> { this.PipettingParameters.TipCapacity }
                : this.AvailableTipCapacities.OrderBy(capacity => capacity).ToList();
            List<QGVolume> fitting = candidates.Where(capacity => maximalTipSize <= 0 || capacity.Value <= maximalTipSize).ToList();
            if (fitting.Count == 0)
            {
                throw new TipTypeUnavailableException(null, new List<string> { this.SourceLiquid.LiquidID }, null);
            }

            QGVolume needed = this.Volume + this.ExtraVolumePerAspiration;
            return fitting.Where(capacity => capacity >= needed).DefaultIfEmpty(fitting.Last()).First();
        }

        /// <summary>
        /// Sums what the portions of all destinations take from the source, and leaves the tip in
        /// use and its operation count as the transfer leaves them.
        /// </summary>
        private QGVolume GetTotalVolumeNeeded(QGVolume tip, ref QGVolume tipCapacity, ref int tipUsageCount)
        {
            this.SelectedTipCapacity = tip;
            QGVolume total = (QGVolume)0;
            foreach (QGVolume portion in this.GetPortions(tip))
            {
                this.TakesNewTip(tip, ref tipCapacity, ref tipUsageCount);
                total += portion + this.ExtraVolumePerAspiration;
            }

            return total;
        }

        /// <summary>
        /// Counts one operation with the tip and tells whether a new tip is taken for it: the tip
        /// in use is of another capacity, or has been used as often as it may be.
        /// </summary>
        private bool TakesNewTip(QGVolume tip, ref QGVolume tipCapacity, ref int tipUsageCount)
        {
            int maxReuse = Math.Max(1, this.PipettingParameters.MaxTipReuseCount);
            if (tipCapacity != tip || tipUsageCount >= maxReuse)
            {
                tipCapacity = tip;
                tipUsageCount = 1;
                return true;
            }

            tipUsageCount++;
            return false;
        }

        /// <summary>
        /// Gives the portions dispensed, for every destination in turn.
        /// </summary>
        private IEnumerable<QGVolume> GetPortions(QGVolume tip)
        {
            return this.DestinationLiquids.SelectMany(destination => this.SplitIntoPortions(tip));
        }

        /// <summary>
        /// Splits the volume of one destination into portions that fit the tip with the extra
        /// volume of an aspiration.
        /// </summary>
        private IEnumerable<QGVolume> SplitIntoPortions(QGVolume tip)
        {
            QGVolume usable = tip - this.ExtraVolumePerAspiration;
            if (usable <= (QGVolume)0)
            {
                throw new TipTypeUnavailableException(null, new List<string> { this.SourceLiquid.LiquidID }, null);
            }

            QGVolume remaining = this.Volume;
            while (remaining > (QGVolume)0)
            {
                QGVolume portion = remaining < usable ? remaining : usable;
                remaining -= portion;
                yield return portion;
            }
        }

        /// <summary>
        /// Writes a liquid id into a field of the script line, its separators (',' and ';') and
        /// other characters escaped, so that the id is read back whole.
        /// </summary>
        private static string ToScriptId(string liquidId)
        {
            return Uri.EscapeDataString(liquidId);
        }

        /// <summary>
        /// Reads a liquid id back from a field of the script line (see <see cref="ToScriptId"/>).
        /// </summary>
        private static string FromScriptId(string field)
        {
            return Uri.UnescapeDataString(field.Trim());
        }

        private static string ToScriptValue(QGVolume volume)
        {
            return volume.Value.ToString("R", CultureInfo.InvariantCulture);
        }

        private static QGVolume ParseVolume(string text)
        {
            return (QGVolume)double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
