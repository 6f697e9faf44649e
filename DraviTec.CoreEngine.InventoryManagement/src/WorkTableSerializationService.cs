using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.Common.ObjectModel.Worktable.TransferObject;
using DraviTec.CoreEngine.Infrastructure.Interfaces;

namespace DraviTec.CoreEngine.InventoryManagement
{
    /// <summary>
    /// Writes worktables to files: the worktable of a run beside its runscript, and the worktable
    /// kept over a restart of the engine (PreservedWorktable.xml beside the engine).
    /// </summary>
    public class WorkTableSerializationService : IWorkTableSerializationService
    {
        /// <summary>
        /// The file that holds the preserved worktable.
        /// </summary>
        public static string PreservedWorktablePath
        {
            get { return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "PreservedWorktable.xml"); }
        }

        public WorkTableSetupTO ConvertToTransferObject(WorktableSetup worktableSetup)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Writes the worktable setup to the given file.
        /// </summary>
        public void SerializeWorktableTO(WorktableSetup worktableSetup, string path)
        {
            using (FileStream stream = File.Create(path))
            {
                new DataContractSerializer(typeof(WorktableSetup)).WriteObject(stream, worktableSetup);
            }
        }

        /// <summary>
        /// Reads the preserved worktable; null when none was preserved.
        /// </summary>
        public WorktableSetup RetrievePreservedWorktable()
        {
            if (!File.Exists(PreservedWorktablePath))
            {
                return null;
            }

            using (FileStream stream = File.OpenRead(PreservedWorktablePath))
            {
                return (WorktableSetup)new DataContractSerializer(typeof(WorktableSetup)).ReadObject(stream);
            }
        }

        public void PreserveWorktable(WorktableSetup worktableSetup)
        {
            SerializeWorktableTO(worktableSetup, PreservedWorktablePath);
        }
    }
}
