using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects
{
  /// <summary>
  /// Represents the class Kitbarcode which contains the material no,expiry date and lot no.
  /// </summary>
  [Serializable]
  [HasSelfValidation]
  public class KitBarcodeTO : ObjectModelBase
  {
    #region Data Members

    /// <summary>
    /// Instance variable kitBarcode denotes the kit barcode.
    /// </summary>
    private string kitBarcode;

    /// <summary>
    /// Instance variable materialNo denotes the material no.
    /// </summary>
    private string materialNo;

    /// <summary>
    /// Instance variable expiryDate denotes the expiry date of the kit.
    /// </summary>
    private string expiryDate;

    /// <summary>
    /// Instance variable lotNo denotes the lot no of the kit.
    /// </summary>
    private string lotNo;

    private DateTime? expiryDateAsDateTime;

    #endregion

    #region C'tor

    /// <summary>
    /// Constructor of KitBarcodeTO class.
    /// </summary>
    public KitBarcodeTO()
    {
    }

    #endregion
    #region Properties

    /// <summary>
    /// Gets or sets the Kit barcode.
    /// </summary>
    /// <value>The Kit barcode.</value>
    public string KitBarcode
    {
      get
      {
        return kitBarcode;
      }
      set
      {
        if (this.kitBarcode != value)
        {
          this.kitBarcode = value;
          OnPropertyChanged("KitBarcode");
        }
      }
    }

    /// <summary>
    /// Gets or sets the Material No.
    /// </summary>
    /// <value>The Material No.</value>
    public string MaterialNo
    {
      get
      {
        return materialNo;
      }
      set
      {
        if (this.materialNo != value)
        {
          this.materialNo = value;
          OnPropertyChanged("MaterialNo");
        }
      }
    }

    /// <summary>
    /// Gets or sets the ExpiryDate in time format.
    /// </summary>
    /// <value>The ExpiryDate.</value>
    public DateTime? ExpiryDateAsDateTime
    {
      get
      {
        return expiryDateAsDateTime;
      }
      set
      {
        DateTime? expiryDate = this.expiryDateAsDateTime;
        if (expiryDate.HasValue != value.HasValue ||
        expiryDate.HasValue && (expiryDate.HasValue && value.HasValue && expiryDate.GetValueOrDefault() != value.GetValueOrDefault()))
        {
          this.expiryDateAsDateTime = value;
          OnPropertyChanged("ExpiryDateAsDateTime");
        }
      }
    }

    /// <summary>
    /// Gets or sets the ExpiryDate.
    /// </summary>
    /// <value>The ExpiryDate.</value>
    public string ExpiryDate
    {
      get
      {
        return expiryDate;
      }
      set
      {
        if (this.expiryDate != value)
        {
          this.expiryDate = value;
          OnPropertyChanged("ExpiryDate");
        }
      }
    }

    /// <summary>
    /// Gets or sets the Lot No.
    /// </summary>
    /// <value>The Lot No.</value>
    public string LotNo
    {
      get
      {
        return lotNo;
      }
      set
      {
        if (this.lotNo != value)
        {
          this.lotNo = value;
          OnPropertyChanged("LotNo");
        }
      }
    }

    #endregion


    private void KitBarcodeValuesDistribution(string valueKitBarcode)
    {
      if (valueKitBarcode.Length >= 14 && valueKitBarcode.Length <= 22)
      {
        MaterialNo = valueKitBarcode.Substring(0, 7);
        ExpiryDate = valueKitBarcode.Substring(7, 6);
        LotNo = valueKitBarcode.Substring(13);
      }
    }

    public KitBarcodeTO DeepClone()
    {
      return (KitBarcodeTO) this.Clone();
    }

    /// <summary>
    /// Performs a deep clone of the object without the persistence information.
    /// </summary>
    /// <returns>
    /// a deep clone of the object
    /// </returns>
    public KitBarcodeTO DeepCloneWithoutPersistenceInformation()
    {
      return (KitBarcodeTO) base.CloneWithoutPersistenceInformation();
    }

  }
}
