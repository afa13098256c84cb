namespace Alsafen.Data.QueryBuilder
{
	using System.Collections.Generic;

	public abstract class QueryBase
	{
		private readonly string tableName;
		private readonly List<WhereConstraint> whereConstraints = new List<WhereConstraint>();

		protected QueryBase(string tableName)
		{
			this.tableName = tableName;
		}

		protected QueryBase(string tableName, params WhereConstraint[] whereConstraints)
			: this(tableName)
		{
			this.whereConstraints.AddRange(whereConstraints);
		}

		/// <summary>Gets the operation of the query, the part that comes before "FROM".</summary>
		protected abstract string QueryOperation { get; }

		/// <summary>Gets the SQL text of the query.</summary>
		public static explicit operator string(QueryBase query)
		{
			string queryString = query.QueryOperation + " FROM " + query.tableName;
			if (query.whereConstraints.Count > 0)
				queryString += " WHERE " + string.Join(" AND ", query.whereConstraints);
			return queryString;
		}
	}
}
