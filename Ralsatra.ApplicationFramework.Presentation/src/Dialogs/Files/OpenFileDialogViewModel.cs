using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;

using Unity;

using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using static Ralsatra.ApplicationFramework.Presentation.Resources.Messages;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Files
{
  public class OpenFileDialogViewModel : FileDialogViewModel, IOpenFileDialogViewModel
  {
    #region Attributes
    private bool multiSelect;
    private ItemInfo selectedEntry;
    #endregion Attributes
    #region Methods
    public OpenFileDialogViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher)
      : base(container, dispatcher, componentDispatcher)
    {
    }
    #endregion Methods
    #region Properties
    public bool MultiSelect
    {
      get
      {
        return this.multiSelect;
      }
      set
      {
        if(this.multiSelect != value)
        {
          this.multiSelect = value;
          OnPropertyChanged("MultiSelect");
        }
      }
    }

    public override ItemInfo SelectedEntry
    {
      get
      {
        return this.selectedEntry;
      }
      set
      {
        if(selectedEntry != value)
        {
          this.selectedEntry = value;
          OnPropertyChanged("SelectedEntry");
          if(SelectedEntry != null)
          {
            if(SelectedEntry.ItemType == ItemType.File)
            {
              EnteredPath = SelectedEntry.FileOrDirectoryName;
            }
            else if(SelectedEntry.ItemType == ItemType.Folder)
            {
              EnteredPath = string.Empty;
            }
          }
          else
          {
            EnteredPath = string.Empty;
          }

          OnPropertyChanged("EnteredPath");
        }
      }
    }

    /// <summary>
    /// Builds CurrentPath + separator + selected name. A file must still exist on disk to be
    /// selected; a folder is entered and the tree is extended. An empty return means success,
    /// otherwise the return is the UI error text.
    /// </summary>
    protected override string HandleSelectedPath()
    {
      string result = string.Empty;

      var tempSelectedPath = new System.Text.StringBuilder();
      tempSelectedPath.Append(CurrentPath);
      tempSelectedPath.Append(Path.DirectorySeparatorChar);
      tempSelectedPath.Append(SelectedEntry.FileOrDirectoryName);      

      if(SelectedEntry.ItemType == ItemType.File)
      {
        if(!File.Exists(tempSelectedPath.ToString()))
        {
          result = new RalsatraMessage(MessageKeys.FileDialog_FileNotFoundError_msg, SelectedEntry.FileOrDirectoryName).ToStringUIWithId();
          // The file vanished after it was listed, so the tree is rebuilt for that path and both
          // path fields are cleared before the error is shown.
          CreateFolderTreeStructure(tempSelectedPath.ToString());
          EnteredPath = string.Empty;
          SelectedPath = string.Empty;
        }
        else
        {
          SelectedPath = tempSelectedPath.ToString();
        }
      }
      else
      {
        //<<< OWUI-2431 Access not granted when navigating a folder
        try
        {
          // Listing the subfolders is done only to provoke DirectoryNotFoundException or
          // UnauthorizedAccessException before the tree is touched, so an unreadable folder never
          // ends up selected in the tree.
          Directory.GetDirectories(tempSelectedPath.ToString());
          var currFolder = GetFolderInfo(Drives);
          currFolder.ChildFolders.Add(GetNewFolder(SelectedEntry.FileOrDirectoryName));
          currFolder.IsSelected = false;
          // The new child is assumed to sit at index 0 of ChildFolders, so selection moves from
          // the current folder to the folder just added. CurrentPath is then recomputed from the
          // tree, not from the string built above.
          currFolder.ChildFolders[0].IsSelected = true;
          CurrentPath = GetFolder(Drives);
          SelectedPath = string.Empty;
          EnteredPath = string.Empty;
        }  
        catch(DirectoryNotFoundException)
        {
          result = new RalsatraMessage(MessageKeys.FileDialog_DirectoryNotFound_msg, tempSelectedPath.ToString()).ToStringUIWithId();
        }
        catch(UnauthorizedAccessException)
        {
            result = new RalsatraMessage(MessageKeys.FileDialog_CannotAccessFolder_msg, tempSelectedPath.ToString()).ToStringUIWithId();
        }
        catch(RalsatraException e)
        {
          // An RalsatraException from building the tree is reported as a too-long path, and the
          // view first steps one folder up.
          OneFolderUpCommand.Execute(null);
          string exceptionMsg = e.Message;
          result = new RalsatraMessage(MessageKeys.FileDialog_FilePathTooLong_msg, exceptionMsg).ToStringUIWithId();
        }
        //>>>
      }

      return result;
    }

    /// <summary>
    /// EnteredPath is taken relative to CurrentPath. Checks run in a fixed order: invalid
    /// characters, reserved device names, existing folder, trailing separator, extension, length,
    /// existence. Each failure returns the first matching message.
    /// </summary>
    protected override string HandleRelativePath()
    {
      if(FileHandlingRegex.InvalidFileNameCharactersRegex.IsMatch(EnteredPath))
      {
        return new RalsatraMessage(MessageKeys.FileDialog_InvalidFileName_msg, EnteredPath).ToStringUIWithId();
      }

      // Is it reserved device name? (CON, Aux, Com, Lpt, Nul, Prn).
      if(FileHandlingRegex.InvalidFileNamesRegex.IsMatch(Path.GetFileNameWithoutExtension(EnteredPath)))
      {
        return new RalsatraMessage(MessageKeys.FileDialog_ReservedDeviceName_msg, EnteredPath).ToStringUIWithId();
      }

      // Relative path contains only folders
      var tempRelativePathForFolders = new System.Text.StringBuilder();
      tempRelativePathForFolders.Append(CurrentPath);
      tempRelativePathForFolders.Append(Path.DirectorySeparatorChar);
      tempRelativePathForFolders.Append(EnteredPath);

      // A folder match wins over a file match. Only a path that is not an existing folder is
      // treated as a file name.
      if(Directory.Exists(tempRelativePathForFolders.ToString()))
      {
        //<<< OWUI-2431 Access not granted when navigating a folder
        try
        {
          Directory.GetDirectories(tempRelativePathForFolders.ToString());
        }
        catch(DirectoryNotFoundException)
        {
          return new RalsatraMessage(MessageKeys.FileDialog_DirectoryNotFound_msg, tempRelativePathForFolders.ToString()).ToStringUIWithId();
        }
        catch(UnauthorizedAccessException)
        {
          return new RalsatraMessage(MessageKeys.FileDialog_CannotAccessFolder_msg, tempRelativePathForFolders.ToString()).ToStringUIWithId();
        }        

        // We ask if we are allowed to access the info on this folder, otherwise, we cannot create the tree structure
        var currFolder = GetFolderInfo(Drives);
        currFolder.ChildFolders.Add(GetNewFolder(EnteredPath));
        currFolder.IsSelected = false;
        currFolder.ChildFolders[0].IsSelected = true;
        CurrentPath = GetFolder(Drives);
        SelectedPath = string.Empty;
        EnteredPath = string.Empty;
        //>>>
        return string.Empty;
      }

      // A trailing separator that does not name an existing folder cannot be a file name.
      if(EnteredPath.EndsWith(Convert.ToString(Path.DirectorySeparatorChar, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase))
      {
        return new RalsatraMessage(MessageKeys.FileDialog_InvalidPath_msg, EnteredPath).ToStringUIWithId();
      }

      // The relative path might not have file extension. If it is not default extension and it does not match with 
      // the selected file type the append it to the relative path.
      string selecteExtension = this.GetFilterExtension(this.SelectedFilterEntry);
      string extenstion = Path.GetExtension(selecteExtension);

      // The extension is appended only when it differs, ignoring case, from the typed one and the
      // filter is not the default. For example, "report" with a "*.txt" filter becomes
      // "report.txt", and "report.TXT" stays unchanged.
      if(string.Compare(extenstion, Path.GetExtension(EnteredPath), true, CultureInfo.CurrentCulture) != 0
       && (selecteExtension != this.DefaultExtension))
      {
        tempRelativePathForFolders.Append(extenstion);
      }

      // Paths longer than 259 characters are rejected, so 259 is the longest accepted length. The
      // check runs after the extension is appended, so the appended text counts toward it.
      if(!string.IsNullOrEmpty(tempRelativePathForFolders.ToString()) && tempRelativePathForFolders.ToString().Length > 259)
      {
        return new RalsatraMessage(MessageKeys.FileDialog_FilePathTooLong_msg, tempRelativePathForFolders.ToString()).ToStringUIWithId();
      }

      if(!File.Exists(tempRelativePathForFolders.ToString()))
      {
        return new RalsatraMessage(MessageKeys.FileDialog_FileNotFoundError_msg).ToStringUIWithId();
      }

      SelectedPath = tempRelativePathForFolders.ToString();

      return string.Empty;
    }

    /// <summary>
    /// EnteredPath must be a full path such as "C:\dir\file". Existing folders are entered, and
    /// otherwise the folder part must exist and the file name must be valid and present.
    /// </summary>
    protected override string HandleAbsolutePath()
    {
      string result = string.Empty;

      // no consecutive backslashes in the absolute path
      if(EnteredPath.IndexOf(string.Concat(Path.DirectorySeparatorChar, Path.DirectorySeparatorChar), StringComparison.Ordinal) != -1)
      {
        return new RalsatraMessage(MessageKeys.FileDialog_InvalidPath_msg, EnteredPath).ToStringUIWithId();
      }

      // First, we check if the entered path is a folder regardless of file filters. If yes, we treat it as a folder (bug fix 4473)
      if(Directory.Exists(EnteredPath))
      {
        //<<< OWUI-2431 Access not granted when navigating a folder
        try
        {
          Directory.GetDirectories(EnteredPath);
          CreateFolderTreeStructure(EnteredPath);
          EnteredPath = string.Empty;
          SelectedPath = string.Empty;
        }
        catch(DirectoryNotFoundException)
        {
          return new RalsatraMessage(MessageKeys.FileDialog_DirectoryNotFound_msg, EnteredPath).ToStringUIWithId();
        }
        catch(UnauthorizedAccessException)
        {
          return new RalsatraMessage(MessageKeys.FileDialog_CannotAccessFolder_msg, EnteredPath).ToStringUIWithId();
        }
        catch(RalsatraException e)
        {
          OneFolderUpCommand.Execute(null);
          string exceptionMsg = e.Message;
          result = new RalsatraMessage(MessageKeys.FileDialog_FilePathTooLong_msg, exceptionMsg).ToStringUIWithId();
        }

        // This is empty on success, and on the too-long-path case it holds the message after one
        // step up.
        return result;
        //>>>
      }

      // Because the directory is not the same as the file name, we have to check if the directory portion of the path is an existing folder.
      if(Directory.Exists(Path.GetDirectoryName(EnteredPath)))
      {
        //<<< OWUI-2431 Access not granted when navigating a folder
        try
        {
          Directory.GetDirectories(Path.GetDirectoryName(EnteredPath));
        }
        catch(UnauthorizedAccessException)
        {
          return new RalsatraMessage(MessageKeys.FileDialog_CannotAccessFolder_msg, EnteredPath).ToStringUIWithId();
        }
        //>>>
      }

      if(EnteredPath.EndsWith(Convert.ToString(Path.DirectorySeparatorChar, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase))
      {
        return new RalsatraMessage(MessageKeys.FileDialog_InvalidPath_msg, EnteredPath).ToStringUIWithId();
      }

      // A volume followed by a separator (":\") is required, so drive-relative forms like "C:file"
      // are rejected.
      if(EnteredPath.IndexOf(string.Concat(Path.VolumeSeparatorChar, Path.DirectorySeparatorChar), StringComparison.Ordinal) == -1)
      {
        return new RalsatraMessage(MessageKeys.FileDialog_InvalidPath_msg, EnteredPath).ToStringUIWithId();
      }

      // The index is at least 2, because ":\" was found above, so the substring is at least "C:".
      // For "C:\file" this gives "C:", and that existence check depends on the current directory
      // of the drive.
      string directory = EnteredPath.Substring(0, EnteredPath.LastIndexOf(Path.DirectorySeparatorChar));
      if(string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
      {
        return new RalsatraMessage(MessageKeys.FileDialog_InvalidPath_msg, EnteredPath).ToStringUIWithId();
      }

      string fileName = EnteredPath.Substring(EnteredPath.LastIndexOf(Path.DirectorySeparatorChar) + 1);

      //OWUI-14325 Navigating to invalid path results in incorrect message
      if(FileHandlingRegex.InvalidFileNameCharactersRegex.IsMatch(fileName))
      {
        return new RalsatraMessage(MessageKeys.FileDialog_InvalidFileName_msg, EnteredPath).ToStringUIWithId();
      }

      // Is it reserved device name? (CON, Aux, Com, Lpt, Nul, Prn).
      if(FileHandlingRegex.InvalidFileNamesRegex.IsMatch(Path.GetFileNameWithoutExtension(fileName)))
      {
        return new RalsatraMessage(MessageKeys.FileDialog_ReservedDeviceName_msg, EnteredPath).ToStringUIWithId();
      }


      // Relative path contains only folders
      var tempRelativePathForFolders = new System.Text.StringBuilder();
      // The name tempRelativePathForFolders is kept here, but it holds the full absolute path.
      tempRelativePathForFolders.Append(EnteredPath);

      // The relative path might not have file extension. If it is not default extension and it does not match with 
      // the selected file type the append it to the relative path.
      string selecteExtension = this.GetFilterExtension(this.SelectedFilterEntry);
      string extenstion = Path.GetExtension(selecteExtension);
      if(string.Compare(extenstion, Path.GetExtension(tempRelativePathForFolders.ToString()), true, CultureInfo.CurrentCulture) != 0
       && (selecteExtension != this.DefaultExtension))
      {
        tempRelativePathForFolders.Append(extenstion);
      }
      if(!string.IsNullOrEmpty(tempRelativePathForFolders.ToString()) && tempRelativePathForFolders.ToString().Length > 259)
      {
        // The message reports the path as typed, without the appended extension.
        return new RalsatraMessage(MessageKeys.FileDialog_FilePathTooLong_msg, EnteredPath).ToStringUIWithId();
      }
      if(!File.Exists(tempRelativePathForFolders.ToString()))
      {
        return new RalsatraMessage(MessageKeys.FileDialog_FileNotFoundError_msg, EnteredPath).ToStringUIWithId();
      }

      SelectedPath = tempRelativePathForFolders.ToString();
        return string.Empty;
    }
    #endregion Properties
  }
}
