using System;
using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;

/// <summary>Specifies the build information for the compiled application.</summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("BuildInfoCodeGenerator", "0.4")]
[System.Diagnostics.DebuggerNonUserCodeAttribute()]
[System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[StructLayout(LayoutKind.Sequential, Size = 1, CharSet=CharSet.Unicode)]
internal sealed class ThisAssembly
{
   internal const String AssemblyTitle = "Ralsatra.ApplicationFramework";
   internal const String AssemblyVersion = "0.0.1.0";
   internal const String AssemblyFileVersion = "0.0.1.354";
   internal const String AssemblyInformationalVersion = "0.0.1.605";
   internal const String AssemblyCompany = "Example Labs GmbH";
   internal const String AssemblyProduct = "RALSATRA Application Framework";
   internal const String AssemblyCopyright = "Copyright © 2012 Example Labs GmbH";
   internal const String AssemblyDescription = "";
   internal const String AssemblyConfiguration = "";
   internal const String AssemblyTrademark = "";
   internal const String AssemblyCulture = "";
   
   internal const String BambooDate = "Tue Nov 15 14:53:37 CET 2011";
   internal const String BambooBuildNumber = "354";
   
   internal const String SvnTimestamp = "2011/11/15 14:08:11";
   internal const String SvnRevision = "605";

   private ThisAssembly()
   {
   }
}
