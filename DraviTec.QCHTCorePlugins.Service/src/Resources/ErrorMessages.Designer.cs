using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Threading;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace DraviTec.QCHTCorePlugins.Service.Resources
{
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public class ErrorMessages
    {
            
		private static global::System.Resources.ResourceManager _resourceManager;
		private static object _internalSyncObject;
		private static global::System.Globalization.CultureInfo _resourceCulture;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public ErrorMessages()
		{
		}

		public static object InternalSyncObject
		{
			get
			{
				if (object.ReferenceEquals(_internalSyncObject, null))
				{
					global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
				}
				return _internalSyncObject;
			}
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(_resourceManager, null))
				{
					lock (InternalSyncObject)
					{
						if (object.ReferenceEquals(_resourceManager, null))
						{
							global::System.Resources.ResourceManager tmpValue = new global::System.Resources.ResourceManager("DraviTec.QCHTCorePlugins.Service.Resources.ErrorMessages", typeof(ErrorMessages).Assembly);
							global::System.Threading.Interlocked.Exchange(ref _resourceManager, tmpValue);
						}
					}
				}
				return _resourceManager;
			}
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return _resourceCulture;
			}
			set
			{
				_resourceCulture = value;
			}
		}

		public class ResourceNames
		{
		}



		public class MessageKeys
		{
		}

    }
}
