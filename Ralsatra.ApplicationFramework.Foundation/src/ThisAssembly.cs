/// <summary>
/// Holds compile-time string constants that describe this assembly's identity and build. Each const
/// value is copied into the code that reads it when that code is compiled, so a change here only
/// takes effect once that code is rebuilt.
/// </summary>
internal sealed class ThisAssembly
{
    // --- BAMBOO BUILD INFO ---
    internal const string AssemblyTitle = "Ralsatra.ApplicationFramework";
    internal const string AssemblyVersion = "0.0.1.0";
    internal const string AssemblyFileVersion = "0.0.1.356";
    internal const string AssemblyInformationalVersion = "0.0.1.607";
    internal const string AssemblyCompany = "RALSATRA GmbH, Exampletown, Germany";
    internal const string AssemblyProduct = "RALSATRA Application Framework";
    internal const string AssemblyCopyright = "Copyright © 2012 RALSATRA GmbH, Exampletown, Germany";
    internal const string AssemblyDescription = "";
    internal const string AssemblyConfiguration = "";
    internal const string AssemblyTrademark = "";
    internal const string AssemblyCulture = "";
    internal const string BambooDate = "Tue Nov 15 14:53:37 CET 2011";
    internal const string BambooBuildNumber = "356";
    internal const string SvnTimestamp = "2011/11/15 14:08:11";
    internal const string SvnRevision = "607";

    /// <summary>
    /// The private constructor and the sealed modifier together stop the class from being created
    /// or extended, so only its constants can be used.
    /// </summary>
    private ThisAssembly() { }
}
