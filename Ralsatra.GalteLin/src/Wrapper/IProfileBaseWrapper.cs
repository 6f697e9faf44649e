/*
 * Declares a user profile that Create obtains for a user name, whose properties are read and set
 * by name before Save.
 */
namespace Ralsatra.GalteLin.Wrapper
{
    public interface IProfileBaseWrapper
    {
        IProfileBaseWrapper Create(string userName);
        void Save();
        object GetPropertyValue(string propertyName);
        void SetPropertyValue(string propertyName, object value);
    }
}
