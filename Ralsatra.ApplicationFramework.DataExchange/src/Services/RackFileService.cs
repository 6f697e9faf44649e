/*
 * Finds, loads, validates and saves plate files, which are the XML form of the PlateFile model.
 * Loading validates the file against an XSD embedded in the PlateFile assembly, deserializes it,
 * and runs the reference, consistency, uniqueness, signature and OtherInfo checks; it returns null
 * as soon as the errors list holds anything. Saving runs the reference, consistency and
 * completeness checks, serializes the model to UTF-8 text, appends a trailer line from
 * TalritroSignerService and writes the file. An optional XSLT step then turns that saved file into
 * a second file. Finding reads the PlateId attribute of each name-matched file and tests it
 * against a regex. Problems become RalsatraMessage entries in caller-supplied warning and error
 * lists, and defining CODE_ANALYSIS keeps the conditional SuppressMessage attributes in the
 * compiled metadata.
 */
#define CODE_ANALYSIS
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.Xsl;
using System.Xml.XPath;

using Unity;

using Ralsatra.ApplicationFramework.DataExchange.Interfaces;
using Ralsatra.ApplicationFramework.DataExchange.ObjectModel;
using static Ralsatra.ApplicationFramework.DataExchange.Resources.Messages;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Services;
using Ralsatra.ApplicationFramework.Internationalization;

namespace Ralsatra.ApplicationFramework.DataExchange.Services
{
    /// <summary>Service to load from a rack file.</summary>
    public class RackFileService : IRackFileService
    {
        /// <summary>File name for the plate schema</summary>
        public const string PlateFileSchema = "PlateFile_V1.xsd";
        #region Private Members

        /// <summary>Unity container which constructed the service.</summary>
        private readonly IUnityContainer container;

        #endregion Private Members

        #region Constructors

        /// <summary> Create a rack file service. </summary>
        /// <param name="container">Unity container</param>
        public RackFileService(IUnityContainer container)
        {
            this.container = container;
        }

        #endregion

        #region IRackFileService Members

        /// <summary>
        /// Wraps the single directory in a list and delegates to the multi-directory overload, so
        /// exact-id matching and file skipping work the same way.
        /// </summary>
        public IEnumerable<string> FindPlateFiles(string plateId, string directory, string filePattern)
        {
            List<string> directories = new List<string>() { directory };

            var files = FindPlateFiles(plateId, directories, filePattern);

            return files;
        }

        /// <summary> Lookup plate file of rack with given PlateId in given directories </summary>
        /// <param name="plateId">PlateId</param>
        /// <param name="directories">directories with plate files</param>
        /// <param name="filePattern">plate file naming pattern</param>
        /// <returns>file name(s)</returns>
        public IEnumerable<string> FindPlateFiles(string plateId, IEnumerable<string> directories, string filePattern)
        {
            // Escaping and anchoring make this an exact whole-string match: plateId "A.1" becomes
            // ^A\.1$, which matches "A.1" but not "AX1" or "A.10".
            Regex plateIdPattern = new Regex("^" + Regex.Escape(plateId) + "$");
            List<PlateFileInfo> filesInfo = FindPlateFiles(plateIdPattern, directories, filePattern);

            // Only the paths are kept and the plate ids read from the files are dropped; order
            // follows the directory list, then file enumeration order.
            List<string> files = new List<string>();
            foreach (PlateFileInfo info in filesInfo)
            {
                files.Add(info.FileName);
            }

            return files;
        }

        /// <summary>
        /// Single-directory form of the pattern search; each result pairs a path with the plate id
        /// read from that file.
        /// </summary>
        public List<PlateFileInfo> FindPlateFiles(Regex plateIdPattern, string directory, string filePattern)
        {
            IEnumerable<string> directories = new List<string>() { directory };

            List<PlateFileInfo> filesInfo = FindPlateFiles(plateIdPattern, directories, filePattern);

            return filesInfo;
        }

        /// <summary> Lookup plate file of rack with given PlateId in given directories </summary>
        /// <param name="plateIdPattern">PlateId pattern</param>
        /// <param name="directories">directories with plate files</param>
        /// <param name="filePattern">plate file naming pattern</param>
        /// <returns>file name including path</returns>
        public List<PlateFileInfo> FindPlateFiles(Regex plateIdPattern, IEnumerable<string> directories, string filePattern)
        {
            // Candidates are chosen by file name pattern only, in the top level of each directory;
            // a missing directory throws during enumeration, outside the try below.
            IEnumerable<string> possibleFiles = GetFilesForPattern(directories, filePattern);
            List<PlateFileInfo> filesInfo = new List<PlateFileInfo>();

            foreach (string file in possibleFiles)
            {
                try
                {
                    // Each candidate is parsed in full to read its PlateId attribute, so the cost
                    // grows with the number and size of name-matched files.
                    string plateId = GetPlateIdFromFile(file);

                    // A file is listed at most once, and the pattern is applied only to the first
                    // PlateId found in it.
                    if (plateIdPattern.IsMatch(plateId))
                    {
                        filesInfo.Add(new PlateFileInfo(file, plateId));
                    }
                }
                catch (RalsatraException ex)
                {
                    // A file that cannot be parsed raises the could-not-read message instead of
                    // the no-plate-id one, so it aborts the whole search rather than being
                    // skipped.
                    if (ex.MessageWrapper.MessageId != MessageKeys.Msg_NoPlateIdInFile)
                    {
                        // Rethrow only if the reported error is unexpected.
                        throw;
                    }
                    // Else just ignore the file.
                }
            }

            return filesInfo;
        }

        /// <summary>Load rack file.</summary>
        /// <param name="fileName">Rack file</param>
        /// <returns>Rack model instance</returns>
        public PlateFile LoadPlateFile(string fileName)
        {
            // With null lists all messages go into lists created inside the callee, so the caller
            // sees only a model or null.
            return LoadPlateFile(fileName, null, null);
        }

        /// <summary>Load rack file.</summary>
        /// <param name="fileName">Rack file</param>
        /// <param name="warnings">List to hold detailed loading warnings</param>
        /// <param name="errors">List to hold detailed loading errors</param>
        /// <returns>Rack model instance</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "AbCd: Problem is handled via return value.")]
        public PlateFile LoadPlateFile(string fileName, List<RalsatraMessageBase> warnings, List<RalsatraMessageBase> errors)
        {
            // Substituting local lists lets the rest of the method add messages unconditionally;
            // entries added to these substitutes are not visible to the caller.
            if (errors == null)
            {
                errors = new List<RalsatraMessageBase>();
            }

            if (warnings == null)
            {
                warnings = new List<RalsatraMessageBase>();
            }

            try
            {
                // LoadAndValidate also returns null whenever the errors list is non-empty
                // afterwards, and that includes entries the caller had put in it before the call.
                return LoadAndValidate(fileName, warnings, errors);
            }
            catch (RalsatraException ex)
            {
                // Reached by RalsatraExceptions raised before LoadAndValidate's own try block,
                // such as the schema resource not being found; the exception's short text becomes
                // the message argument.
                RalsatraMessage message = new RalsatraMessage(MessageKeys.Msg_PlateFileGenericError, ex.ToString(CultureInfo.CurrentCulture, ExceptionOutputModes.Short));
                errors.Add(message);
            }
            catch (Exception ex)
            {
                // Catches anything else thrown before LoadAndValidate's try, for instance an
                // XmlSchemaException from a schema that fails to load into the schema set,
                // reported with the file name and the chained inner messages.
                RalsatraMessage message = new RalsatraMessage(MessageKeys.Msg_PlateFileUnexpectedError, fileName, MessageFromException(ex));
                errors.Add(message);
            }

            // Null is the only failure signal; the details are only in the errors list.
            return null;
        }

        /// <summary>Save rack file as XML.</summary>
        /// <param name="plateFile">Rack model</param>
        /// <param name="fileName">Rack file</param>
        /// <returns>   <c>true</c> if file could be saved,
        ///             <c>false</c> otherwise </returns>
        public bool SavePlateFile(PlateFile plateFile, string fileName)
        {
            // As with loading, null lists leave the messages out of the caller's reach and only
            // the boolean remains.
            return SavePlateFile(plateFile, fileName, null, null);
        }

        /// <summary>Save rack file as XML.</summary>
        /// <param name="plateFile">Rack model</param>
        /// <param name="fileName">Rack file</param>
        /// <param name="warnings">List of warnings occurred during save</param>
        /// <param name="errors">List of errors occurred during save</param>
        /// <returns>   <c>true</c> if file could be saved,
        ///             <c>false</c> otherwise </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "AbCd: Problem is handled via return value.")]
        public bool SavePlateFile(PlateFile plateFile, string fileName, List<RalsatraMessageBase> warnings, List<RalsatraMessageBase> errors)
        {
            if (errors == null)
            {
                errors = new List<RalsatraMessageBase>();
            }

            if (warnings == null)
            {
                warnings = new List<RalsatraMessageBase>();
            }

            // Reference mismatches only add warnings, so on their own they never block saving.
            CheckReferences(plateFile, warnings);
            // For an alignment value outside the three handled cases CheckConsistency throws, and
            // because this call is outside the try below, that exception reaches the caller
            // instead of becoming a message.
            CheckConsistency(plateFile, warnings, errors);
            // Completeness is checked only on save; a model with blank required texts is never
            // written.
            CheckDataCompleteness(plateFile, errors);

            // The test covers the whole list, so errors already present when the caller passed the
            // list in also stop the write.
            if (errors.Any())
            {
                // do not save if there are errors
                return false;
            }

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(PlateFile));

                // Serializing to a string first lets the trailer be computed from exactly the XML
                // text that goes to disk; the UTF-8 writer makes the XML declaration name utf-8
                // instead of the utf-16 a plain StringWriter reports.
                using (TextWriter tw = new Utf8StringWriter())
                {
                    serializer.Serialize(tw, plateFile);

                    string fileContent = tw.ToString();

                    // Add checksum
                    string fileTrailer = GetTalritroChecksumLine(fileContent);
                    // The trailer goes after the XML text and is not part of the text it was
                    // computed from.
                    fileContent += fileTrailer;

                    // Write file, overwrite existing content
                    using (StreamWriter sw = new StreamWriter(fileName, false, Encoding.UTF8))
                    {
                        // The writer truncates any existing file, and Encoding.UTF8 writes a
                        // byte-order mark before the text.
                        sw.Write(fileContent);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Serialization and IO failures become a could-not-write message carrying the file
                // name and the chained exception text.
                RalsatraMessage message = new RalsatraMessage(MessageKeys.Msg_CouldNotWritePlateFile, fileName, MessageFromException(ex));
                errors.Add(message);
                return false;
            }
        }

        /// <summary>
        /// Saves the model through SavePlateFile first, then runs the given XSLT text over the
        /// saved file and writes the result to a second path.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", Justification = "EfGh: Code is consistent; probably a bug in FxCop.")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "AbCd: Problem is handled via return value.")]
        public bool SavePlateFileXslTransform(PlateFile plateFile, string fileName, string xslTransformation, string transformedFileName, List<RalsatraMessageBase> warnings, List<RalsatraMessageBase> errors)
        {
            // Null lists are replaced here so the SavePlateFile call and the error test below
            // share the same list instances.
            if (errors == null)
            {
                errors = new List<RalsatraMessageBase>();
            }

            if (warnings == null)
            {
                warnings = new List<RalsatraMessageBase>();
            }

            // No checksum needed, the transformation completely changes the plateFile format
            SavePlateFile(plateFile, fileName, warnings, errors);
            // The boolean from SavePlateFile is not used; its outcome is read from the shared
            // errors list, so errors the caller's list already held also block the transform.
            if (errors.Any())
            {
                // do not create transformed content if there are errors
                return false;
            }

            try
            {
                // The stylesheet arrives as XSLT text rather than a path and is parsed from
                // memory.
                using (StringReader stringReader = new StringReader(xslTransformation))
                using (XmlReader xslInput = XmlReader.Create(stringReader))
                {
                    // Load the xsl transform
                    XsltSettings xsltSettings = new XsltSettings
                    {
                        EnableDocumentFunction = false,
                        EnableScript = false,
                    };
                    // With document() and embedded script disabled, the stylesheet can only
                    // transform its input; the XmlUrlResolver is still used to resolve xsl:import
                    // and xsl:include during Load.
                    XslCompiledTransform xslTransform = new XslCompiledTransform();
                    xslTransform.Load(xslInput, xsltSettings, new XmlUrlResolver());

                    // Transform the file.
                    using (Stream transformedFileStream = new FileStream(transformedFileName, FileMode.Create))
                    {
                        // The input is read back from the file just saved, so the transform sees
                        // exactly what was written; FileMode.Create replaces an existing output
                        // file.
                        xslTransform.Transform(new XPathDocument(fileName), null, transformedFileStream);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // The message names the saved file, not the transformed one, whether the failure
                // came from the stylesheet, the input or the output path.
                RalsatraMessage message = new RalsatraMessage(MessageKeys.Msg_CouldNotWriteTransformedPlateFile, fileName, MessageFromException(ex));
                errors.Add(message);
                return false;
            }
        }

        /// <summary>
        /// Convenience overload; with null lists the caller gets only the boolean.
        /// </summary>
        public bool SavePlateFileXslTransform(PlateFile plateFile, string fileName, string xslTransformation, string transformedFileName)
        {
            return SavePlateFileXslTransform(plateFile, fileName, xslTransformation, transformedFileName, null, null);
        }

        /// <summary>The plate file contains references to information which is defined in the log files.
        /// These references usually repeat for each position. For easier maintenance and tracing these
        /// references are not resolved in the rack file.
        /// But they are checked afterwards. Found inconsistencies are reported as warnings only, since
        /// consumers might simple ignore the information.
        /// </summary>
        /// <param name="plateFile">Rack model.</param>
        /// <param name="warnings">Found inconsistencies listed as problems of severity "warning".</param>
        /// <returns>
        ///   <c>true</c>, if no errors occurred;<br/>
        ///   <c>false</c>, if at least one inconsistency has been found.
        /// </returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "AbCd: criticized complexity results from check of non trivial object model. Nevertheless it is a pretty flat logic tree")]
        public bool CheckReferences(PlateFile plateFile, List<RalsatraMessageBase> warnings)
        {
            // The result compares warning counts before and after, so warnings already in the list
            // do not turn it false; a message from any of the six loops below does.
            int previousWarningCount = warnings.Count;

            // Kit ids referenced by any position, deduplicated: positions using K1, K1 and K2 give
            // K1 and K2.
            IEnumerable<string> kitIds =
                plateFile.PlateContent.Positions.SelectMany(Pos => Pos.Content.KitIds).Distinct().Select(x => x.Id);
            // Kits declared in the metadata of every process log; these are the ids the positions
            // are compared against.
            IEnumerable<Kit> kitLogs =
               plateFile.ProcessHistory.SelectMany(Log => Log.MetaData.Kits).Distinct();
            IEnumerable<string> knownKitIds = kitLogs.Select(k => k.KitId).Distinct();

            // The comparison runs both ways: with positions K1, K2 and logs K2, K3, K1 is reported
            // as missing from the logs and K3 as not used by any position.
            IEnumerable<string> onlyInPos = kitIds.Except(knownKitIds);
            IEnumerable<string> onlyInLog = knownKitIds.Except(kitIds);

            // Except is deferred, so each set difference is computed while its loop runs.
            foreach (string unknownKitId in onlyInPos)
            {
                RalsatraMessage message = new RalsatraMessage(MessageKeys.Msg_PlateFileKitIdNotFoundInLogs, unknownKitId);
                warnings.Add(message);
            }

            foreach (string unknownKitId in onlyInLog)
            {
                RalsatraMessage message = new RalsatraMessage(MessageKeys.Msg_PlateFileKitIdNotFoundInPos, unknownKitId);
                warnings.Add(message);
            }

            // Do the same using targets instead of kits
            IEnumerable<string> targetIds =
                plateFile.PlateContent.Positions.SelectMany(Pos => Pos.Content.TargetIds).Distinct().Select(x => x.Id);
            IEnumerable<Target> targetLogs =
               plateFile.ProcessHistory.SelectMany(Log => Log.MetaData.Targets).Distinct();
            IEnumerable<string> knownTargetIds = targetLogs.Select(k => k.TargetId).Distinct();

            // Targets get the same two-way difference as kits, with their own message keys.
            IEnumerable<string> onlyTargetInPos = targetIds.Except(knownTargetIds);
            IEnumerable<string> onlyTargetInLog = knownTargetIds.Except(targetIds);

            foreach (string unknownTargetId in onlyTargetInPos)
            {
                RalsatraMessage message = new RalsatraMessage(MessageKeys.Msg_PlateFileTargetIdNotFoundInLogs, unknownTargetId);
                warnings.Add(message);
            }

            foreach (string unknownTargetId in onlyTargetInLog)
            {
                RalsatraMessage message = new RalsatraMessage(MessageKeys.Msg_PlateFileTargetIdNotFoundInPos, unknownTargetId);
                warnings.Add(message);
            }

            // Do the same using issues instead of kits
            IEnumerable<IssueLink> issueLinks = plateFile.PlateContent.Positions.SelectMany(pos => pos.Content.IssueLinks);
            // Issue links are matched against the logs' issues by IssueId only; which step raised
            // an issue plays no part.
            IEnumerable<string> issueIdsLinksInPos = issueLinks.Distinct().Select(x => x.IssueId);
            IEnumerable<ProcessStepIssue> processStepIssuesLog = plateFile.ProcessHistory.SelectMany(Log => Log.Issues).Distinct();
            // Materialized once because both Except calls below enumerate it.
            IEnumerable<string> issueIdsInLog = processStepIssuesLog.Select(k => k.IssueId).Distinct().ToArray();

            IEnumerable<string> issueNotInLogs = issueIdsLinksInPos.Except(issueIdsInLog);
            IEnumerable<string> issueNotInPos = issueIdsInLog.Except(issueIdsLinksInPos);

            foreach (string unknownIssueId in issueNotInLogs)
            {
                RalsatraMessage message = new RalsatraMessage(MessageKeys.Msg_PlateFileIssueIdNotFoundInLogs, unknownIssueId);
                warnings.Add(message);
            }

            foreach (string unknownIssueId in issueNotInPos)
            {
                RalsatraMessage message = new RalsatraMessage(MessageKeys.Msg_PlateFileIssueIdNotFoundInPos, unknownIssueId);
                warnings.Add(message);
            }

            return (previousWarningCount == warnings.Count);
        }

        /// <summary>
        /// Check the internal consistency of the rack file. No external sources,
        /// like log information, is required for this check.
        /// Missing information which is required by the rack file itself is reported as error.
        /// Information which is found but mismatches the rack file content is reported as warning.
        /// </summary>
        /// <param name="plateFile">The rack model.</param>
        /// <param name="warnings">List where following warnings are reported:<br/>
        /// (1) Arbitrary informative data<br/>
        /// (2) Data values which are in an unexpected range, but which are not critical.<br/>
        /// </param>
        /// <param name="errors">List where following errors are reported:<br/>
        /// (1) Data values which are in an unexpected range.<br/>
        /// (2) Missing required information.<br/>
        /// </param>
        /// <returns>
        ///   <c>true</c>, if no problems occurred;<br/>
        ///   <c>false</c>, if at least one inconsistency has been found.
        /// </returns>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Ralsatra.ApplicationFramework.Internationalization.StringFormatter.Format(System.Globalization.CultureInfo,System.String,System.Object[])", Justification = "AbCd: A technical string, not intended to be localized")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "AbCd: not part of application localization", MessageId = "Ralsatra.ApplicationFramework.Internationalization.StringFormatter.Format(System.String,System.Object[])")]
        public bool CheckConsistency(PlateFile plateFile, List<RalsatraMessageBase> warnings, List<RalsatraMessageBase> errors)
        {
            // Only warnings added by this call decide the result; errors added here leave it
            // unchanged, and callers in this class inspect the errors list directly instead.
            int previousWarningCount = warnings.Count;

            // The alignment decides which size rules apply below; each Check adds a message only
            // when its condition is false.
            LabwareAlignment alignment = plateFile.PhysicalLayout.Layout.Alignment;
            uint numCols = plateFile.PhysicalLayout.Layout.NumberOfColumns;
            uint numRows = plateFile.PhysicalLayout.Layout.NumberOfRows;
            uint numPos = plateFile.PhysicalLayout.Layout.NumberOfPositions;

            switch (alignment)
            {
                // A rectangular layout needs both dimensions, and the position count should equal
                // their product, e.g. 8 rows by 12 columns gives 96; a mismatch is only a warning.
                case LabwareAlignment.Rectangular:
                    Check(numCols != 0, "NumberOfColumns", numCols, MessageKeys.Msg_PlateFileInvalidValue, errors);
                    Check(numRows != 0, "NumberOfRows", numRows, MessageKeys.Msg_PlateFileInvalidValue, errors);
                    Check(numPos == (numCols * numRows), "NumberOfPositions", numPos, MessageKeys.Msg_PlateFileInvalidValue, warnings);
                    break;

                // Irregular layouts have no grid, so columns and rows must be zero, while a
                // nonzero position count is expected.
                case LabwareAlignment.Irregular:
                    Check(numCols == 0, "NumberOfColumns", numCols, MessageKeys.Msg_PlateFileInvalidValue, errors);
                    Check(numRows == 0, "NumberOfRows", numRows, MessageKeys.Msg_PlateFileInvalidValue, errors);
                    Check(!(numPos == 0), "NumberOfPositions", numPos, MessageKeys.Msg_PlateFileInvalidValue, warnings);
                    break;

                // Unknown layouts carry no size at all; all three values must be zero.
                case LabwareAlignment.Unknown:
                    Check(numCols == 0, "NumberOfColumns", numCols, MessageKeys.Msg_PlateFileInvalidValue, errors);
                    Check(numRows == 0, "NumberOfRows", numRows, MessageKeys.Msg_PlateFileInvalidValue, errors);
                    Check(numPos == 0, "NumberOfPositions", numPos, MessageKeys.Msg_PlateFileInvalidValue, warnings);
                    break;

                // Any other numeric enum value aborts the whole check with an exception carrying
                // the raw value, rather than adding a list entry.
                default:
                    RalsatraMessage qiaMsg = new RalsatraMessage(MessageKeys.Msg_PlateFileUnknownAlignment, (int)alignment);
                    throw new RalsatraException(qiaMsg);
            }

            // All position checks are skipped when the position list is null.
            var positions = plateFile.PlateContent.Positions;
            if (positions != null)
            {
                // Repeated indices and labels are only warnings here; CheckItemsUniqueness reports
                // the same duplicates again under its own message keys when it runs.
                CheckNoDuplicates(positions, p => p.Index, "Index", warnings);
                CheckNoDuplicates(positions, p => p.Label, "Label", warnings);

                // Builds names such as Position[5].Content.Volume from the position's Index, not
                // from its place in the list.
                Func<Position, string, string> FormatProp =
                    (pos, property) => StringFormatter.Format(CultureInfo.InvariantCulture, "Position[{0}].{1}", pos.Index, property);

                foreach (var position in positions)
                {
                    // Index is checked only against the declared position count, as an upper
                    // bound, and a violation is a warning.
                    Check(position.Index <= numPos, "Position.Index", position.Index, MessageKeys.Msg_PlateFileInvalidValue, warnings);
                    // Negative volume is an error; a missing concentration is allowed, but a
                    // present one must be non-negative and have a unit.
                    Check(position.Content.Volume >= 0, FormatProp(position, "Content.Volume"), position.Content.Volume, MessageKeys.Msg_PlateFileInvalidValue, errors);

                    if (position.Content.Concentration != null)
                    {
                        Check(position.Content.Concentration.Value >= 0, FormatProp(position, "Content.Concentration.Volume"), position.Content.Concentration.Value, MessageKeys.Msg_PlateFileInvalidValue, errors);
                        // A blank unit is reported with the literal <empty> as its value.
                        Check(position.Content.Concentration.Unit.Length > 0, FormatProp(position, "Content.Concentration.Unit"), "<empty>", MessageKeys.Msg_PlateFileInvalidValue, errors);
                    }

                    // Rows and columns are 1-based in a rectangular grid: zero is an error, while
                    // a value beyond the declared size is only a warning, e.g. row 9 on an 8-row
                    // plate.
                    if (alignment == LabwareAlignment.Rectangular)
                    {
                        Check(position.Row >= 1, FormatProp(position, nameof(position.Row)), position.Row, MessageKeys.Msg_PlateFileInvalidValue, errors);
                        Check(position.Row <= numRows, FormatProp(position, nameof(position.Row)), position.Row, MessageKeys.Msg_PlateFileInvalidValue, warnings);

                        Check(position.Column >= 1, FormatProp(position, nameof(position.Column)), position.Column, MessageKeys.Msg_PlateFileInvalidValue, errors);
                        Check(position.Column <= numCols, FormatProp(position, nameof(position.Column)), position.Column, MessageKeys.Msg_PlateFileInvalidValue, warnings);
                    }
                    else
                    {
                        // Without a grid, any nonzero row or column is an error.
                        Check(position.Row == 0, FormatProp(position, nameof(position.Row)), position.Row, MessageKeys.Msg_PlateFileInvalidValue, errors);
                        Check(position.Column == 0, FormatProp(position, nameof(position.Column)), position.Column, MessageKeys.Msg_PlateFileInvalidValue, errors);
                    }
                }
            }

            return (previousWarningCount == warnings.Count);
        }

        /// <summary>
        /// - Check duplicate entries in OtherInfo sections.
        /// </summary>
        /// <param name="plateFile">Rack model</param>
        /// <param name="errors">List where following errors are reported:<br/>
        /// (1) duplicate entries in OtherInfo sections.<br/>
        /// </param>
        /// <remarks>
        /// The results of this check depend on the application type (read/write).
        /// Required on read only, because final code wouldn't know what entries are permitted in OtherInfo. On write site
        /// this is easy to define because the caller should know well, what data he wants to store and what he wants to retrieve.
        /// </remarks>
        public bool CheckOtherInfo(PlateFile plateFile, List<RalsatraMessageBase> errors)
        {
            // Errors are counted before and after, so the result reflects only duplicates found by
            // this call.
            int previousErrorCount = errors.Count;

            // Every OtherInfo list in the model is visited; the path string names where a
            // duplicate was found but leaves out list positions.
            CheckNoDuplicateInOtherInfo(plateFile.OtherInfo, errors, "PlateFile.OtherInfo");

            foreach (var modification in plateFile.Modifications)
            {
                CheckNoDuplicateInOtherInfo(modification.OtherInfo, errors, "PlateFile.Modifications.OtherInfo");
                foreach (var reference in modification.References)
                {
                    CheckNoDuplicateInOtherInfo(reference.OtherInfo, errors, "PlateFile.Modifications.References.OtherInfo");
                }
            }

            CheckNoDuplicateInOtherInfo(plateFile.PhysicalLayout.OtherInfo, errors, "PlateFile.PhysicalLayout.OtherInfo");
            CheckNoDuplicateInOtherInfo(plateFile.PhysicalLayout.Layout.OtherInfo, errors, "PlateFile.PhysicalLayout.Layout.OtherInfo");

            CheckNoDuplicateInOtherInfo(plateFile.PlateContent.OtherInfo, errors, "PlateFile.PlateContent.OtherInfo");
            // Each position contributes its own list, its content's list, the optional
            // concentration's list and those of every origin, kit id, target id and issue link.
            foreach (var position in plateFile.PlateContent.Positions)
            {
                CheckNoDuplicateInOtherInfo(position.OtherInfo, errors, "PlateFile.PlateContent.Position.OtherInfo");
                CheckNoDuplicateInOtherInfo(position.Content.OtherInfo, errors, "PlateFile.PlateContent.Position.Content.OtherInfo");
                if (position.Content.Concentration != null)
                {
                    CheckNoDuplicateInOtherInfo(position.Content.Concentration.OtherInfo, errors, "PlateFile.PlateContent.Position.Content.Concentration.OtherInfo");
                }
                foreach (var origin in position.Content.Origins)
                {
                    CheckNoDuplicateInOtherInfo(origin.OtherInfo, errors, "PlateFile.PlateContent.Position.Content.Origin.OtherInfo");
                }
                foreach (var kitId in position.Content.KitIds)
                {
                    CheckNoDuplicateInOtherInfo(kitId.OtherInfo, errors, "PlateFile.PlateContent.Position.Content.Kit.OtherInfo");
                }
                foreach (var targetId in position.Content.TargetIds)
                {
                    CheckNoDuplicateInOtherInfo(targetId.OtherInfo, errors, "PlateFile.PlateContent.Position.Content.Target.OtherInfo");
                }
                foreach (var issueLink in position.Content.IssueLinks)
                {
                    CheckNoDuplicateInOtherInfo(issueLink.OtherInfo, errors, "PlateFile.PlateContent.Position.Content.IssueLink.OtherInfo");
                }
            }

            foreach (var log in plateFile.ProcessHistory)
            {
                CheckNoDuplicateInOtherInfo(log.OtherInfo, errors, "PlateFile.ProcessHistory.ProcessLog.OtherInfo");
                CheckNoDuplicateInOtherInfo(log.MetaData.OtherInfo, errors, "PlateFile.ProcessHistory.ProcessLog.MetaData.OtherInfo");

                foreach (var step in log.ProcessSteps)
                {
                    CheckNoDuplicateInOtherInfo(step.OtherInfo, errors, "PlateFile.ProcessHistory.ProcessLog.ProcessStep.OtherInfo");

                    // The variable is declared before the lambda is assigned so the lambda can
                    // call itself for nested sub-steps.
                    Func<ProcessStep, IEnumerable<ProcessStep>> flattener = null;
                    // Yields the step followed by all its descendants depth first: a step S with
                    // sub-steps A (holding A1) and B gives S, A, A1, B; a null SubSteps list
                    // counts as empty.
                    flattener = (t) => (new ProcessStep[] { t }).Concat(t.SubSteps == null ? Enumerable.Empty<ProcessStep>() : t.SubSteps.SelectMany(child => flattener(child)));
                    var subSteps = flattener(step);

                    foreach (var subStep in subSteps)
                    {
                        CheckNoDuplicateInOtherInfo(subStep.OtherInfo, errors, "PlateFile.ProcessHistory.ProcessLog.ProcessStep.Substep[...].OtherInfo");
                    }
                }

                foreach (var issue in log.Issues)
                {
                    CheckNoDuplicateInOtherInfo(issue.OtherInfo, errors, "PlateFile.ProcessHistory.ProcessLog.ProcessStepIssue.OtherInfo");
                }
            }

            return (previousErrorCount == errors.Count);
        }

        /// <summary>
        /// Item uniqueness check.
        /// </summary>
        /// <param name="plateFile">Rack model</param>
        /// <param name="errors">List where following errors are reported: duplicate items.<br/></param>
        /// <returns>
        ///   <c>true</c>  no duplicate item was found;<br/>
        ///   <c>false</c> otherwise.
        /// </returns>
        public bool CheckItemsUniqueness(PlateFile plateFile, List<RalsatraMessageBase> errors)
        {
            // The non-short-circuiting &= runs all nine checks and collects their messages even
            // after one has failed.
            bool allOk = true;

            allOk &= CheckModificationTimestampUniqueness(plateFile, errors);
            allOk &= CheckPositionIndexUniqueness(plateFile, errors);
            allOk &= CheckPositionLabelUniqueness(plateFile, errors);
            allOk &= CheckPositionRowColumnUniqueness(plateFile, errors);
            allOk &= CheckPositionKitIdUniqueness(plateFile, errors);
            allOk &= CheckPositionTargetIdUniqueness(plateFile, errors);
            allOk &= CheckProcessLogIdUniqueness(plateFile, errors);
            allOk &= CheckProcessStepIssueIdUniqueness(plateFile, errors);
            allOk &= CheckProcessStepIndexUniqueness(plateFile, errors);

            return allOk;
        }

        /// <summary>
        /// Check uniqueness of the modification entries in the LabwareFile.
        /// </summary>
        /// <param name="plateFile">Rack model</param>
        /// <param name="errors">List where following errors are reported: duplicate entries in the modification list.<br/></param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "AbCd: A technical string, not intended to be localized", MessageId = "Ralsatra.ApplicationFramework.Internationalization.StringFormatter.Format(System.Globalization.CultureInfo,System.String,System.Object[])")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Ralsatra.ApplicationFramework.Internationalization.StringFormatter.Format(System.String,System.Object[])", Justification = "AbCd: Not part of application localization")]
        public bool CheckModificationTimestampUniqueness(PlateFile plateFile, List<RalsatraMessageBase> errors)
        {
            // Two modifications count as duplicates only when timestamp and comment both match as
            // rendered in the current culture; the same timestamp with different comments passes.
            bool noWarningsOccurred = ReportDuplicates(
                    plateFile.Modifications,
                    (m => StringFormatter.Format(CultureInfo.CurrentCulture,
                                                 "{0}, {1}",
                                                 m.TimeStamp.ToString(CultureInfo.CurrentCulture),
                                                 m.Comment)),
                    MessageKeys.Msg_DuplicateModificationTimeStamp,
                    errors);
            return noWarningsOccurred;
        }

        /// <summary>
        /// Check uniqueness of the position entries in the LabwareFile.
        /// </summary>
        /// <param name="plateFile">Rack model</param>
        /// <param name="errors">List where following errors are reported: duplicate entries in the position list.<br/></param>
        public bool CheckPositionIndexUniqueness(PlateFile plateFile, List<RalsatraMessageBase> errors)
        {
            bool noWarningsOccurred =
                ReportDuplicates(
                    plateFile.PlateContent.Positions,
                    p => p.Index,
                    MessageKeys.Msg_DuplicatePositionIndex,
                    errors);
            return noWarningsOccurred;
        }

        /// <summary>
        /// Check uniqueness of the position entries in the LabwareFile.
        /// </summary>
        /// <param name="plateFile">Rack model</param>
        /// <param name="errors">List where following errors are reported: duplicate entries in the position list.<br/></param>
        public bool CheckPositionLabelUniqueness(PlateFile plateFile, List<RalsatraMessageBase> errors)
        {
            bool noWarningsOccurred =
                ReportDuplicates(
                    plateFile.PlateContent.Positions,
                    p => p.Label,
                    MessageKeys.Msg_DuplicatePositionLabel,
                    errors);
            return noWarningsOccurred;
        }

        /// <summary>
        /// Check uniqueness of the position entries in the LabwareFile.
        /// </summary>
        /// <param name="plateFile">Rack model</param>
        /// <param name="errors">List where following errors are reported: duplicate entries in the position list.<br/></param>
        public bool CheckPositionRowColumnUniqueness(PlateFile plateFile, List<RalsatraMessageBase> errors)
        {
            // Row and column pairs are compared only for rectangular layouts, since for the others
            // the || short-circuits and returns true; tuples compare by value, so (1,2) twice is a
            // duplicate while (1,2) and (2,1) are not.
            bool noWarningsOccurred =
                ((plateFile.PhysicalLayout.Layout.Alignment != LabwareAlignment.Rectangular) ||
                 ReportDuplicates(
                    plateFile.PlateContent.Positions,
                    p => new Tuple<uint, uint>(p.Row, p.Column),
                    MessageKeys.Msg_DuplicatePositionRowCol,
                    errors));
            return noWarningsOccurred;
        }

        /// <summary>
        /// Check uniqueness of the position entries in the LabwareFile.
        /// </summary>
        /// <param name="plateFile">Rack model</param>
        /// <param name="errors">List where following errors are reported: duplicate entries in the position list.<br/></param>
        public bool CheckPositionKitIdUniqueness(PlateFile plateFile, List<RalsatraMessageBase> errors)
        {
            // Kit ids need only be unique within one position; the same kit id on several
            // positions passes.
            bool noWarningsOccurred = true;

            foreach (Position position in plateFile.PlateContent.Positions)
            {
                bool noWarningInPosition = ReportDuplicates(
                        position.Content.KitIds,
                        new Func<KitId, string>(k => k.Id),
                        MessageKeys.Msg_DuplicatePositionKitId,
                        errors);
                noWarningsOccurred &= noWarningInPosition;
            }
            return noWarningsOccurred;
        }

        /// <summary>
        /// Check uniqueness of the position entries in the LabwareFile.
        /// </summary>
        /// <param name="plateFile">Rack model</param>
        /// <param name="errors">List where following errors are reported: duplicate entries in the position list.<br/></param>
        public bool CheckPositionTargetIdUniqueness(PlateFile plateFile, List<RalsatraMessageBase> errors)
        {
            // Same per-position rule for target ids; repeats across positions pass.
            bool noWarningsOccurred = true;

            foreach (Position position in plateFile.PlateContent.Positions)
            {
                bool noWarningInPosition = ReportDuplicates(
                        position.Content.TargetIds,
                        new Func<TargetId, string>(T => T.Id),
                        MessageKeys.Msg_DuplicatePositionTargetId,
                        errors);
                noWarningsOccurred &= noWarningInPosition;
            }
            return noWarningsOccurred;
        }

        /// <summary>
        /// Check uniqueness of the process log entries in the LabwareFile.
        /// </summary>
        /// <param name="plateFile">Rack model</param>
        /// <param name="errors">List where following errors are reported: duplicate entries in the process history.<br/></param>
        public bool CheckProcessLogIdUniqueness(PlateFile plateFile, List<RalsatraMessageBase> errors)
        {
            // LogId must be unique across the whole process history.
            bool noWarningsOccurred =
                ReportDuplicates(
                    plateFile.ProcessHistory,
                    log => log.LogId,
                    MessageKeys.Msg_DuplicateLogId,
                    errors);
            return noWarningsOccurred;
        }

        /// <summary>
        /// Check uniqueness of the process step issue entries in the LabwareFile.
        /// </summary>
        /// <param name="plateFile">Rack model</param>
        /// <param name="errors">List where following errors are reported: duplicate entries in the issue lists.<br/></param>
        public bool CheckProcessStepIssueIdUniqueness(PlateFile plateFile, List<RalsatraMessageBase> errors)
        {
            // Issue ids are compared within each log separately, so two logs may reuse an issue
            // id.
            bool noWarningsOccurred = true;

            foreach (ProcessLog log in plateFile.ProcessHistory)
            {
                bool noWarningInLog = ReportDuplicates(
                        log.Issues,
                        new Func<ProcessStepIssue, string>(I => I.IssueId),
                        MessageKeys.Msg_DuplicateLogIssueId,
                        errors);
                noWarningsOccurred &= noWarningInLog;
            }
            return noWarningsOccurred;
        }

        /// <summary>
        /// Check uniqueness of the process step entries in the LabwareFile.
        /// </summary>
        /// <param name="plateFile">Rack model</param>
        /// <param name="errors">List where following errors are reported: duplicate entries in the process step lists.<br/></param>
        public bool CheckProcessStepIndexUniqueness(PlateFile plateFile, List<RalsatraMessageBase> errors)
        {
            // Only each log's top-level steps are compared by Index; sub-steps are not included.
            bool noWarningsOccurred = true;

            foreach (ProcessLog log in plateFile.ProcessHistory)
            {
                bool noWarningInLog = ReportDuplicates(
                        log.ProcessSteps,
                        new Func<ProcessStep, uint>(s => s.Index),
                        MessageKeys.Msg_DuplicateProcessStepIndex,
                        errors);
                noWarningsOccurred &= noWarningInLog;
            }
            return noWarningsOccurred;
        }

        /// <summary> Check that all relevant texts have a value, i.e. are not empty</summary>
        /// <param name="plateFile">Rack model</param>
        /// <param name="errors">List where following errors are reported: missing non-empty strings.</param>
        /// <returns>
        ///   <c>true</c>  no errors where reported;<br/>
        ///   <c>false</c> otherwise.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", Justification = "AbCd: phrase is intended", MessageId = "ProcessLog")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", Justification = "AbCd: phrase is intended", MessageId = "ProcessStep")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "AbCd: Not part of a localized string", MessageId = "Ralsatra.ApplicationFramework.Internationalization.StringFormatter.Format(System.Globalization.CultureInfo,System.String,System.Object[])")]
        public bool CheckDataCompleteness(PlateFile plateFile, List<RalsatraMessageBase> errors)
        {
            // The result compares error counts before and after, so earlier entries do not affect
            // it.
            int errorCountBefore = errors.Count;

            // Each required text is checked on its own, so one model can yield many missing-value
            // errors.
            CheckStringContainsText(nameof(plateFile.PlateId), plateFile.PlateId, errors);
            CheckStringContainsText(nameof(plateFile.Description), plateFile.Description, errors);

            int posCount = 0;
            foreach (var position in plateFile.PlateContent.Positions)
            {
                // The prefix uses the running list position, not Position.Index, so the first
                // position is Position[0] whatever its index.
                string prefix = StringFormatter.Format(CultureInfo.InvariantCulture, "Position[{0}].", posCount++);

                CheckStringContainsText(prefix + nameof(position.Label), position.Label, errors);
                CheckStringContainsText(prefix + "Content.ContentId", position.Content.ContentId, errors);
                CheckStringContainsText(prefix + "Content.LiquidType", position.Content.LiquidType, errors);
            }

            int modCount = 0;
            foreach (Modification modification in plateFile.Modifications)
            {
                string prefix = StringFormatter.Format(CultureInfo.InvariantCulture, "Modification[{0}].", modCount++);
                CheckStringContainsText(prefix + nameof(modification.Operator), modification.Operator, errors);
                CheckStringContainsText(prefix + nameof(modification.System), modification.System, errors);
                CheckStringContainsText(prefix + nameof(modification.SerialNumber), modification.SerialNumber, errors);
                CheckStringContainsText(prefix + nameof(modification.Software), modification.Software, errors);
                CheckStringContainsText(prefix + nameof(modification.SoftwareVersion), modification.SoftwareVersion, errors);

                int refCount = 0;
                foreach (Reference reference in modification.References)
                {
                    // Reference fields nest under their modification, e.g.
                    // Modification[1].Reference[0].Name.
                    string rpref = StringFormatter.Format(CultureInfo.InvariantCulture, "{0}Reference[{1}].", prefix, refCount++);
                    CheckStringContainsText(rpref + nameof(reference.Name), reference.Name, errors);
                    CheckStringContainsText(rpref + nameof(reference.Type), reference.Type, errors);
                    CheckStringContainsText(rpref + nameof(reference.Comment), reference.Comment, errors);
                }
            }

            // nameof yields only the last identifier, so these are reported as LabwareName and
            // LabwareType with no path.
            CheckStringContainsText(nameof(plateFile.PhysicalLayout.LabwareName), plateFile.PhysicalLayout.LabwareName, errors);
            CheckStringContainsText(nameof(plateFile.PhysicalLayout.LabwareType), plateFile.PhysicalLayout.LabwareType, errors);

            int logCount = 0;
            foreach (ProcessLog log in plateFile.ProcessHistory)
            {
                string log_prefix = StringFormatter.Format(CultureInfo.InvariantCulture, "ProcessLog[{0}].", logCount++);
                CheckStringContainsText(log_prefix + nameof(log.LogId), log.LogId, errors);
                CheckStringContainsText(log_prefix + nameof(log.Name), log.Name, errors);

                int stepCount = 0;
                // Only top-level step names are checked; sub-step names are not.
                foreach (var step in log.ProcessSteps)
                {
                    string step_prefix = StringFormatter.Format(CultureInfo.InvariantCulture, "{0}ProcessStep[{1}].", log_prefix, stepCount++);
                    CheckStringContainsText(step_prefix + nameof(step.Name), step.Name, errors);
                }

                // Metadata fields take the log's prefix, e.g. ProcessLog[2].MetaData.SerialNumber.
                string meta_prefix = log_prefix + "MetaData.";
                CheckStringContainsText(meta_prefix + nameof(log.MetaData.GeneratingSystem), log.MetaData.GeneratingSystem, errors);
                CheckStringContainsText(meta_prefix + nameof(log.MetaData.SerialNumber), log.MetaData.SerialNumber, errors);
                CheckStringContainsText(meta_prefix + nameof(log.MetaData.Software), log.MetaData.Software, errors);
                CheckStringContainsText(meta_prefix + nameof(log.MetaData.SoftwareVersion), log.MetaData.SoftwareVersion, errors);
                CheckStringContainsText(meta_prefix + nameof(log.MetaData.Description), log.MetaData.Description, errors);
            }

            int errorCountAfter = errors.Count;

            return errorCountAfter == errorCountBefore;
        }

        #endregion

        #region Private helper methods

        /// <summary>
        /// Null, empty and whitespace-only text all count as missing and add one message naming the
        /// field.
        /// </summary>
        private bool CheckStringContainsText(string name, string text, List<RalsatraMessageBase> errors)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                errors.Add(new RalsatraMessage(MessageKeys.Msg_FieldContainsNoValue, name));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Groups elements by the selected key and adds one message for each key seen more than
        /// once, carrying the key text and its count; indices 1, 2, 2, 3, 3, 3 give two messages,
        /// for 2 with count 2 and for 3 with count 3.
        /// </summary>
        private bool ReportDuplicates<Type, TAttributeType>(IEnumerable<Type> elements, Func<Type, TAttributeType> expr, MessageKey msgKey, List<RalsatraMessageBase> errors) where Type : class
        {
            // The query is deferred, so the loop and the count below each evaluate the grouping
            // again.
            var duplicates =
                    elements.GroupBy(t => expr(t)).Where(g => g.Count() > 1);
            foreach (var duplicateGroup in duplicates)
            {
                RalsatraMessage message = new RalsatraMessage(msgKey, duplicateGroup.Key.ToString(), duplicateGroup.Count());
                errors.Add(message);
            }

            bool noWarningsOccurred = duplicates.Count() == 0;

            return noWarningsOccurred;
        }

        /// <summary>
        /// Validates the file against the embedded schema, deserializes it into the model and runs
        /// the load-time checks; returns null when reading or validation fails or when the errors
        /// list is non-empty afterwards.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "AbCd: Problem is handled via return value.")]
        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", Justification = "EfGh: Code is consistent; probably a bug in FxCop.")]
        protected PlateFile LoadAndValidate(string fileName, List<RalsatraMessageBase> warnings, List<RalsatraMessageBase> errors)
        {
            // Runs before the try below, so a missing schema resource escapes as a
            // RalsatraException and is handled by LoadPlateFile.
            XmlReader reader = GetSchemaReaderFromResources(PlateFileSchema);
            XmlSchemaSet schemaSet = new XmlSchemaSet();

            // Add the schema to the collection.
            schemaSet.Add(null, reader);

            // Configure XML reader to validate plate file
            XmlReaderSettings settings = new XmlReaderSettings()
            {
                ConformanceLevel = ConformanceLevel.Document,
                IgnoreComments = true,
                ValidationType = ValidationType.Schema,
                ValidationFlags = XmlSchemaValidationFlags.ProcessIdentityConstraints |
                                  XmlSchemaValidationFlags.ReportValidationWarnings,
                Schemas = schemaSet,
                CloseInput = false,
                CheckCharacters = true,
            };

            // ProcessIdentityConstraints adds the schema's key and uniqueness constraints to
            // validation, and CloseInput false leaves closing the stream to its own using block.
            try
            {
                // Open the plate file
                using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    // Create the validating reader.
                    using (XmlReader xmlReader = XmlReader.Create(stream, settings))
                    {
                        // Read the whole file to validate it against the schema (raises XmlSchemaException on problems)
                        while (xmlReader.Read())
                        {
                        }

                        // The stream is rewound so the serializer reads from the start; validation
                        // and deserialization are two full passes over the same open file.
                        stream.Position = 0;

                        // Read data
                        XmlSerializer serializer = new XmlSerializer(typeof(PlateFile));
                        // Deserialization reads the raw stream, not the validating reader, so it
                        // depends on the first pass having already thrown for invalid content.
                        PlateFile info = (PlateFile)serializer.Deserialize(stream);
                        stream.Close();

                        // Only CheckConsistency and CheckOtherInfo write to errors here; reference
                        // mismatches, duplicate items and signature problems go to warnings and do
                        // not reject the file, and an unknown alignment thrown by CheckConsistency
                        // is caught below as a read failure.
                        CheckReferences(info, warnings);
                        CheckConsistency(info, warnings, errors);
                        CheckItemsUniqueness(info, warnings);
                        CheckTalritroSignature(fileName, warnings);
                        CheckOtherInfo(info, errors);

                        // Check if errors occurred
                        if (errors.Any())
                        {
                            // Reject any plate file if errors
                            info = null;
                        }

                        return info;
                    }
                }
            }
            catch (XmlSchemaException xsdEx)
            {
                // Schema validation failures carry a line and column for the message; malformed
                // XML raises XmlException instead, which is not an XmlSchemaException and is
                // reported by the general catch.
                RalsatraMessage message = new RalsatraMessage(MessageKeys.Msg_PlateFileXmlValidationFailed,
                    fileName, xsdEx.LineNumber, xsdEx.LinePosition, MessageFromException(xsdEx));
                errors.Add(message);
            }
            catch (Exception ex)
            {
                // Also covers a missing or locked file and failures in the deserializer or in the
                // checks above.
                RalsatraMessage message = new RalsatraMessage(MessageKeys.Msg_CouldNotReadPlateFile, fileName, MessageFromException(ex));
                errors.Add(message);
            }

            return null;
        }

        protected static bool CheckTalritroSignature(string fileName, List<RalsatraMessageBase> warnings)
        {
            // Verify Digital Signature
            try
            {
                // A failed verification and a missing signature both add a warning and return
                // false; any other exception from the signer passes to the caller, which during
                // loading is LoadAndValidate's general catch.
                TalritroSignerService qsService = new TalritroSignerService();
                if (!qsService.VerifySignature(fileName))
                {
                    RalsatraMessage message = new RalsatraMessage(MessageKeys.Msg_InvalidTalriTroSignature, fileName);
                    warnings.Add(message);
                    return false;
                }
            }
            catch (SignatureNotFoundException)
            {
                // No sign found
                RalsatraMessage message = new RalsatraMessage(MessageKeys.Msg_MissingTalriTroSignature, fileName);
                warnings.Add(message);
                return false;
            }

            return true;
        }

        protected static string GetTalritroChecksumLine(string text)
        {
            var qsService = new TalritroSignerService();
            // Produces the trailer line that SavePlateFile appends, computed from the serialized
            // XML text.
            string signatureHex = qsService.GetTalriTroSignatureLine(text);
            return signatureHex;
        }

        protected static XmlReader GetSchemaReaderFromResources(string schemaName)
        {
            // Searches the assembly that defines PlateFile and takes the first resource whose name
            // ends with the schema name, ignoring case, so a name like X.Schemas.PlateFile_V1.xsd
            // matches.
            Assembly self = Assembly.GetAssembly(typeof(PlateFile));
            string[] resources = self.GetManifestResourceNames();
            string qualifiedResourceName = resources.FirstOrDefault(name => name.EndsWith(schemaName, StringComparison.CurrentCultureIgnoreCase));

            if (string.IsNullOrEmpty(qualifiedResourceName))
            {
                RalsatraMessage message = new RalsatraMessage(MessageKeys.Msg_PlateFileSchemaNotFound, schemaName);
                throw new RalsatraException(message);
            }

            // The returned reader reads straight from the resource stream and can be consumed
            // once, as LoadAndValidate does when adding it to the schema set.
            Stream stream = self.GetManifestResourceStream(qualifiedResourceName);
            XmlReader reader = XmlReader.Create(stream);

            return reader;
        }

        protected static void CheckNoDuplicateInOtherInfo(List<Base> values, List<RalsatraMessageBase> errors, string name)
        {
            if (values != null)
            {
                // Each repeated Name is reported once, however often it occurs, together with the
                // path of the list.
                var duplicates = values.GroupBy(V => V.Name).Where(g => g.Count() > 1).Select(g => g.Key);

                foreach (var duplicate in duplicates)
                {
                    RalsatraMessage message = new RalsatraMessage(MessageKeys.Msg_DuplicateValueName, duplicate, name);
                    errors.Add(message);
                }

                // Complex entries hold a nested list that is checked recursively with the entry
                // name appended to the path, e.g. PlateFile.OtherInfo.Settings; names need only be
                // unique within one list.
                foreach (var value in values)
                {
                    if (value.IsComplex)
                    {
                        CheckNoDuplicateInOtherInfo((value as Complex).Value, errors, name + '.' + value.Name);
                    }
                }
            }
        }

        [CLSCompliant(false)]
        protected static void CheckNoDuplicates<TAttributeType>(List<Position> posList, Func<Position, TAttributeType> attributeFunc, string attribute, List<RalsatraMessageBase> warnings)
        {
            // Groups positions by the chosen attribute and adds one warning per repeated value,
            // taking the shown value from the group's first position.
            var positions = posList.GroupBy(P => attributeFunc(P)).Where(G => G.Count() > 1);

            if (positions.Any())
            {
                foreach (var pos in positions)
                {
                    RalsatraMessage message = new RalsatraMessage(MessageKeys.Msg_PlateFileDuplicatePositionAttribute, attribute, attributeFunc(pos.First()));
                    warnings.Add(message);
                }
            }
        }

        /// <summary>
        /// Adds a message naming the field and its value when the predicate is false; depending on
        /// the caller the list receives errors or warnings.
        /// </summary>
        protected static void Check<TValueType>(bool predicate, string name, TValueType value, MessageKey msgKey, List<RalsatraMessageBase> warnings)
        {
            if (!predicate)
            {
                RalsatraMessage message = new RalsatraMessage(msgKey, name, value);
                warnings.Add(message);
            }
        }

        protected IEnumerable<string> GetFilesForPattern(IEnumerable<string> directories, string pattern)
        {
            // Searches only the top level of each directory.
            return GetFilesForPattern(directories, pattern, SearchOption.TopDirectoryOnly);
        }

        protected IEnumerable<string> GetFilesForPattern(IEnumerable<string> directories, string pattern, SearchOption option)
        {
            List<string> foundFiles = new List<string>();

            foreach (string directory in directories)
            {
                // Results are copied into a list right away, so a missing or inaccessible
                // directory throws here and not later while the caller enumerates.
                IEnumerable<string> filesInDirectory = Directory.EnumerateFiles(directory, pattern, option);
                foundFiles.AddRange(filesInDirectory);
            }

            return foundFiles;
        }

        protected string GetPlateIdFromFile(string fileName)
        {
            IEnumerable<string> plateIds;
            try
            {
                // The whole file is parsed just to read one attribute; any parse or IO failure
                // becomes a could-not-read RalsatraException with the cause as inner exception,
                // which FindPlateFiles does not skip.
                XDocument doc = XDocument.Load(fileName);
                // Looks for PlateFile elements anywhere in the document, matched by name in no
                // namespace, and collects their PlateId attribute values in document order.
                plateIds = doc.Descendants("PlateFile").Where(PF => PF != null).SelectMany(PF => PF.Attributes("PlateId"), (PF, Id) => new { PF, Id }).Where(g => g.Id != null).Select(g => g.Id.Value);
            }
            catch (Exception ex)
            {
                RalsatraMessage message = new RalsatraMessage(MessageKeys.Msg_CouldNotReadPlateFile, fileName);
                throw new RalsatraException(message, ex);
            }

            // No PlateFile element, no PlateId attribute, or a blank first value all raise the
            // no-plate-id message that FindPlateFiles treats as a file to skip.
            if (plateIds == null || !plateIds.Any() || string.IsNullOrWhiteSpace(plateIds.First()))
            {
                RalsatraMessage message = new RalsatraMessage(MessageKeys.Msg_NoPlateIdInFile, fileName);
                throw new RalsatraException(message);
            }

            // When several PlateFile elements carry an id, only the first is used.
            return plateIds.First();
        }

        protected static string MessageFromException(Exception ex)
        {
            // We need to aggregate all messages, because some exceptions have messages like "an exception occured, see inner exception"
            string msg = ex.Message;

            // Aggregate messages of inner exceptions
            while ((ex = ex.InnerException) != null)
            {
                // Messages are joined outermost first, one per line: a wrapper saying to see the
                // inner exception, around an access-denied error, yields both texts on two lines.
                msg += Environment.NewLine + ex.Message;
            }

            return msg;
        }

        /// <summary>
        /// Reports UTF-8 as its encoding so that XmlSerializer writes encoding="utf-8" in the XML
        /// declaration, matching the UTF-8 file SavePlateFile writes; formatting uses the invariant
        /// culture.
        /// </summary>
        protected sealed class Utf8StringWriter : StringWriter
        {
            public Utf8StringWriter() : base(CultureInfo.InvariantCulture)
            {
            }

            public override Encoding Encoding
            {
                get
                {
                    return Encoding.UTF8;
                }
            }
        }
        #endregion
    }
}
