using System;
using System.Windows;
using System.Diagnostics.CodeAnalysis;

// No ThemeInfo attribute: this assembly has no theme dictionaries (Themes/Generic.xaml), and
// the attribute's type lives in PresentationFramework, which every read of the assembly's
// attributes (e.g. by ResourceManager) would have to load; the view-model logic and the
// resources must stay usable where PresentationFramework is not available (the tests under Mono).
[assembly: CLSCompliant(false)]
[assembly: SuppressMessage("Microsoft.Design", "CA1014:MarkAssembliesWithClsCompliant")]
[assembly: SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix")]
[assembly: SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
[assembly: SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface")]
