// Stand-in for the obfuscator's runtime string lookups (StringDecryptor.Decrypt/Get, StringDecoder.Decode,
// ObfuscatedStrings.StringTable.Get) that the resource classes of Common.ObjectModel and CoreApp.CommonDialogs call with the id of a hidden
// resource name. It decodes nothing and holds no text: every lookup returns the id it was given, unchanged, as
// invariant-culture digits (e.g. 8906 -> "8906"). The names behind these ids stay hidden, so the resource
// lookups that use them find no resource under those names.
using System.Globalization;

/// <summary>
/// Runtime lookup of hidden strings; returns the id unchanged.
/// </summary>
public static class StringDecryptor
{
    /// <summary>
    /// Returns the id unchanged, as text; nothing is decrypted.
    /// </summary>
    /// <param name="id">The id of the hidden string.</param>
    /// <returns>The id as invariant-culture digits.</returns>
    public static string Decrypt(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Returns the id unchanged, as text; nothing is decrypted.
    /// </summary>
    /// <param name="id">The id of the hidden string.</param>
    /// <returns>The id as invariant-culture digits.</returns>
    public static string Get(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}

/// <summary>
/// Runtime lookup of hidden strings; returns the id unchanged.
/// </summary>
public static class StringDecoder
{
    /// <summary>
    /// Returns the id unchanged, as text; nothing is decoded.
    /// </summary>
    /// <param name="id">The id of the hidden string.</param>
    /// <returns>The id as invariant-culture digits.</returns>
    public static string Decode(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}

namespace ObfuscatedStrings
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
        public static string Get(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
