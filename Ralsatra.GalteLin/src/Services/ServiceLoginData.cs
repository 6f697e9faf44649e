using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ralsatra.GalteLin.Services
{
    /// <summary>
    /// The content of a service login file, read with the XmlSerializer and handed to the PIN
    /// validation.
    /// </summary>
    public class ServiceLoginData
    {
        public ServiceLoginData()
        {
            this.HashedPins = new List<string>();
        }

        /// <summary>
        /// The hashed PINs of the service technicians, one per technician; a PIN's position here
        /// numbers its service user.
        /// </summary>
        [XmlArrayItem("HashedPin")]
        public List<string> HashedPins { get; set; }
    }
}
