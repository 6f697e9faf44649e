/*
 * Bare view holding a settable view model; the empty default handler lets the event fire with no
 * subscribers.
 */
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.TestSupport.Mocks
{
	public class ViewMock : IView
	{
		public IViewModel ViewModel { get; set; }

		public event System.EventHandler<ViewModelChangedEventArgs> PreviewViewModelChanged = delegate { };
	}
}
