#pragma warning disable 1591

#region

using System.Diagnostics;
using System.Resources;


#endregion

namespace DraviTec.Common.ObjectModel.Resources {
  /// <summary>
  /// A strongly-typed resource class, for looking up localized strings, etc.
  /// </summary>
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
  public partial class Messages {
    public partial class ResourceNames {
      /// <summary>
      /// Public parameterless constructor with no body; instances hold no state of their own here,
      /// since the resource names live in other parts of this partial class.
      /// </summary>
      public ResourceNames() {

      }
    }
  }
}
