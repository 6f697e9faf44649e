using Ralsatra.ApplicationFramework.Foundation.Model;

namespace DraviTec.CoreApp.CommonDialogs.Home.ObjectModel
{
    /// <summary>
    /// An entry of the user's recent input labware list.
    /// </summary>
    public class RecentInputLabwareDetails : ObjectModelBase
    {
    }
}
