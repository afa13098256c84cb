/*
 * Supplies "DELETE" as the operation keyword for QueryBase, which receives the table name and any
 * where constraints.
 */
namespace Alsafen.Data.QueryBuilder
{
	public class DeleteQuery : QueryBase
	{
		public DeleteQuery(string tableName)
			: base(tableName)
		{
		}

		public DeleteQuery(string tableName, params WhereConstraint[] whereConstraints)
			: base(tableName, whereConstraints)
		{
		}

		protected override string QueryOperation
		{
			get { return "DELETE"; }
		}
	}
}
