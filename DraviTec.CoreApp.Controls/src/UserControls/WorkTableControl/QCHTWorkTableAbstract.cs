using System.Windows;

namespace DraviTec.CoreApp.Controls.UserControls.WorkTableControl
{
    /// <summary>
    /// The work table of the QIAcube HT deck, with its own theme style.
    /// </summary>
    public class QCHTWorkTableAbstract : WorkTableAbstract
    {
        static QCHTWorkTableAbstract()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(QCHTWorkTableAbstract), new FrameworkPropertyMetadata(typeof(QCHTWorkTableAbstract)));
        }
    }
}
