using System.Text.RegularExpressions;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Files
{
    /// <summary>
    /// The rules for file and folder names on Windows, as regular expressions: a match means
    /// the name is not allowed.
    /// </summary>
    public static class FileHandlingRegex
    {
        /// <summary>
        /// Characters that a file name cannot contain: &lt; &gt; : " / \ | ? * and the control characters.
        /// </summary>
        public static readonly Regex InvalidFileNameCharactersRegex = new Regex(@"[<>:""/\\|?*\x00-\x1F]");

        /// <summary>
        /// The reserved device names (CON, PRN, AUX, NUL, COM0-9, LPT0-9), alone or with an extension.
        /// </summary>
        public static readonly Regex InvalidFileNamesRegex = new Regex(@"^(CON|PRN|AUX|NUL|COM[0-9]|LPT[0-9])(\..*)?$", RegexOptions.IgnoreCase);

        /// <summary>
        /// A name that starts or ends with white space.
        /// </summary>
        public static readonly Regex LeadingOrTrailingWhiteSpaces = new Regex(@"^\s|\s$");

        /// <summary>
        /// Characters that a folder name cannot contain; the same as for file names.
        /// </summary>
        public static readonly Regex InvalidFolderNameCharactersRegex = InvalidFileNameCharactersRegex;

        /// <summary>
        /// The reserved device names, and names made of dots only ("." and "..").
        /// </summary>
        public static readonly Regex InvalidFolderNamesRegex = new Regex(@"^(CON|PRN|AUX|NUL|COM[0-9]|LPT[0-9])(\..*)?$|^\.+$", RegexOptions.IgnoreCase);
    }
}
