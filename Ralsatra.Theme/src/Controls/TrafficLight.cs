using System.Windows;
using System.Windows.Controls;

namespace Ralsatra.Theme.Controls
{
    /// <summary>
    /// A Traffic Light control.
    /// </summary>
    public class TrafficLight : Control
    {
        /// <summary>
        /// The traffic light state property.
        /// </summary>
        public static readonly DependencyProperty TrafficLightStateProperty =
            DependencyProperty.Register("TrafficLightState", typeof(TrafficLightState), typeof(TrafficLight));

        /// <summary>
        /// Gets or sets the traffic light state.
        /// </summary>
        public TrafficLightState TrafficLightState
        {
            // With no metadata given, an unset control reports the default value of
            // TrafficLightState.
            get { return (TrafficLightState)GetValue(TrafficLightStateProperty); }
            set { SetValue(TrafficLightStateProperty, value); }
        }
    }
}
