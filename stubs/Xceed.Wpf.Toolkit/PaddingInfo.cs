// Stand-in for the Extended WPF Toolkit (Xceed.Wpf.Toolkit.PropertyGrid): PaddingInfo, which the
// plate selection assigns afresh to each position. Compiled, not run here.
namespace Xceed.Wpf.Toolkit.PropertyGrid
{
    public class PaddingInfo
    {
    }
}
