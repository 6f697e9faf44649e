/*
 * Proxy modes used by ProxySettings: None, which is also the default zero value, or Manual.
 */
namespace DraviTec.CoreApp.ObjectModel.DataType
{
    public enum ProxyType
    {
        None,
        Manual
    }
}
