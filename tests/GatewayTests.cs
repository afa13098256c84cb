using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using Alsafen.Data;
using Alsafen.Data.Connector;
using Alsafen.Data.Gateway.Generic;
using Alsafen.Data.QueryBuilder;
using DRILLib.Database.DTO;
using Xunit;

namespace Alsafen.Tests
{
    /// <summary>
    /// The class name and field names match the Item table and its columns.
    /// </summary>
    public class Item
    {
        public int Shelf;
        public int Slot;
        public string Name;
        public string Colour;
    }

    /// <summary>
    /// Name is an int here while the ItemName view yields text, so GetAll fails with
    /// ColumnValueParseException.
    /// </summary>
    public class ItemName
    {
        public int Name;
    }

    /// <summary>A gateway as a caller writes one.</summary>
    public class ItemGateway : GatewayBase<Item>
    {
        public Item[] GetByColour(string colour)
        {
            // This becomes a WHERE clause, and QueryText shows that the quote in o'dark is
            // doubled.
            return GetEntryModels(new EqualWhereConstraint("Colour", colour));
        }

        public List<Item> GetByColourProcedure(string colour)
        {
            return GetMultipleEntryModels("ItemsByColour", new NameValue("colour", colour));
        }

        public Item GetSingleByColour(string colour)
        {
            // This throws EntryNotFoundException on no rows and TooManyEntriesFoundException on
            // more than one.
            return GetSingleEntryModel("ItemsByColour", new NameValue("colour", colour));
        }

        public Item Take(int shelf, int slot)
        {
            // TakeItem inserts into ItemTaken, whose primary key rejects the same shelf and slot a
            // second time.
            return GetSingleEntryModel("TakeItem", new NameValue("shelf", shelf), new NameValue("slot", slot));
        }

        public static bool ToBoolean(DataTable dataTable)
        {
            return ScalarDataTableToBoolean(dataTable);
        }
    }

    public class ItemNameGateway : GatewayBase<ItemName>
    {
    }

    /// <summary>
    /// The gateway on MariaDB (the connection string "DB" of the tests' App.config).
    /// </summary>
    public class GatewayTests
    {
        /// <summary>
        /// The static constructor runs once per test class, so the schema is rebuilt once before
        /// any test. The view is dropped first because it selects from Item.
        /// </summary>
        static GatewayTests()
        {
            var connector = new MSSQLConnector(ConfigurationManager.ConnectionStrings["DB"].ConnectionString);
            // 'o''dark' stores o'dark with a quote, and pear has a NULL colour, so the tests cover
            // quoting and nulls.
            foreach (var statement in new[]
            {
                "DROP VIEW IF EXISTS ItemName",
                "DROP TABLE IF EXISTS Item",
                "DROP PROCEDURE IF EXISTS ItemsByColour",
                "DROP PROCEDURE IF EXISTS TakeItem",
                "DROP TABLE IF EXISTS ItemTaken",
                "CREATE TABLE ItemTaken (Shelf INT NOT NULL, Slot INT NOT NULL, PRIMARY KEY (Shelf, Slot))",
                "CREATE TABLE Item (Shelf INT NOT NULL, Slot INT NOT NULL, Name VARCHAR(50), Colour VARCHAR(50), PRIMARY KEY (Shelf, Slot))",
                "INSERT INTO Item VALUES (1, 1, 'apple', 'red'), (1, 2, 'cherry', 'red'), (2, 1, 'lime', 'green'), (2, 2, 'plum', 'o''dark'), (3, 1, 'pear', NULL)",
                "CREATE VIEW ItemName AS SELECT Name FROM Item",
                "CREATE PROCEDURE ItemsByColour(IN wantedColour VARCHAR(50)) SELECT * FROM Item WHERE Colour = wantedColour ORDER BY Shelf, Slot",
                "CREATE PROCEDURE TakeItem(IN wantedShelf INT, IN wantedSlot INT) BEGIN INSERT INTO ItemTaken VALUES (wantedShelf, wantedSlot); SELECT * FROM Item WHERE Shelf = wantedShelf AND Slot = wantedSlot; END"
            })
                connector.ExecuteQuery(statement);
        }

        [Fact]
        public void GetAllGivesEveryRow()
        {
            // The test sorts by Shelf and Slot itself, so the indexes below do not rely on any
            // order from GetAll.
            var items = new ItemGateway().GetAll().OrderBy(i => i.Shelf).ThenBy(i => i.Slot).ToArray();

            Assert.Equal(new[] { "apple", "cherry", "lime", "plum", "pear" }, items.Select(i => i.Name));
            Assert.Equal(2, items[2].Shelf);
            Assert.Equal(1, items[2].Slot);
            // items[4] is pear, the row stored with a NULL colour.
            Assert.Null(items[4].Colour);
        }

        [Fact]
        public void GetEntryModelsByColumnValue()
        {
            var gateway = new ItemGateway();

            Assert.Equal(new[] { "apple", "cherry" }, gateway.GetByColour("red").Select(i => i.Name).OrderBy(n => n));
            Assert.Equal("plum", gateway.GetByColour("o'dark").Single().Name);
            Assert.Empty(gateway.GetByColour("blue"));
        }

        [Fact]
        public void StoredProcedureWithParameters()
        {
            var gateway = new ItemGateway();

            Assert.Equal(new[] { "apple", "cherry" }, gateway.GetByColourProcedure("red").Select(i => i.Name));
            Assert.Equal("lime", gateway.GetSingleByColour("green").Name);
            Assert.Throws<EntryNotFoundException>(() => gateway.GetSingleByColour("blue"));
            Assert.Throws<TooManyEntriesFoundException>(() => gateway.GetSingleByColour("red"));

            // the procedure runs once: a second run would insert the taken item again
            Assert.Equal("lime", gateway.Take(2, 1).Name);
        }

        [Fact]
        public void PrimaryFieldsAreTheTablesPrimaryKey()
        {
            // The expected list holds Shelf then Slot, the order of the primary key.
            Assert.Equal(new[] { "Shelf", "Slot" }, new ItemGateway().EntryModelPrimaryFields.Select(f => f.Name));
        }

        [Fact]
        public void ColumnValueOfWrongTypeThrows()
        {
            var exception = Assert.Throws<ColumnValueParseException>(() => new ItemNameGateway().GetAll());
            Assert.Contains("Name", exception.Message);
        }

        [Fact]
        public void ScalarDataTableMustBeOneRowOfOneColumn()
        {
            var table = new DataTable();
            table.Columns.Add("Result", typeof(int));
            table.Rows.Add(1);
            // One row of one column holding 1 gives true.
            Assert.True(ItemGateway.ToBoolean(table));

            table.Rows.Add(0);
            // Assert.Throws matches the exact type, so a second row must raise a plain Exception,
            // not a subclass.
            Assert.Throws<Exception>(() => ItemGateway.ToBoolean(table));

            table.Rows.RemoveAt(1);
            table.Columns.Add("Other", typeof(int));
            // This is back to one row, but a second column fails the same way.
            Assert.Throws<Exception>(() => ItemGateway.ToBoolean(table));
        }

        [Fact]
        public void QueryText()
        {
            var select = new SelectQuery("Item", new EqualWhereConstraint("Colour", "o'dark"), new EqualWhereConstraint("Shelf", "2"));
            // Every value is quoted as a string, even Shelf's "2", and the constraints are joined
            // with AND.
            Assert.Equal("SELECT * FROM Item WHERE Colour = 'o''dark' AND Shelf = '2'", (string)select);

            select = new SelectQuery("Item");
            select.SelectColumns.AddRange(new[] { "Name", "Colour" });
            // The column list is joined with commas and no spaces.
            Assert.Equal("SELECT Name,Colour FROM Item", (string)select);

            Assert.Equal("DELETE FROM Item WHERE Name = 'lime'", (string)new DeleteQuery("Item", new EqualWhereConstraint("Name", "lime")));
        }
    }
}
