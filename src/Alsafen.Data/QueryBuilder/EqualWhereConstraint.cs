/*
 * Where constraint that passes a column name and string value unchanged to WhereConstraint.
 */
namespace Alsafen.Data.QueryBuilder
{
	public class EqualWhereConstraint : WhereConstraint
	{
		public EqualWhereConstraint(string columnName, string value)
			: base(columnName, value)
		{
		}
	}
}
