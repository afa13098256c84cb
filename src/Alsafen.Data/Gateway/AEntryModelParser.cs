namespace Alsafen.Data.Gateway
{
	using DRILLib.Database.DTO;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Reflection;

	/// <summary>Parses database rows into entry models whose public fields are named after the columns.</summary>
	public abstract class AEntryModelParser<EntryModel> where EntryModel : new()
	{
		/// <summary>The public instance fields of the entry model.</summary>
		protected static readonly List<FieldInfo> _entryModelFields = new List<FieldInfo>(typeof(EntryModel).GetFields(BindingFlags.Public | BindingFlags.Instance));

		/// <summary>Creates an entry model whose fields take the values of the row's columns of the same name (case ignored).</summary>
		/// <exception cref="ColumnValueParseException">A column's value can not be converted to its field's type.</exception>
		protected EntryModel ParseEntryModel(DataRow dataRow)
		{
			object entryModel = new EntryModel();
			foreach (FieldInfo field in _entryModelFields)
			{
				DataColumn column = dataRow.Table.Columns[field.Name];
				if (column == null || dataRow[column] == DBNull.Value)
					continue;

				try
				{
					field.SetValue(entryModel, Convert.ChangeType(dataRow[column], field.FieldType));
				}
				catch (Exception)
				{
					throw new ColumnValueParseException(string.Format("The value of column {0} can not be parsed as {1}", column.ColumnName, field.FieldType.Name));
				}
			}
			return (EntryModel)entryModel;
		}
	}
}
