namespace Alsafen.Events.EventHandlers
{
	/// <summary>
	/// Handles an event that carries an object
	/// </summary>
	/// <typeparam name="T">Type of the event object</typeparam>
	public delegate void ObjectEventHandler<T>(object sender, ObjectEventArgs<T> eventargs);
}
