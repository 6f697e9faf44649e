namespace DraviTec.CoreApp.ObjectModel.DataType
{
    /// <summary>
    /// The barcode symbologies the application prints.
    /// </summary>
    public enum BarcodeType
    {
        Code128,
        Pdf417,
        QRCode,
        DataMatrix
    }
}
