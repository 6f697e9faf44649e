/*
 * Chooses the WPF data template for each UV lamp workflow entry: the item must be a
 * StateWrapper<UVLampState>, and its State picks one of the settable template properties below.
 */
using System.Windows;
using System.Windows.Controls;
using DraviTec.CoreApp.Infrastructure.Utility;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.UVLamp
{
	#region helper class
	public class UVLampTemplateSelector : DataTemplateSelector
	{
		#region properties

		/// <summary>
		/// Each property may stay unset; a null template is then returned as is for its state.
		/// </summary>
		public DataTemplate InitialTemplate { get; set; }
		public DataTemplate SwitchedOnTemplate { get; set; }
		public DataTemplate SuccessTemplate { get; set; }
		public DataTemplate SuccessAndShutdownTemplate { get; set; }
		public DataTemplate ErrorTemplate { get; set; }
		public DataTemplate MoreStepsAheadTemplate { get; set; }
		public DataTemplate StoppedTemplate { get; set; }
		public DataTemplate InstrumentNotConnectedTemplate { get; set; }
		public DataTemplate LidOpenErrorTemplate { get; set; }
		/// <summary>
		/// The prompt shown for the LidOpen state.
		/// </summary>
		public DataTemplate PleaseTemplate { get; set; }
		public DataTemplate ConnectionFailureTemplate { get; set; }

		#endregion

		#region public methods

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			StateWrapper<UVLampState> uvItem = item as StateWrapper<UVLampState>;
			// Any other item type, including null, yields null, so no template is chosen for it.
			if (uvItem == null) { return null; }

			switch (uvItem.State)
			{
				case UVLampState.Initial:
					return InitialTemplate;
				case UVLampState.SwitchedOn:
					return SwitchedOnTemplate;
				case UVLampState.Finished:
					return SuccessTemplate;
				case UVLampState.FinishedAndShuttingDown:
					return SuccessAndShutdownTemplate;
				// MoreStatesAhead is not a controller history entry; the view model's
				// CurrentStates appends it as a marker while follow-up states remain, and it
				// shares its template with unknown states.
				case UVLampState.MoreStatesAhead:
					return MoreStepsAheadTemplate;
				case UVLampState.Stopped:
					return StoppedTemplate;
				case UVLampState.InstrumentDisconnected:
					return InstrumentNotConnectedTemplate;
				case UVLampState.Error:
					return ErrorTemplate;
				case UVLampState.LidOpen:
					return PleaseTemplate;
				case UVLampState.LidOpenError:
					return LidOpenErrorTemplate;
				case UVLampState.ConnectionFailure:
					return ConnectionFailureTemplate;
				default:
					return MoreStepsAheadTemplate; // fallback for currently unknown states.
			}
		}
		#endregion
	}
	#endregion
}
