using System;
using DraviTec.Common.ObjectModel.Worktable;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization;

namespace DraviTec.Common.ObjectModel.Worktable
{
    /// <summary>
    /// Encapsulates a runscript definition.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Runscript
    {
        #region Fields

        private string scriptId;
        private string script;
        private string scriptName;

        #endregion

        #region Public Properties

        /// <summary>
        /// Retrieves or set the run script name. 
        /// This is intended to the name of the file or "Last Script run"
        /// </summary>
        [DataMember(Name = "ScriptName")]
        public string ScriptName
        {
            get { return scriptName; }
            set { scriptName = value; }
        }

        /// <summary>
        /// Retrieves or sets the script.
        /// </summary>
        [DataMember(Name = "Script")]
        public string Script
        {
            get { return script; }
            set { script = value; }
        }

        /// <summary>
        /// Retrieves or sets the script ID.
        /// </summary>
        [DataMember(Name = "ScriptId")]
        public string ScriptId
        {
            get { return scriptId; }
            set { scriptId = value; }
        }

        string workTableFileName;
        /// <summary>
        /// Name of the file where the worktable information will be stored.
        /// </summary>
        [DataMember(Name = "WorkTableFileName")]
        public string WorkTableFileName
        {
            get { return workTableFileName; }
            set { workTableFileName = value; }
        }
        
        #endregion

        #region Public Static Properties

        /// <summary>
        /// Gets the date and time format used for run script names.
        /// </summary>
        public static string RunscriptName_DateTimeString
        {
            // This is a custom DateTime format. 'y' is the year modulo 100 with no leading zero,
            // 'hh' the hour on the 12-hour clock with no AM/PM field, and 'fffff' five
            // fractional-second digits. A name is therefore 16 or 17 characters long, and 1 a.m.
            // and 1 p.m. both render as 01.
            get { return "yMMddhhmmssfffff"; }
        }
        #endregion
    }
}
