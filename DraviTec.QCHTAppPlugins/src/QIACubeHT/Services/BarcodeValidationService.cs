/*
 * Validates scanned kit barcodes, splits a valid one into material number, expiry date and lot
 * number, and flags kits whose expiry date is today. CheckBarcode checks the characters and length
 * and parses the fixed-position fields. It writes the parsed values back onto the passed transfer
 * object, so callers use both the returned ValidationResults and the updated object. Each finding
 * is tagged with the Notification or Error log level name, which separates soft findings from
 * blocking ones. CheckKitExpiryDate works on an already parsed date and does not touch the
 * transfer object.
 */
using System;
using System.Text.RegularExpressions;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Microsoft.Practices.Unity.InterceptionExtension;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
  public class BarcodeValidationService : ServiceBase, IBarcodeValidationService
  {
    private readonly IDateTime _dateTime;
    private readonly bool disableExpiryDateValidation;
    //barcode definitions
    private const int materialNoLength = 7;
    private const int kitNameLength = 40;
    private const int ExpiryDateLength = 6;
    private const int lotNoLength = 9;
    private const int scannerIdLength = 1;
    /// <summary>
    /// The minimum and maximum total lengths are equal, so only barcodes of exactly 22 characters
    /// are parsed: 7 material characters, 6 expiry characters, and the remaining 9 as lot number.
    /// </summary>
    private const int barcodeTotalLength = 22;
    private const int barcodeTotalMaxLength = 22;
    private const int minLotLength = 9;
    // barcode regex
    private const string materialNoRegex = "^\\d{7}$";
    /// <summary>
    /// Applied to the whole barcode: 1 to 40 word characters (letters, digits, underscore), so
    /// spaces or punctuation fail the character check.
    /// </summary>
    private const string kitNameRegex = @"^\w{1,40}$";
    private const string controlProductLot = "^\\d{4,10}$";
    private const string integerRegex = "^\\d*$";
    // alphanumeric characters and underscore regex
    private const string alphanumericCharsRegex = @"^\w*$";
    // validation result tags
    private static readonly string notificationTag = RalsatraLogLevel.Notification.ToString();
    private static readonly string errorTag = RalsatraLogLevel.Error.ToString();

    public BarcodeValidationService(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger, IDateTime dateTime)
      : base(eventAggregator, logger)
    {
      _dateTime = dateTime;
      // Set to true here, which makes CheckKitExpiryDate report a same-day expiry as a
      // notification rather than an error.
      disableExpiryDateValidation = true;
    }

    /// <summary>
    /// Checks barcode format
    /// </summary>
    /// <param name="scanKitBarcodeTO"></param>
    /// <returns></returns>
    [Tag("ServiceCall")]
    public ValidationResults CheckBarcode(TransferObjects.KitBarcodeTO scanKitBarcodeTO)
    {
      ValidationResults results = new ValidationResults();
      DateTime? expiryDateAsDateTime = null;
      string lotNo = string.Empty;
      string materialNo = string.Empty;
      // A null, empty or whitespace-only barcode yields a single notification and leaves the
      // output fields empty or null.
      if (String.IsNullOrWhiteSpace(scanKitBarcodeTO.KitBarcode))
      {
        RalsatraMessage msg = new RalsatraMessage(Resources.ErrorMessages.MessageKeys.ScanKitBarcode_BarcodeIsInvalid);

        results.AddResult(new ValidationResult(msg, scanKitBarcodeTO, PropertyHelper.GetPropertyName<TransferObjects.KitBarcodeTO>(p => p.KitBarcode), notificationTag, null));
      }
      else
      {
        bool isEmbeddedBarcode = Regex.IsMatch(scanKitBarcodeTO.KitBarcode, kitNameRegex);
        // Bad characters are reported, but the length checks below still run, so one barcode can
        // collect both results; parsing, however, needs the character check to pass.
        if (!isEmbeddedBarcode)
        {
          RalsatraMessage msg = new RalsatraMessage(Resources.ErrorMessages.MessageKeys.ScanKitBarcode_BarcodeHasInvalidChars_msg);
          results.AddResult(new ValidationResult(msg, scanKitBarcodeTO, PropertyHelper.GetPropertyName<TransferObjects.KitBarcodeTO>(p => p.KitBarcode), errorTag, null));
        }
        // Too short is reported only as a notification, while too long is an error.
        if (scanKitBarcodeTO.KitBarcode.Length < barcodeTotalLength)
        {
          RalsatraMessage msg = new RalsatraMessage(Resources.ErrorMessages.MessageKeys.ScanKitBarcode_BarcodeTooShort_msg);
          results.AddResult(new ValidationResult(msg, scanKitBarcodeTO, PropertyHelper.GetPropertyName<TransferObjects.KitBarcodeTO>(p => p.KitBarcode), notificationTag, null));
        }
        else if (scanKitBarcodeTO.KitBarcode.Length > barcodeTotalMaxLength)
        {
          RalsatraMessage msg = new RalsatraMessage(Resources.ErrorMessages.MessageKeys.ScanKitBarcode_BarcodeTooLong_msg);
          results.AddResult(new ValidationResult(msg, scanKitBarcodeTO, PropertyHelper.GetPropertyName<TransferObjects.KitBarcodeTO>(p => p.KitBarcode), errorTag, null));
        }
        else if (scanKitBarcodeTO.KitBarcode.Length >= barcodeTotalLength && scanKitBarcodeTO.KitBarcode.Length <= barcodeTotalMaxLength)
        {
          if (isEmbeddedBarcode)
          {
            // Example of the field offsets: 1234567251215ABC123456 gives material 1234567, expiry
            // 251215 and lot ABC123456.
            string expiryDate = scanKitBarcodeTO.KitBarcode.Substring(materialNoLength, ExpiryDateLength);
            materialNo = scanKitBarcodeTO.KitBarcode.Substring(0, materialNoLength);
            lotNo = scanKitBarcodeTO.KitBarcode.Substring(materialNoLength + ExpiryDateLength);
            try
            {
              // Day 00 means the whole month: 251200 becomes 2025-12-01, plus one month minus one
              // second, which is 2025-12-31 23:59:59. Month 00 skips this branch and then fails
              // ParseExact below.
              if (expiryDate.EndsWith("00", StringComparison.Ordinal) && (expiryDate.Substring(2, 2) != "00"))
              {
                int year = Int32.Parse("20" + expiryDate.Substring(0, 2), System.Globalization.CultureInfo.InvariantCulture);
                int month = Int32.Parse(expiryDate.Substring(2, 2), System.Globalization.CultureInfo.InvariantCulture);

                DateTime tempDate = new DateTime(year, month, 1);
                //setting day value to the last day of the month.
                tempDate = tempDate.AddMonths(1).AddSeconds(-1);

                expiryDateAsDateTime = tempDate;
              }
              else
              {
                // A full YYMMDD date is taken as the end of that day, so 251215 gives 2025-12-15
                // 23:59:59.
                expiryDateAsDateTime = DateTime.ParseExact("20" + expiryDate, @"yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture).AddDays(1).AddSeconds(-1);
              }
            }
            catch (Exception er) when (er is FormatException || er is ArgumentOutOfRangeException)
            {
              // Non-digit date characters, which \w allows, throw FormatException from Parse or
              // ParseExact. Month 13 in the day-00 branch throws ArgumentOutOfRangeException from
              // the DateTime constructor. Both become a date error, while lot and material number
              // stay set.
              Logger.Log(RalsatraLogCategory.Common, er);
              RalsatraMessage msg = new RalsatraMessage(DraviTec.QCHTAppPlugins.QIACubeHT.Resources.ErrorMessages.MessageKeys.ScanKitBarcode_BarcodeHasInvalidDate_msg);
              results.AddResult(new ValidationResult(msg, scanKitBarcodeTO, PropertyHelper.GetPropertyName<TransferObjects.KitBarcodeTO>(p => p.KitBarcode), errorTag, null));
              Logger.Log(RalsatraLogLevel.Error, RalsatraLogCategory.Error, msg);
              expiryDateAsDateTime = null;
            }
          }
        }
      }
      // Every path that does not throw reaches here, so the object's previous values are
      // overwritten. A failure before parsing leaves LotNo and MaterialNo empty and the date null.
      scanKitBarcodeTO.LotNo = lotNo;
      if (expiryDateAsDateTime.HasValue)
      {
        scanKitBarcodeTO.ExpiryDateAsDateTime = expiryDateAsDateTime.Value;
      }
      else
      {
        scanKitBarcodeTO.ExpiryDateAsDateTime = null;
      }

      scanKitBarcodeTO.MaterialNo = materialNo;

      return results;
    }

    /// <summary>
    /// Check expiry date information
    /// </summary>
    /// <param name="kitName"></param>
    /// <param name="inExpiryDate"></param>
    /// <returns></returns>
    [Tag("ServiceCall")]
    public ValidationResults CheckKitExpiryDate(string kitName, DateTime? inExpiryDate)
    {
      ValidationResults results = null;
      results = new ValidationResults();
      // Requires inExpiryDate to have a value, since .Value throws InvalidOperationException on
      // null. Only an expiry equal to today's local date is reported; past or future dates return
      // an empty result set.
      if (inExpiryDate.Value.Date == DateTime.Now.Date)
      {
        RalsatraMessage msg = new RalsatraMessage(Resources.ErrorMessages.MessageKeys.ScanKitBarcode_BarcodeDateIsPresentDate, kitName);
        // No target object is passed because only the kit name is known here.
        results.AddResult(new ValidationResult(msg, null, PropertyHelper.GetPropertyName<TransferObjects.KitBarcodeTO>(p => p.KitBarcode), (disableExpiryDateValidation ? notificationTag : errorTag), null));
      }
      return results;
    }
  }
}
