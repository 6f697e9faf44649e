/*
 * Closes the generic StateToTextConverter over HEPAFilterState and adds no members of its own.
 */
using DraviTec.CoreApp.Infrastructure.Converter;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.HEPAFilter
{
    public class HEPAFilterStateToTextConverter : StateToTextConverter<HEPAFilterState>
    {
    }
}
