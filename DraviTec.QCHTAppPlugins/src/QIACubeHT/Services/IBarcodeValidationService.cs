using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    /// <summary>
    /// Interface that declares the Kit Barcode Validation. 
    /// </summary>
    public interface IBarcodeValidationService
    {
        /// <summary>
        /// Validate the Barcode informations.
        /// </summary>
        /// <param name="scanKitBarcodeTO">Scanned kit barcode TO.</param>
        /// <returns>Validationresult.</returns>
        ValidationResults CheckBarcode(KitBarcodeTO scanKitBarcodeTO);

        /// <summary>
        /// Checks the kit expiry date.
        /// </summary>
        /// <param name="kitName">Name of the kit.</param>
        /// <param name="inExpiryDate">The expiry date.</param>
        /// <returns>ValidationResults.</returns>
        ValidationResults CheckKitExpiryDate(string kitName, Nullable<DateTime> inExpiryDate);
    }
}
