/*
 * Produces the SELECT keyword plus column list for QueryBase, using the columns in SelectColumns
 * or "*" when that list is empty.
 */
namespace Alsafen.Data.QueryBuilder
{
	using System.Collections.Generic;

	public class SelectQuery : QueryBase
	{
		public readonly List<string> SelectColumns = new List<string>();

		public SelectQuery(string tableName)
			: base(tableName)
		{
		}

		public SelectQuery(string tableName, params WhereConstraint[] whereConstraints)
			: base(tableName, whereConstraints)
		{
		}

		protected override string QueryOperation
		{
			get
			{
				string selectString;
				if (SelectColumns.Count == 0)
					selectString = "*";
				else
				{
					int index = 0;
					selectString = "";
					foreach (string column in SelectColumns)
					{
						// Commas precede only the second and later columns, e.g. [Id, Name] gives
						// "Id,Name", so the result is "SELECT Id,Name".
						selectString += (index == 0 ? column : "," + column);
						index++;
					}
				}
				return "SELECT " + selectString;
			}
		}
	}
}
