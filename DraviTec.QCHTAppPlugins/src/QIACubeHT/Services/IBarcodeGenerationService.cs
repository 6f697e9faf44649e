namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    using ZXing;

    /// <summary>
    /// Generates barcodes and prints them.
    /// </summary>
    public interface IBarcodeGenerationService
    {
        /// <summary>
        /// Generates the barcode of the content in the format and prints it on the printer.
        /// </summary>
        /// <param name="content">The text the barcode encodes.</param>
        /// <param name="format">The barcode format.</param>
        /// <param name="printerName">The name of the printer.</param>
        void GenerateBarcode(string content, BarcodeFormat format, string printerName);
    }
}
