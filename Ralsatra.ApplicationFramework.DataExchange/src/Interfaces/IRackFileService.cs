/*
 * Declares the plate file operations: finding files for one plate ID or an ID pattern in one or
 * several directories, loading a PlateFile, saving it (optionally with an XSL transformation), and
 * checking its references, consistency and uniqueness. Most operations come in pairs, one taking
 * caller-supplied lists of RalsatraMessageBase for warnings and errors and one without. Saving and
 * every check return a bool.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Ralsatra.ApplicationFramework.DataExchange.ObjectModel;
using Ralsatra.ApplicationFramework.Internationalization;

namespace Ralsatra.ApplicationFramework.DataExchange.Interfaces
{
    /// <summary>
    /// Interfaces exposed by the RackFileService.
    /// This service handles Plate File operations, which are: 
    /// 1.Read plate file, 2.Write plate file, 3.Check plate file
    /// </summary>
    public interface IRackFileService
    {
        /// <summary>
        /// The overloads taking a plain plate ID return strings, while the Regex overloads below
        /// return a List of PlateFileInfo.
        /// </summary>
        IEnumerable<string> FindPlateFiles(string plateId, string directory, string filePattern);
        IEnumerable<string> FindPlateFiles(string plateId, IEnumerable<string> directories, string filePattern);
        List<PlateFileInfo> FindPlateFiles(Regex plateIdPattern, string directory, string filePattern);
        List<PlateFileInfo> FindPlateFiles(Regex plateIdPattern, IEnumerable<string> directories, string filePattern);

        // Load
        PlateFile LoadPlateFile(string fileName);
        /// <summary>
        /// The caller passes its own warnings and errors lists to this overload, unlike the
        /// one-argument form above.
        /// </summary>
        PlateFile LoadPlateFile(string fileName, List<RalsatraMessageBase> warnings, List<RalsatraMessageBase> errors);

        // Save
        bool SavePlateFile(PlateFile plateFile, string fileName);
        bool SavePlateFile(PlateFile plateFile, string fileName, List<RalsatraMessageBase> warnings, List<RalsatraMessageBase> errors);
        /// <summary>
        /// Takes both the plain file name and a separate transformedFileName, so one call names two
        /// output files.
        /// </summary>
        bool SavePlateFileXslTransform(PlateFile plateFile, string fileName, string xslTransformation, string transformedFileName, List<RalsatraMessageBase> warnings, List<RalsatraMessageBase> errors);
        bool SavePlateFileXslTransform(PlateFile plateFile, string fileName, string xslTransformation, string transformedFileName);

        // Consistency
        bool CheckReferences(PlateFile plateFile, List<RalsatraMessageBase> warnings);
        /// <summary>
        /// CheckReferences above takes only a warnings list, while this check takes both warnings
        /// and errors.
        /// </summary>
        bool CheckConsistency(PlateFile plateFile, List<RalsatraMessageBase> warnings, List<RalsatraMessageBase> errors);

        // Uniqueness
        bool CheckItemsUniqueness(PlateFile plateFile, List<RalsatraMessageBase> errors);
        /// <summary>
        /// Like CheckItemsUniqueness and CheckOtherInfo, each check from here down takes only an
        /// errors list and returns a bool.
        /// </summary>
        bool CheckModificationTimestampUniqueness(PlateFile plateFile, List<RalsatraMessageBase> errors);
        bool CheckPositionIndexUniqueness(PlateFile plateFile, List<RalsatraMessageBase> errors);
        bool CheckPositionLabelUniqueness(PlateFile plateFile, List<RalsatraMessageBase> errors);
        bool CheckPositionRowColumnUniqueness(PlateFile plateFile, List<RalsatraMessageBase> errors);
        bool CheckPositionKitIdUniqueness(PlateFile plateFile, List<RalsatraMessageBase> errors);
        bool CheckProcessLogIdUniqueness(PlateFile plateFile, List<RalsatraMessageBase> errors);
        bool CheckProcessStepIssueIdUniqueness(PlateFile plateFile, List<RalsatraMessageBase> errors);
        bool CheckProcessStepIndexUniqueness(PlateFile plateFile, List<RalsatraMessageBase> errors);
        bool CheckOtherInfo(PlateFile plateFile, List<RalsatraMessageBase> errors);


    }
}
