namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    using System.Drawing;
    using System.Drawing.Printing;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Unity.InterceptionExtension;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using ZXing;

    /// <summary>
    /// Generates barcodes with ZXing and prints them on the given printer.
    /// </summary>
    public class BarcodeGenerationService : ServiceBase, IBarcodeGenerationService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeGenerationService"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="logger">The logger.</param>
        public BarcodeGenerationService(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger)
            : base(eventAggregator, logger)
        {
        }

        /// <summary>
        /// Generates the barcode of the content in the format and prints it on the printer.
        /// </summary>
        /// <param name="content">The text the barcode encodes.</param>
        /// <param name="format">The barcode format.</param>
        /// <param name="printerName">The name of the printer.</param>
        [Tag("ServiceCall")]
        public void GenerateBarcode(string content, BarcodeFormat format, string printerName)
        {
            var writer = new BarcodeWriter { Format = format };
            using (Bitmap barcode = writer.Write(content))
            using (var document = new PrintDocument())
            {
                document.PrinterSettings.PrinterName = printerName;
                document.PrintPage += (sender, e) => e.Graphics.DrawImage(barcode, e.MarginBounds.Location);
                document.Print();
            }
        }
    }
}
