/*
 * Event data in which subscribers collect the names of dialogs with unsaved data before shutdown.
 * When filled through AddDialog, the list holds each name at most once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Ralsatra.ApplicationFramework.Presentation.Events

{
    /// <summary>
    /// Provides event data for the <see cref="PersistenceCheckEvent"/>.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1711", Justification = "CD: It is intended to end this class for event args with the EventArgs suffix.")]
    public class PersistenceCheckEventArgs
    {
        /// <summary>
        /// Intializes a new instance of the <see cref="PersistenceCheckEventArgs"/> class.
        /// </summary>
        public PersistenceCheckEventArgs()
        {
            UnsavedDialogList = new List<string>();
        }
       
        public void AddDialog(string dialog)
        {
            // Contains uses ordinal, case-sensitive string equality, so names that differ only in
            // case count as different dialogs.
            if (!UnsavedDialogList.Contains(dialog))
                UnsavedDialogList.Add(dialog);
        }

        /// <summary>
        /// Removes the first matching name, and does nothing when the name is absent.
        /// </summary>
        public void RemoveDialog(string dialog)
        {
            UnsavedDialogList.Remove(dialog);
        }

        public int DialogCount()
        {
            return UnsavedDialogList.Count;
        }

        
        public List<string> UnsavedDialogList { get; private set; }
    }
}
