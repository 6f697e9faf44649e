/*
 * Builds a transfer whose liquid ids contain a comma and a semicolon, writes it into a run script
 * with RunScriptGenerator, parses that script back, and checks that each id returns whole and in
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using DraviTec.CoreEngine.RunProcessing.Commands;
using Unity;
using Xunit;

namespace DraviTec.CoreEngine.RunProcessing.Tests
{
    /// <summary>
    /// The liquid ids of a transfer as the run script carries them from the planning to the run.
    /// </summary>
    public class RunScriptLiquidIdTests
    {
        [Fact]
        public void ASampleNameWithACommaIsReadBackFromTheRunScriptWhole()
        {
            // The wizard's liquids are named after the samples.
            var transfer = new TransferLiquidCommand { CommandId = 1, SourceLiquid = new Liquid { LiquidID = "Smith, J" }, Volume = (QGVolume)50, SelectedTipCapacity = (QGVolume)200 };
            // This id holds ';', the field separator of the run script lines, as well as a comma.
            transfer.DestinationLiquids.Add(new Liquid { LiquidID = "Smith, J; eluate" });
            transfer.DestinationLiquids.Add(new Liquid { LiquidID = "E2" });
            // The same generator instance writes the script and parses it back.
            var generator = new RunScriptGenerator(new UnityContainer());
            // A single task group holding the single command.
            Runscript script = generator.GenerateRunScript(new Dictionary<TaskGroup, List<Command>> { { new TaskGroup { Name = "SampleTransfer" }, new List<Command> { transfer } } });

            var errors = new List<DraviTecException>();
            // Parse problems are collected in errors, and the parsed commands come back as a
            // dictionary whose only value is the transfer.
            var read = (TransferLiquidCommand)generator.ParseRunScript(script, new Gozintograph(), errors).Values.Single();

            Assert.Empty(errors);
            Assert.Equal("Smith, J", read.SourceLiquid.LiquidID);
            // The destinations must also keep their order.
            Assert.Equal(new[] { "Smith, J; eluate", "E2" }, read.DestinationLiquids.Select(liquid => liquid.LiquidID));
        }
    }
}
