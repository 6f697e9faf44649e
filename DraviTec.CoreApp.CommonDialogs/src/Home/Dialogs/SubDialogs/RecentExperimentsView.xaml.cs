namespace DraviTec.CoreApp.CommonDialogs.Home.Dialogs.SubDialogs
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the RecentExperimentsViewModel: the user's recent experiments, each opened by a click.
    /// </summary>
    public partial class RecentExperimentsView : QiaViewBase
    {
        public RecentExperimentsView()
        {
            this.InitializeComponent();
        }
    }
}
