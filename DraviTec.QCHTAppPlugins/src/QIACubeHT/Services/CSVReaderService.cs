/*
 * Turns a comma-separated sample file into a list of SampleTO objects and keeps the messages for
 * any problem it finds. ParseCSV reads the whole file and removes every character the configured
 * encoding cannot represent. It splits the text into non-empty lines, takes the first as the
 * header, and maps each later line to a sample through the recursive ParseLine. Any invalid row or
 * exception stops the parse and leaves an empty list. The reason is kept in the error list, which
 * GetErrorList returns until the next ParseCSV call replaces it.
 */
#define CODE_ANALYSIS
#pragma warning disable 1591

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Text;

    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Unity.InterceptionExtension;

    using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;

    using DraviTec.Common.ObjectModel.Worktable;

    using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;

    using resources = DraviTec.QCHTAppPlugins.QIACubeHT.Resources;

    /// <summary>
    /// Implementation of CSV reader that converts data from CSV file to Sample TO List.
    /// </summary>
    /// <seealso cref="Ralsatra.ApplicationFramework.Foundation.Composite.Services.ServiceBase" />
    /// <seealso cref="DraviTec.QCHTAppPlugins.QIACubeHT.Services.ICSVReaderService" />
    public class CSVReaderService : ServiceBase, ICSVReaderService
    {
        /// <summary>
        /// The error list.
        /// </summary>
        private List<RalsatraMessageBase> errorList;

        /// <summary>
        /// Initializes a new instance of the <see cref="CSVReaderService"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="logger">The logger.</param>
        public CSVReaderService(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger)
            : base(eventAggregator, logger)
        {
        }

        /// <summary>
        /// Parses the CSV file and converts it to sample TO List.
        /// </summary>
        /// <param name="path">The path of the file.</param>
        /// <returns>Returns Sample TO</returns>
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", Justification = "xy:The locals are not required to be used further.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "XY : Required.")]
        [Tag("ServiceCall")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "QZ: All other exceptions are handled the same way.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Technical need.")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Technical need.")]
        public List<SampleTO> ParseCSV(string path)
        {
            var sampleTubeTOList = new List<SampleTO>();
            // A fresh list on each call keeps errors from an earlier file out of this result.
            // Until ParseCSV has run once, the field is null, so GetErrorList returns null.
            this.errorList = new List<RalsatraMessageBase>();
            try
            {
                // The empty replacement fallbacks drop, rather than substitute, any character the
                // encoding cannot encode or decode.
                Encoding enc = Encoding.GetEncoding(ConfigurationSettings.FELEASE_COMPATIBLE_CSV_ENCODING, new EncoderReplacementFallback(string.Empty), new DecoderReplacementFallback(string.Empty));

                var dataString = File.ReadAllText(path);
                var sampleData = new List<string>();
                // Encoding to bytes and decoding back removes unrepresentable characters from the
                // text: "Ab€" becomes "Ab" when the encoding has no mapping for €.
                var nBytes = new byte[enc.GetByteCount(dataString)];
                enc.GetBytes(dataString, 0, dataString.Length, nBytes, 0);
                var newDataString = enc.GetString(nBytes);
                // Both newline characters act as separators, and empty entries are removed, so
                // CRLF pairs and blank lines yield no records. A whitespace-only line still
                // survives as a record.
                var data = newDataString.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                int currentLine = 1;
                List<string> header = new List<string>();
                // Trim with this array strips any of these characters, in any order and count,
                // from both ends of a header or key field, not the string as a whole.
                char[] charsToTrim = (string.Empty + '"' + Properties.Resources.CSVHeaderRecord).ToCharArray();
                foreach (var record in data)
                {
                    sampleData = new List<string>();
                    // The first surviving line is always the header, whatever it contains.
                    // currentLine only advances past rows that were accepted.
                    if (currentLine == 1)
                    {
                        header = record.Split(new[] { ',' }).Select(f => f.Trim(charsToTrim)).ToList();
                    }
                    else
                    {
                        sampleData = this.ParseLine(sampleData, record);
                        // A whitespace-only row gives no fields and fails here. A header lacking
                        // the sample name or tube label column fails on the first data row, and
                        // the whole file is rejected.
                        if (sampleData.Count > 0 && header.Contains(Properties.Resources.CSVHeaderSampleName) && header.Contains(Properties.Resources.CSVHeaderTubeLabel))
                        {
                            var sampleTO = new SampleTO();

                            // IndexOf returns the first match, so with duplicate header names the
                            // leftmost column is used. The index cannot be negative here because
                            // the header was checked above.
                            int positionIndex = header.ToList().IndexOf(Properties.Resources.CSVHeaderTubeLabel);
                            // The count check guards against short rows. ParseLine returns at most
                            // five fields, so a mandatory column at header index 5 or beyond
                            // always ends up in the else branch.
                            if (positionIndex >= 0 && sampleData.Count >= positionIndex + 1)
                            {
                                sampleTO.WellPosition = new Position() { Label = sampleData[positionIndex].Trim(charsToTrim) };
                            }
                            else
                            {
                                this.errorList.Add(new RalsatraMessage(resources.ErrorMessages.MessageKeys.CSVMandatoryFields_msg));
                                this.Logger.Log(RalsatraLogLevel.Warning, RalsatraLogCategory.User, new RalsatraMessage(resources.ErrorMessages.MessageKeys.CSVMandatoryFields_msg));
                                sampleTubeTOList.Clear();
                                return sampleTubeTOList;
                            }

                            int sampleNameIndex = header.ToList().IndexOf(Properties.Resources.CSVHeaderSampleName);
                            if (sampleNameIndex >= 0 && sampleData.Count >= sampleNameIndex + 1)
                            {
                                sampleTO.Name = sampleData[sampleNameIndex].Trim(charsToTrim);
                            }
                            else
                            {
                                this.errorList.Add(new RalsatraMessage(resources.ErrorMessages.MessageKeys.CSVMandatoryFields_msg));
                                this.Logger.Log(RalsatraLogLevel.Warning, RalsatraLogCategory.User, new RalsatraMessage(resources.ErrorMessages.MessageKeys.CSVMandatoryFields_msg));
                                sampleTubeTOList.Clear();
                                return sampleTubeTOList;
                            }

                            // A field that is present but empty after trimming, such as ,, or "",
                            // still counts as missing.
                            if (string.IsNullOrEmpty(sampleTO.WellPosition.Label) || string.IsNullOrEmpty(sampleTO.Name))
                            {
                                this.errorList.Add(new RalsatraMessage(resources.ErrorMessages.MessageKeys.CSVMandatoryFields_msg));
                                this.Logger.Log(RalsatraLogLevel.Warning, RalsatraLogCategory.User, new RalsatraMessage(resources.ErrorMessages.MessageKeys.CSVMandatoryFields_msg));
                                sampleTubeTOList.Clear();
                                return sampleTubeTOList;
                            }

                            // Description is optional. When its column is absent or the row is too
                            // short, Description is left unset, and only whitespace is trimmed
                            // from it.
                            int sampleDescIndex = header.ToList().IndexOf(Properties.Resources.CSVHeaderSampleDescription);
                            if (sampleDescIndex >= 0 && sampleData.Count >= sampleDescIndex + 1)
                            {
                                sampleTO.Description = sampleData[sampleDescIndex].Trim();
                            }

                            int qtpConceIndex = header.ToList().IndexOf(Properties.Resources.CSVHeaderQtplConcentrationr);
                            // Concentration is optional too, and a blank cell is skipped rather
                            // than treated as an error.
                            if (qtpConceIndex >= 0 && sampleData.Count >= qtpConceIndex + 1 && !string.IsNullOrEmpty(sampleData[qtpConceIndex].Trim()))
                            {
                                decimal concentration;
                                // decimal.TryParse without a culture argument uses the current
                                // culture's number format. Text that fails to parse rejects the
                                // whole file.
                                if (decimal.TryParse(sampleData[qtpConceIndex].Trim(charsToTrim), out concentration))
                                {
                                    sampleTO.Concentration = (decimal?)concentration;
                                }
                                else
                                {
                                    this.errorList.Add(new RalsatraMessage(resources.ErrorMessages.MessageKeys.CSVfileIncorrectConcentration_msg));
                                    this.Logger.Log(RalsatraLogLevel.Warning, RalsatraLogCategory.User, new RalsatraMessage(resources.ErrorMessages.MessageKeys.CSVfileIncorrectConcentration_msg));
                                    sampleTubeTOList.Clear();
                                    return sampleTubeTOList;
                                }
                            }

                            // The sample is added only after every mandatory check has passed, so
                            // a rejected row never leaves a partial sample in the list.
                            sampleTubeTOList.Add(sampleTO);
                        }
                        else
                        {
                            this.errorList.Add(new RalsatraMessage(resources.ErrorMessages.MessageKeys.CSVMandatoryFields_msg));
                            this.Logger.Log(RalsatraLogLevel.Warning, RalsatraLogCategory.User, new RalsatraMessage(resources.ErrorMessages.MessageKeys.CSVMandatoryFields_msg));
                            sampleTubeTOList.Clear();
                            return sampleTubeTOList;
                        }
                    }

                    currentLine++;
                }
            }
            catch (Exception ex)
            {
                // Reached for any exception, for example a missing file, an unknown encoding or an
                // unclosed quote in ParseLine. The list is cleared so that no partial result
                // escapes.
                this.errorList.Add(new RalsatraMessage(resources.ErrorMessages.MessageKeys.CSVfileParseError_msg));
                this.Logger.Log(RalsatraLogCategory.User, ex, true);
                sampleTubeTOList.Clear();
            }

            return sampleTubeTOList;
        }

        /// <summary>
        /// Gets the error list.
        /// </summary>
        /// <returns>
        /// Returns list of error messages
        /// </returns>
        public List<RalsatraMessageBase> GetErrorList()
        {
            // This returns the live list from the most recent ParseCSV call, not a copy.
            return this.errorList;
        }

        #region Private Methods

        /// <summary>
        /// Parses the lines inside CSV file.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="line">The line.</param>
        /// <returns>Returns rows having proper data</returns>
        private List<string> ParseLine(List<string> row, string line)
        {
            // Each call consumes one field and recurses on the rest. Recursion stops at an empty
            // remainder or once five fields have been collected, so a trailing empty field after a
            // final comma is not added.
            if (string.IsNullOrEmpty(line) || row.Count > 4)
            {
                return row;
            }

            // Trimming each remainder drops spaces before a field, so "A1, B2" yields "B2".
            line = line.Trim();
            string result = string.Empty;
            int length;

            if (line.StartsWith("\"", StringComparison.CurrentCultureIgnoreCase))
            {
                // Both indexes are taken past the opening quote. The branches below end with the
                // same length, the position of the next quote. With no closing quote that length
                // is -1, and Substring throws.
                int intIndexQuote = line.Substring(1).IndexOf("\",", StringComparison.CurrentCultureIgnoreCase);
                int intIndex = line.Substring(1).IndexOf("\"", StringComparison.CurrentCultureIgnoreCase);

                length = 0;
                if (intIndexQuote < 0 || intIndex != intIndexQuote)
                {
                    length = intIndex;
                }
                else
                {
                    // The closing quote is followed by the separator: the field ends before it.
                    length = intIndexQuote;
                }

                result = line.Substring(1, length);
                row.Add(result);
                // The consumed text is rebuilt so the slice below removes exactly one field. For
                // "A1","S1" the field is A1, and "A1", (five characters) is removed, leaving "S1".
                // "S1" alone is the whole line, so both quotes but no comma are removed.
                if (line.Length == result.Length + 2)
                {
                    result = "\"" + result + "\"";
                }
                else
                {
                    result = "\"" + result + "\",";
                }
            }
            else
            {
                // An unquoted field with no comma is the last field and consumes the rest of the
                // line.
                if (line.IndexOf(",", StringComparison.CurrentCultureIgnoreCase) < 0)
                {
                    result = line;
                    row.Add(result);
                }
                else
                {
                    // A comma at position 0 yields an empty field, so "A1,,X" gives A1, an empty
                    // string and X.
                    result = line.Substring(0, line.IndexOf(",", StringComparison.CurrentCultureIgnoreCase));
                    row.Add(result);
                    result += ",";
                }
            }

            // result now holds exactly the text this field occupied, including quotes and
            // separator, so slicing it off leaves the next field at the start of the line.
            line = line.Substring(result.Length);
            return this.ParseLine(row, line);
        }

        #endregion
    }
}
