namespace Alsafen.Data.QueryBuilder
{
	public class WhereConstraint
	{
		protected readonly string ColumnName;
		protected readonly string Value;

		public WhereConstraint(string columnName, string value)
		{
			ColumnName = columnName;
			Value = value;
		}

		/// <summary>Gets the constraint as SQL text: the column equal to the value as an SQL string literal.</summary>
		public override string ToString()
		{
			return ColumnName + " = '" + Value.Replace("'", "''") + "'";
		}
	}
}
