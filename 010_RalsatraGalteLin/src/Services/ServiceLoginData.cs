namespace Ralsatra.GalteLin.Services
{
    /// <summary>
    /// The content of a service login file, read with the XmlSerializer and handed to the PIN
    /// validation.
    /// </summary>
    public class ServiceLoginData
    {
    }
}
