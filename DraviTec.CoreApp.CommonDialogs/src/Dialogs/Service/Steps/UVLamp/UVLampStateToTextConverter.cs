using DraviTec.CoreApp.Infrastructure.Converter;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.UVLamp
{
    /// <summary>
    /// UV lamp state to text converter
    /// </summary>
    public class UVLampStateToTextConverter : StateToTextConverter<UVLampState>
    {
    }
}
