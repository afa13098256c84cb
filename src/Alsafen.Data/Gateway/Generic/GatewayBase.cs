namespace Alsafen.Data.Gateway.Generic
{
	using Alsafen.Data.Connector;
	using Alsafen.Data.QueryBuilder;
	using System;
	using System.Collections.Generic;
	using System.Configuration;
	using System.Data;

	public abstract class GatewayBase<EntryModel> : AEntryModelParser<EntryModel> where EntryModel : new()
	{
		private static List<System.Reflection.FieldInfo> entryModelPrimaryFields = null;
		public List<System.Reflection.FieldInfo> EntryModelPrimaryFields
		{
			get
			{
				if (entryModelPrimaryFields == null)
				{
					List<System.Reflection.FieldInfo> primaryFields = new List<System.Reflection.FieldInfo>();
					DataTable pkFieldNames = this.Connector.GetPrimaryKeys(TableName).Tables[0];
					foreach (DataRow pkFieldName in pkFieldNames.Rows)
					{
						string fieldName = (string)pkFieldName["COLUMN_NAME"];
						System.Reflection.FieldInfo field = _entryModelFields.Find(f => string.Compare(f.Name, fieldName, true) == 0);
						primaryFields.Add(field);
					}

					if (primaryFields.Count == 0)
						throw new Exception("Could not detect any primary fields for entry model " + TableName);
					entryModelPrimaryFields = primaryFields;
				}
				return entryModelPrimaryFields;
			}
		}

        /// <summary>Gets the name of the database table that the entry model (<see cref="EntryModel"/>) maps to.</summary>
        /// <value>The name of the database table.</value>
		protected static string TableName
		{
			get { return typeof(EntryModel).Name; }
		}

        /// <summary>Gets a query string which would get all database records of this type.</summary>
		protected virtual string GetAllQuery
		{
			get
			{
				return "SELECT * FROM " + TableName;
			}
		}

        /// <summary>Gets all database entries of this type.</summary>
        /// <returns>An array of entry models (which may be empty)</returns>
        public EntryModel[] GetAll()
        {
            return GetEntryModels();
        }

        protected EntryModel[] GetEntryModels(params WhereConstraint[] whereConstraints)
        {
            List<EntryModel> results = new List<EntryModel>();
            SelectQuery query = new SelectQuery(TableName, whereConstraints);
            DataTable resultsTable = Connector.ExecuteQuery((string)query).Tables[0];
            foreach (DataRow dataRow in resultsTable.Rows)
            {
                results.Add(ParseEntryModel(dataRow));
            }
            return results.ToArray();
        }

        /// <summary>Takes a <see cref="DataTable"/> object which only contains a single row of a single boolean value (i.e. the scalar result of a query), and returns a C# boolean value equivalent to that row.</summary>
        /// <param name="dataTable">The scalar data table.</param>
        /// <returns>The boolean value of the result from the data table.</returns>
        protected static bool ScalarDataTableToBoolean(DataTable dataTable)
        {
            bool isDataTableValid = dataTable.Rows.Count == 1 && dataTable.Rows[0].ItemArray.Length == 1;
            if (!isDataTableValid)
                throw new Exception("Cannot parse this DataTable as a scalar result as it does not have exactly one row and one column");

            return Convert.ToBoolean(dataTable.Rows[0][0]);
        }
        protected List<EntryModel> GetMultipleEntryModels(string storedProcedureName, params NameValue[] parameters)
        {
            if (string.IsNullOrEmpty(storedProcedureName))
                throw new ArgumentException("StoredProcedureName must not be null or an empty string");

            DataSet entryModelsDataSet = Connector.ExecuteStoredProcedure(storedProcedureName, parameters);
            List<EntryModel> entryModels = new List<EntryModel>();

            foreach (DataTable entryModelsDataTable in entryModelsDataSet.Tables)
                foreach (DataRow row in entryModelsDataTable.Rows)
                    entryModels.Add(ParseEntryModel(row));

            return entryModels;
        }

        protected EntryModel GetSingleEntryModel(string procedureName, params NameValue[] parameters)
        {
            List<EntryModel> entryModels = GetMultipleEntryModels(procedureName, parameters);

            if (entryModels.Count == 0)
                throw new EntryNotFoundException(string.Format("Execution of stored procedure did not return a scalar result (exactly one DTO) as expected ({0} returned)", entryModels.Count));
            else if (entryModels.Count > 1)
                throw new TooManyEntriesFoundException(string.Format("Execution of stored procedure did not return a scalar result (exactly one DTO) as expected ({0} returned)", entryModels.Count));

            return entryModels[0];
        }

        /// <summary>Gets the connector to be used for database operations.</summary>
        /// <value>
        /// A new instance of type <see cref="MSSQLConnector"/> using the ConnectionString in the application configuration file (with the key "DB")
        /// </value>
        protected virtual MSSQLConnector Connector
		{
			get
			{
				return new MSSQLConnector(System.Configuration.ConfigurationManager.ConnectionStrings["DB"].ConnectionString);
			}
		}
	}

}
