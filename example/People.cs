using System.Collections.Generic;
using Alsafen.Data.Connector;
using Alsafen.Data.Gateway.Generic;
using Alsafen.Data.QueryBuilder;

namespace Alsafen.Example
{
	/// <summary>
	/// A row of the Person table (example/schema.sql).
	/// </summary>
	public class Person
	{
		public int ID;
		public string Name;
		public string Email;
	}

	/// <summary>
	/// The gateway to the Person table and its PersonByName stored procedure.
	/// </summary>
	public class PersonGateway : GatewayBase<Person>
	{
		public Person GetByNameProcedure(string name)
		{
			return GetSingleEntryModel("PersonByName", new NameValue("personName", name));
		}

		public Person[] GetByName(string name)
		{
			return GetEntryModels(new EqualWhereConstraint("Name", name));
		}
	}
}
