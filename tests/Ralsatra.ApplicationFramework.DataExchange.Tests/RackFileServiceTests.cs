/*
 * Exercises RackFileService saving, finding and loading plate files in a temporary folder whose
 * name is unique to each test instance. CreatePlateFile builds a complete plate: a layout, a
 * modification, a process log with a kit, a step and an issue, and two positions that refer to
 * that kit and issue. Save writes a file, fails the test with the joined error texts if saving
 * does not succeed, and returns the file path. The tests cover the round trip and search by id or
 * pattern, how sample states are written, rejection of duplicate position indexes and of a missing
 * plate id, and warnings when a saved file was altered or lost its trailing comment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Ralsatra.ApplicationFramework.DataExchange.ObjectModel;
using Ralsatra.ApplicationFramework.DataExchange.Resources;
using Ralsatra.ApplicationFramework.DataExchange.Services;
using Ralsatra.ApplicationFramework.Internationalization;
using Xunit;

namespace Ralsatra.ApplicationFramework.DataExchange.Tests
{
    public class RackFileServiceTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives a bare 32-digit GUID, so each test instance gets its own folder;
        /// Dispose deletes it with its contents.
        /// </summary>
        private readonly string directory = Path.Combine(Path.GetTempPath(), "rackfiles-" + Guid.NewGuid().ToString("N"));

        private readonly RackFileService service = new RackFileService(null);

        public RackFileServiceTests()
        {
            Directory.CreateDirectory(this.directory);
        }

        public void Dispose()
        {
            Directory.Delete(this.directory, true);
        }

        private static PlateFile CreatePlateFile(string plateId)
        {
            // An 8 by 12 layout numbered by row.
            var plateFile = new PlateFile(plateId, "Eluates", new PhysicalLayout("Elution plate", "96 well", 8, 12, PositionNumberingScheme.ByRow));
            plateFile.Modifications.Add(new Modification(new DateTime(2012, 5, 1, 10, 0, 0), "jdoe", "created", "Robot", "SN-1", "CoreApp", "1.0"));

            var log = new ProcessLog("log-1", "Extraction");
            log.MetaData.GeneratingSystem = "Robot";
            log.MetaData.SerialNumber = "SN-1";
            log.MetaData.Software = "CoreApp";
            log.MetaData.SoftwareVersion = "1.0";
            log.MetaData.Description = "Extraction run";
            log.MetaData.Kits.Add(new Kit("KIT-1", "Extraction kit", "LOT-7", new DateTime(2013, 1, 31)));
            log.ProcessSteps.Add(new ProcessStep(1, "Lysis", "Lysis", new DateTime(2012, 5, 1, 10, 5, 0), ProcessStepStatus.Completed));
            log.Issues.Add(new ProcessStepIssue("issue-1", "Clot detected", new DateTime(2012, 5, 1, 10, 6, 0)));
            plateFile.ProcessHistory.Add(log);

            // Creates two positions labelled A1 and A2 in row 1, columns 1 and 2. Both refer to
            // the kit and issue defined in the process log.
            for (uint index = 1; index <= 2; index++)
            {
                var content = new PositionContent("S" + index, "Sample", 50, SampleState.Processed);
                content.KitIds.Add(new KitId { Id = "KIT-1" });
                content.AddIssue("issue-1");
                plateFile.PlateContent.Positions.Add(new Position(index, "A" + index, 1, index, content));
            }

            return plateFile;
        }

        /// <summary>
        /// Comparing by message key keeps the assertions independent of message text.
        /// </summary>
        private static List<MessageKey> Ids(IEnumerable<RalsatraMessageBase> messages)
        {
            return messages.Select(m => m.MessageId).ToList();
        }

        private string Save(PlateFile plateFile, string name)
        {
            var file = Path.Combine(this.directory, name);
            var errors = new List<RalsatraMessageBase>();
            // Warnings are discarded; only errors go into the failure message.
            Assert.True(this.service.SavePlateFile(plateFile, file, new List<RalsatraMessageBase>(), errors), string.Join("; ", errors));
            return file;
        }

        [Fact]
        public void SavedPlateFileIsFoundAndLoadsBackUnchanged()
        {
            var file = this.Save(CreatePlateFile("P-100"), "plate1.xml");
            this.Save(CreatePlateFile("Q-200"), "plate2.xml");
            // A non-plate XML file in the same folder, which both searches below must skip.
            File.WriteAllText(Path.Combine(this.directory, "notes.xml"), "<Notes />");

            // A search by exact id returns just the one matching path. The pattern search returns
            // entries whose plate ids are checked after sorting.
            Assert.Equal(new[] { file }, this.service.FindPlateFiles("P-100", this.directory, "*.xml"));
            Assert.Equal(new[] { "P-100", "Q-200" }, this.service.FindPlateFiles(new Regex("^[PQ]-"), this.directory, "*.xml").Select(i => i.PlateId).OrderBy(id => id));

            var warnings = new List<RalsatraMessageBase>();
            var errors = new List<RalsatraMessageBase>();
            var loaded = this.service.LoadPlateFile(file, warnings, errors);

            Assert.Empty(errors);
            Assert.Empty(warnings);
            Assert.Equal("P-100", loaded.PlateId);
            Assert.Equal(new[] { "A1", "A2" }, loaded.PlateContent.Positions.Select(p => p.Label));
            Assert.Equal(SampleState.Processed, loaded.PlateContent.Positions[0].Content.State);
            Assert.Equal("KIT-1", loaded.ProcessHistory.Single().MetaData.Kits.Single().KitId);
            // A step saved as Completed is expected to load as Ok, and the layout to come back
            // rectangular although the test never set an alignment.
            Assert.Equal(ProcessStepStatus.Ok, loaded.ProcessHistory.Single().ProcessSteps.Single().Status);
            Assert.Equal(LabwareAlignment.Rectangular, loaded.PhysicalLayout.Layout.Alignment);
        }

        [Fact]
        public void EmptyAndProcessedPositionsAreSavedAndLoadedUnderTheirOwnStates()
        {
            var plateFile = CreatePlateFile("P-1");
            plateFile.PlateContent.Positions[0].Content.State = SampleState.Empty;
            var file = this.Save(plateFile, "empty.xml");

            var loaded = this.service.LoadPlateFile(file, new List<RalsatraMessageBase>(), new List<RalsatraMessageBase>());

            // States are written in lowercase in the file but come back capitalised in StateValue.
            Assert.Equal(new[] { "empty", "processed" }, Regex.Matches(File.ReadAllText(file), " State=\"(\\w+)\"").Cast<Match>().Select(m => m.Groups[1].Value));
            Assert.Equal(new[] { "Empty", "Processed" }, loaded.PlateContent.Positions.Select(p => p.Content.StateValue));
        }

        [Fact]
        public void DuplicatePositionIndexIsRejectedOnLoad()
        {
            var plateFile = CreatePlateFile("P-1");
            // Both positions now have index 1. Saving still succeeds, but loading fails XML
            // validation and returns null.
            plateFile.PlateContent.Positions[1].Index = 1;
            var file = this.Save(plateFile, "duplicate.xml");

            var errors = new List<RalsatraMessageBase>();
            Assert.Null(this.service.LoadPlateFile(file, new List<RalsatraMessageBase>(), errors));
            Assert.Equal(new[] { Messages.MessageKeys.Msg_PlateFileXmlValidationFailed }, Ids(errors));
        }

        [Fact]
        public void PlateFileWithoutPlateIdIsNotSavedFoundOrLoaded()
        {
            var errors = new List<RalsatraMessageBase>();
            // A null warning list is accepted. Saving without a plate id reports one error and
            // creates no file.
            Assert.False(this.service.SavePlateFile(CreatePlateFile(null), Path.Combine(this.directory, "noid.xml"), null, errors));
            Assert.Equal(new[] { Messages.MessageKeys.Msg_FieldContainsNoValue }, Ids(errors));
            Assert.False(File.Exists(Path.Combine(this.directory, "noid.xml")));

            var file = this.Save(CreatePlateFile("P-1"), "noid.xml");
            // Stripping the id from a valid file makes the search skip it, even with a pattern
            // that matches any id, and makes loading fail validation.
            File.WriteAllText(file, File.ReadAllText(file).Replace(" PlateId=\"P-1\"", string.Empty));

            Assert.Empty(this.service.FindPlateFiles(new Regex("."), this.directory, "*.xml"));
            errors.Clear();
            Assert.Null(this.service.LoadPlateFile(file, null, errors));
            Assert.Equal(new[] { Messages.MessageKeys.Msg_PlateFileXmlValidationFailed }, Ids(errors));
        }

        [Fact]
        public void ChangedOrUnsignedPlateFileLoadsWithWarning()
        {
            var file = this.Save(CreatePlateFile("P-1"), "changed.xml");
            var text = File.ReadAllText(file);

            // Changing content after saving still loads, with the new description, but gives
            // exactly one invalid-signature warning.
            File.WriteAllText(file, text.Replace("Eluates", "Changed"));
            var warnings = new List<RalsatraMessageBase>();
            var loaded = this.service.LoadPlateFile(file, warnings, null);
            Assert.Equal("Changed", loaded.Description);
            Assert.Equal(new[] { Messages.MessageKeys.Msg_InvalidTalriTroSignature }, Ids(warnings));

            // Cutting the text at the last comment opening drops that comment and everything after
            // it. The file still loads, now with a missing-signature warning instead of an invalid
            // one.
            File.WriteAllText(file, text.Substring(0, text.LastIndexOf("<!--", StringComparison.Ordinal)));
            warnings.Clear();
            Assert.NotNull(this.service.LoadPlateFile(file, warnings, null));
            Assert.Equal(new[] { Messages.MessageKeys.Msg_MissingTalriTroSignature }, Ids(warnings));
        }
    }
}
