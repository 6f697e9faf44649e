// Stand-in for the obfuscator's runtime string table RuntimeGuard.StringTable, which QCHTCorePlugins.InstrumentCalibration's calibration
// wizard calls with the id of a hidden string. Like the other lookups of this stand-in it decodes nothing
// and holds no text: it returns the id it was given, unchanged, as invariant-culture digits.
using System.Globalization;

namespace RuntimeGuard
{
    /// <summary>
    /// Runtime lookup of hidden strings; returns the id unchanged.
    /// </summary>
    public static class StringTable
    {
        /// <summary>
        /// Returns the id unchanged, as text; nothing is decoded.
        /// </summary>
        /// <param name="id">The id of the hidden string.</param>
        /// <returns>The id as invariant-culture digits.</returns>
        public static string GetString(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
