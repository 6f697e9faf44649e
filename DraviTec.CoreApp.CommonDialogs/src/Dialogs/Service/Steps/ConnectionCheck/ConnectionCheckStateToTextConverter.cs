/*
 * Closes the generic StateToTextConverter over ConnectionCheckState, adding no behaviour of its
 * own.
 */
using DraviTec.CoreApp.Infrastructure.Converter;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.ConnectionCheck
{
    public class ConnectionCheckStateToTextConverter : StateToTextConverter<ConnectionCheckState>
    {
        #region Constructor

        public ConnectionCheckStateToTextConverter()
        {
        }

        #endregion // Constructor
    }
}
