using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Files
{
	/// <summary>
	/// Object model to hold Folder or Directory Information
	/// </summary>
	public class FolderInfo : PropertyChangedBase
	{
		#region Private Member Variables

		private string name;
		private RalsatraObservableList<FolderInfo> childFolders;
		private bool isSelected;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="FolderInfo"/> class.
		/// </summary>
		public FolderInfo()
		{
			// Created once and exposed read-only, so the tree binding always holds the same list;
			// change children through it, never by replacing it.
			this.childFolders = new RalsatraObservableList<FolderInfo>();
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the folder name
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				// Raises a change only on a real change, so setting the same name again doesn't
				// refresh the tree.
				if (this.name != value)
				{
					this.name = value;
					OnPropertyChanged("Name");
				}
			}
		}

		/// <summary>
		/// Gets or sets flag to store the selection of the tree view item
		/// </summary>
		public bool IsSelected
		{
			get
			{
				return this.isSelected;
			}
			set
			{
				// Bound two-way to the tree item's selection, so the guard also stops a selection
				// echo from looping back.
				if (this.isSelected != value)
				{
					this.isSelected = value;
					OnPropertyChanged("IsSelected");
				}
			}
		}

		/// <summary>
		/// Gets Child folders within the folder
		/// </summary>
		public RalsatraObservableList<FolderInfo> ChildFolders
		{
			get
			{
				return this.childFolders;
			}
		}

		#endregion

	}
}
