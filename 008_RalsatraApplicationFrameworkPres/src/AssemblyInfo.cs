using System;
using System.Windows;
using System.Diagnostics.CodeAnalysis;

[assembly: ThemeInfo(
    ResourceDictionaryLocation.None, //where theme specific resource dictionaries are located (used if a resource is not found in the page, 
                                     // or application resource dictionaries)
    ResourceDictionaryLocation.SourceAssembly //where the generic resource dictionary is located (used if a resource is not found in the page, 
                                              // app, or any theme specific resource dictionaries)
)]
[assembly: CLSCompliant(false)]
[assembly: SuppressMessage("Microsoft.Design", "CA1014:MarkAssembliesWithClsCompliant")]
[assembly: SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix")]
[assembly: SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
[assembly: SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface")]
