using System.Resources;
using System.Reflection;

[assembly: AssemblyCompany("RALSATRA GmbH, Exampletown, Germany")]
[assembly: AssemblyCopyright("Copyright © 2015 RALSATRA GmbH, Exampletown, Germany")]
[assembly: AssemblyTitle("DraviTec")]
[assembly: AssemblyProduct("DraviTec")]

[assembly: AssemblyVersion("1.1.1.6")]
[assembly: AssemblyFileVersion("0.100.0.0")]
[assembly: AssemblyInformationalVersion("0.100.0.0")]

[assembly: NeutralResourcesLanguage("en-US")]

[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
