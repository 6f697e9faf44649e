/*
 * Holds one file or directory entry for a listing, with its name, type and modification time, and
 * derives a display tooltip from the type through an enum translator created once per instance.
 */
using System;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Internationalization;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Files
{
	/// <summary>
	/// File for Object type
	/// </summary>
	public class ItemInfo : ValidationBase
	{
		/// <summary>
		/// object type enum translator
		/// </summary>
		EnumTranslator<ItemType> enumTranslator;

		public ItemInfo(string fileOrDirectoryName, ItemType itemType, DateTime dateModified)
		{
			this.FileOrDirectoryName = fileOrDirectoryName;
			this.ItemType = itemType;
			this.DateModified = dateModified;
		
			enumTranslator = new EnumTranslator<ItemType>();
		}

		
		public string FileOrDirectoryName { get; set;}

		public ItemType ItemType { get; set;}

		public string ItemTypeToolTip 
		{ 
          get 
          { 
             // Translated anew on every read from the current ItemType, so a changed ItemType
             // shows in the next read, though the auto-property setter raises no notification.
             return enumTranslator.Translate(this.ItemType).Translation.ToStringUI();
          }
		}

		public DateTime DateModified { get; set;}
	}
}
