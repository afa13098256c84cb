namespace Alsafen.Events.EventHandlers
{
	using System;

	/// <summary>
	/// Event arguments that carry an object
	/// </summary>
	/// <typeparam name="T">Type of the event object</typeparam>
	public class ObjectEventArgs<T> : EventArgs
	{
		/// <summary>
		/// Gets the object of the event
		/// </summary>
		public T EventObject { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ObjectEventArgs&lt;T&gt;"/> class.
		/// </summary>
		public ObjectEventArgs(T eventObject)
		{
			// This is set only here, so the event carries the same object reference for its whole
			// lifetime.
			EventObject = eventObject;
		}
	}
}
