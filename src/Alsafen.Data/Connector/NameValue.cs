namespace Alsafen.Data.Connector
{
	/// <summary>A parameter of a stored procedure.</summary>
	public class NameValue
	{
		public readonly string Name;
		public readonly object Value;

		public NameValue(string name, object value)
		{
			Name = name;
			Value = value;
		}
	}
}
