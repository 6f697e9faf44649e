namespace DraviTec.QCHTCorePlugins.Settings.Resources
{
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public class ErrorMessages
    {
        
        private static System.Resources.ResourceManager resourceManager;

        private static object internalSyncObject;

        private static System.Globalization.CultureInfo resourceCulture;
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
public ErrorMessages()
        {
        }

        public static object InternalSyncObject
        {
            get
            {
                if (object.ReferenceEquals(internalSyncObject, null))
                {
                    System.Threading.Interlocked.CompareExchange(ref internalSyncObject, new object(), null);
                }
                return internalSyncObject;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceManager, null))
                {
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try
                    {
                        if (object.ReferenceEquals(resourceManager, null))
                        {
                            System.Threading.Interlocked.Exchange(ref resourceManager, new System.Resources.ResourceManager("DraviTec.QCHTCorePlugins.Settings.Resources.ErrorMessages", typeof(ErrorMessages).Assembly));
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return resourceManager;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
public class ResourceNames
        {
public ResourceNames()
            {
            }
        }
public class MessageKeys
        {
public MessageKeys()
            {
            }
        }
    }
}
