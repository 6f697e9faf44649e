#region Imports
using Ralsatra.ApplicationFramework.Foundation.Model;
using System;
using System.Xml.Serialization;
using System.Windows.Media;

#endregion

namespace DraviTec.CoreApp.CommonDialogs.Home.TransferObject
{
   /// <summary>
   /// Marked state and display image of a position; Image is excluded from XML serialization.
   /// </summary>
   public class MarkedPositionTO:ObjectModelBase
   {
      #region Fields
      
      /// <summary>
      /// The attribute pair keeps the image out of both binary and XML serialization.
      /// </summary>
      [NonSerialized]
      [XmlIgnore]
       private ImageSource image;

      private string marked;

      private bool isMarked;

      #endregion Fields

      #region Constructor
      public MarkedPositionTO()
      {
      }

      #endregion Constructor 
      #region Properties
      
      // We are explicitly telling the XML Serializer to ignore this property while serializing and deserializing, 
      // since, we do not need it, and even more importantly image is NonSerializable, so avoiding "System.Runtime.Serialization.SerializationException" exception.
      [XmlIgnore]
      public ImageSource Image
      {
          get { return this.image; }
          set
          {
              if (this.image != value)
              {
                  this.image = value;
                  OnPropertyChanged("Image");
              }
          }
      }
      public string Marked
      {
          get
          {
              return this.marked;
          }
          set
          {
              // Change notification is raised only when the value actually changes.
              if (this.marked != value)
              {
                  this.marked = value;
                  OnPropertyChanged("Marked");
              }
          }
      }
      public bool IsMarked
      {
          get
          {
              return this.isMarked;
          }
          set
          {
              // Unlike the other properties, this raises PropertyChanged even when the value is
              // unchanged.
              this.isMarked = value;
              OnPropertyChanged("IsMarked");
          }
      }
      #endregion Properties
   }
}
