/// <summary>
/// This sealed class is used to define commonly used constants for metadata about the 
/// assembly/assemblies built based on the project SVN revision etc. Using these
/// metadata constants ensures general consistency in value & use among all
/// the assemblies.
/// </summary>
/// <remarks>
/// These are constructed by T4 from information present in the project/solution and
/// build environment.
/// </remarks>
/// <example>
/// <code>
/// [assembly: AssemblyVersion(ThisAssembly.AssemblyVersion)]
/// [assembly: AssemblyTitle(ThisAssembly.AssemblyTitle + " (Debug)")]
/// </code>
/// </example>
internal sealed class ThisAssembly
{
    /// <summary>
    /// Constant for title of assembly.
    /// </summary>
    internal const string AssemblyTitle = "Ralsatra.ApplicationFramework";

    /// <summary>
    /// Constant for version of assembly.
    /// </summary>
    internal const string AssemblyVersion = "0.0.1.0";

    /// <summary>
    /// Constant for file version of assmbly.
    /// </summary>
    internal const string AssemblyFileVersion = "0.0.1.354";

    /// <summary>
    /// Constant for informational version of assembly.
    /// </summary>
    internal const string AssemblyInformationalVersion = "0.0.1.605";

    /// <summary>
    /// Constant for company info.
    /// </summary>
    internal const string AssemblyCompany = "RALSATRA GmbH, Exampletown";

    /// <summary>
    /// Constant for product title of assembly.
    /// </summary>
    internal const string AssemblyProduct = "RALSATRA Application Framework";

    /// <summary>
    /// Constant for copyright info.
    /// </summary>
    internal const string AssemblyCopyright = "Copyright © 2012 RALSATRA GmbH, Exampletown";

    /// <summary>
    /// Constant for description of assembly.
    /// </summary>
    internal const string AssemblyDescription = "";

    /// <summary>
    /// Constant for configuration info like 'Debug' OR 'Release'.
    /// </summary>
    internal const string AssemblyConfiguration = "";

    /// <summary>
    /// Constant for Trademark info of assmbly.
    /// </summary>
    internal const string AssemblyTrademark = "";

    /// <summary>
    /// Constant for Culture info of assmbly. By default this will always be empty.
    /// </summary>
    internal const string AssemblyCulture = "";

    /// <summary>
    /// Constant for BambooDate.
    /// </summary>
    internal const string BambooDate = "Tue Nov 15 14:53:37 CET 2011";

    /// <summary>
    /// Constant for Bamboo Build Number.
    /// </summary>
    internal const string BambooBuildNumber = "354";

    /// <summary>
    /// Constant for SVN date timestamp info.
    /// </summary>
    internal const string SvnTimestamp = "2011/11/15 14:08:11";

    /// <summary>
    /// Constant for SVN revision number.
    /// </summary>
    internal const string SvnRevision = "605";

    /// <summary>
    /// Prevents a default instance of the ThisAssembly class.
    /// </summary>
    private ThisAssembly()
    {
    }
}
