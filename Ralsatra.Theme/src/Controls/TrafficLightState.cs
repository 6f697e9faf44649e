namespace Ralsatra.Theme.Controls
{
    /// <summary>
    /// The lamp a <see cref="TrafficLight"/> shows. Off is the default of an unset control.
    /// </summary>
    public enum TrafficLightState
    {
        Off,
        Red,
        Yellow,
        Green
    }
}
