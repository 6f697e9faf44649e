/// <summary>
/// Build constants that the assembly attributes read. The private constructor prevents creating an
/// instance.
/// </summary>
internal sealed class ThisAssembly
{
    internal const string AssemblyTitle = "Ralsatra.ApplicationFramework";
    internal const string AssemblyVersion = "0.0.1.0";
    internal const string AssemblyFileVersion = "0.0.1.354";
    internal const string AssemblyInformationalVersion = "0.0.1.605";
    internal const string AssemblyCompany = "RALSATRA GmbH, Sampletown, Exampleland";
    internal const string AssemblyProduct = "RALSATRA Application Framework";
    internal const string AssemblyCopyright = "Copyright © 2012 RALSATRA GmbH, Sampletown, Exampleland";
    internal const string AssemblyDescription = "";
    internal const string AssemblyConfiguration = "";
    internal const string AssemblyTrademark = "";
    internal const string AssemblyCulture = "";
    internal const string BambooDate = "Tue Nov 15 14:53:37 CET 2011";
    internal const string BambooBuildNumber = "354";
    internal const string SvnTimestamp = "2011/11/15 14:08:11";
    internal const string SvnRevision = "605";

    private ThisAssembly()
    {
    }
}
