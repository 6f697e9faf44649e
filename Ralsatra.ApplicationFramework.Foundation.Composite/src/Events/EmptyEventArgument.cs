namespace Ralsatra.ApplicationFramework.Foundation.Composite.Events
{
	/// <summary>
	/// In cases where an event should not pass an actual value, this class should be used as the event's argument.
	/// </summary>
	public sealed class EmptyEventArgument
	{
		/// <summary>
		/// The private constructor makes Empty the only instance, so subscribers can compare
		/// payloads by reference.
		/// </summary>
		private EmptyEventArgument()
		{
		}

		public static readonly EmptyEventArgument Empty = new EmptyEventArgument();
	}
}
