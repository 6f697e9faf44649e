using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using static Ralsatra.ApplicationFramework.Foundation.Resources.Messages;
using Ralsatra.ApplicationFramework.Internationalization;

namespace Ralsatra.ApplicationFramework.Foundation.Services
{
  /// <summary>
  /// Service class that provides methods to append a checksum to a file.
  /// </summary>
  public class TalritroSignerService : ITalritroSignerService
  {
        /// <summary>
        /// The marker starts with a newline, so a line from GetTalriTroSignatureLine brings its own
        /// line break, and stripping removes that break together with the comment.
        /// </summary>
        private const string ChecksumPatternStart = "\n<!-- TalriTro_CHECKSUM ";

        private const string ChecksumPatternEnd = "-->";

            /// <summary>
        /// Verify the checksum.
        /// </summary>
        /// <param name="filePath">The path to the file to check.</param>
        /// <returns>true if the checksum is valid, false otherwise.</returns>
        /// <exception cref="SignatureNotFoundException">Thrown when the used for verification does not contain a checksum.</exception>
        /// <exception cref="ArgumentException">Thrown when the used for verification is null.</exception>
        public bool VerifySignature(string filePath)
        {
            // The whole file is read as UTF-8 text; the checksum must have been computed over
            // exactly this text with the signature line taken out.
            var fileContent = ReadFile(filePath);
            string inStringWithoutChecksum;


            // A start marker with no closing "-->" also returns false, so both cases throw; a
            // false result therefore always means a checksum was found but did not match.
            if (!ExtractSignature(fileContent, out var checksum, out inStringWithoutChecksum))
            {
                throw new SignatureNotFoundException(new RalsatraMessage(MessageKeys.TalritroSignerService_SignatureNotFound));
            }

            return VerifySignature(inStringWithoutChecksum, checksum);
        }
        /// <summary>
        /// Verify a checksum with string.
        /// </summary>
        /// <param name="inputData">Input string for which checksum is required to calculate.</param>
        /// <param name="signature">Signature to compare with</param>
        /// <returns>Returns true if verified successfully, otherwise false</returns>
        /// <exception cref="ArgumentException">Thrown when the input string or signature is null or empty.</exception>
        public bool VerifySignature(string inputData, string signature)
        {
            var checksum = CreateChecksum(inputData);
            // Letter case is ignored in this comparison.
            var comparer = StringComparer.OrdinalIgnoreCase;
            return comparer.Compare(checksum, signature) == 0;
        }


    /// <summary>
    /// Strip the checksum from a file.
    /// </summary>
    /// <param name="inputData">The string from which the checksum should be stripped.</param>
    /// <returns>input string without signature</returns>
    /// <exception cref="ArgumentException">Thrown when the used input string is null or empty.</exception>
    public string StripSignature(string inputData)
    {
      string signature;
      string inStringWothoutSignature;

      // The return value is ignored: with no marker the input comes back unchanged, but a start
      // marker without "-->" yields an empty string.
      ExtractSignature(inputData, out signature, out inStringWothoutSignature);

      return inStringWothoutSignature;
    }

    /// <summary>
    /// Appending this line to inputData gives text that VerifySignature(filePath) accepts, because
    /// extraction removes exactly the start marker through "--&gt;" at the end.
    /// </summary>
    public string GetTalriTroSignatureLine(string inputData)
    {
        var signature = CreateChecksum(inputData);
        var line = TalritroSignerService.ChecksumPatternStart + signature + TalritroSignerService.ChecksumPatternEnd;
        return line;
    }

    public string GetTalriTroSignature(string inputData)
    {
      return CreateChecksum(inputData);
    }

    /// <summary>
    /// Create a checksum for the input string.
    /// </summary>
    /// <param name="inString">The string to create a checksum for.</param>
    /// <returns>checksum as a string</returns>
    /// <exception cref="ArgumentException">Thrown when the input string is null or empty.</exception>
    private string CreateChecksum(string inString)
    {
        // AES key (placeholder)
        var key = new byte[]
        {
        0x00,
        0x00,
        0x00,
        0x00,
        0x00,
        0x00,
        0x00,
        0x00,
        0x00,
        0x00,
        0x00,
        0x00,
        0x00,
        0x00,
        0x00,
        0x00
        };

        var emptyIV = new byte[16];// Initial vector is set to 0

        var data = Encoding.UTF8.GetBytes(inString);
        // A leading U+FEFF character encodes to EF BB BF; dropping those bytes makes text with and
        // without that character give the same checksum.
        if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF)
        {
            data = data.Skip(3).ToArray();
        }

        MD5 md5 = MD5.Create();
        var hashedValue = md5.ComputeHash(data);

        var rijndael = Rijndael.Create();
        rijndael.Mode = CipherMode.ECB;
        rijndael.KeySize = 128;
        rijndael.Key = key;
        rijndael.IV = emptyIV;

        var encryptor = rijndael.CreateEncryptor(rijndael.Key, rijndael.IV);

        // Example: the 16-byte MD5 hash becomes 24 Base64 characters, which pad to 32 encrypted
        // bytes under the default PKCS7 padding, giving a 44-character checksum.
        var b64 = Convert.ToBase64String(hashedValue);
        var b64Bytes = Encoding.UTF8.GetBytes(b64);

        using (MemoryStream msEncrypt = new MemoryStream())
        {
            using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
            {
                csEncrypt.Write(b64Bytes, 0, b64Bytes.Length);
                csEncrypt.FlushFinalBlock();
            }

            // The inner using has already closed the memory stream; ToArray still returns its
            // contents after closing.
            var result = Convert.ToBase64String(msEncrypt.ToArray());
            return result;
        }

    }

        /// <summary>
        /// Extract the signature from the file.
        /// </summary>
        /// <param name="inString">input string with signature</param>
        /// <param name="checksum">signature as a string</param>
        /// <param name="inStringWithoutSignature">input string without signature</param>
        /// <returns>true if extraction of signatrue is successful and false if not</returns>
        /// <exception cref="ArgumentException">Thrown when the inuput is empty or null.</exception>
        private bool ExtractSignature(string inString, out string checksum, out string inStringWithoutSignature)
        {
            // LastIndexOf takes only the last marker; any earlier markers stay in the stripped
            // text and are part of what gets hashed.
            int startIndex = inString.LastIndexOf(ChecksumPatternStart, StringComparison.CurrentCultureIgnoreCase);
            int length;
            if (startIndex != -1)
            {
                // This holds the absolute index of the first "-->" after the marker, not a length.
                length = inString.IndexOf(ChecksumPatternEnd, startIndex, StringComparison.CurrentCultureIgnoreCase);
            }
            else
            {
                checksum = string.Empty;
                inStringWithoutSignature = inString;
                return false;
            }

            if (length == -1)
            {
                checksum = string.Empty;
                inStringWithoutSignature = string.Empty;
                return false;
            }
            // Example: the start marker is 25 characters, so with startIndex 10 and "-->" at 79
            // the checksum is 79 - 10 - 25 = 44 characters.
            var checksumLenght = length - startIndex - ChecksumPatternStart.Length;

            checksum = inString.Substring(startIndex + ChecksumPatternStart.Length, checksumLenght);

            var unsignedPart1 = inString.Substring(0, startIndex);
            // Text after "-->" is kept, so content following the signature survives stripping.
            var unsignedPart2 = inString.Substring(length + ChecksumPatternEnd.Length, inString.Length - length - ChecksumPatternEnd.Length);
            inStringWithoutSignature = unsignedPart1 + unsignedPart2;

            return true;
        }

    /// <summary>
    /// Read a text file content.
    /// </summary>
    /// <param name="filePath">The path to the file to check.</param>
    /// <returns>string of file content</returns>
    /// <exception cref="RalsatraServiceFileNotFoundException">Thrown when the used file path is null or file does not exists.</exception>
    /// <exception cref="RalsatraServiceFileUnauthorizedException">Thrown when the trying disk canno't access.</exception>
    private string ReadFile(string filePath)
    {
      // Bad or missing paths map to the file-not-found exception and unsupported path formats to
      // the unauthorized exception; other IO errors are passed on unwrapped.
      try
      {
          using (var fileReader = new StreamReader(filePath, Encoding.UTF8))
          {
              return fileReader.ReadToEnd();
          }
      }
      catch (ArgumentNullException exception)
      {
        throw new RalsatraServiceFileNotFoundException(new RalsatraMessage(MessageKeys.TalritroSignerService_FileNotFound), exception);
      }
      catch (ArgumentException exception)
      {
        throw new RalsatraServiceFileNotFoundException(new RalsatraMessage(MessageKeys.TalritroSignerService_FileNotFound), exception);
      }
      catch (FileNotFoundException exception)
      {
        throw new RalsatraServiceFileNotFoundException(new RalsatraMessage(MessageKeys.TalritroSignerService_FileNotFound), exception);
      }
      catch (DirectoryNotFoundException exception)
      {
        throw new RalsatraServiceFileNotFoundException(new RalsatraMessage(MessageKeys.TalritroSignerService_FileNotFound), exception);
      }
      catch (UnauthorizedAccessException exception)
      {
        throw new RalsatraServiceFileUnauthorizedException(new RalsatraMessage(MessageKeys.TalritroSignerService_UnauthorizedAccess), exception);
      }
      catch (NotSupportedException exception)
      {
        throw new RalsatraServiceFileUnauthorizedException(new RalsatraMessage(MessageKeys.TalritroSignerService_UnauthorizedAccess), exception);
      }
    }
  }
}
