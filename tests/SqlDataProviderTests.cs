/*
 * xUnit tests that run SqlDataProvider against a live database. They check its settings, the ids
 * and columns that adds list back, the removal of one rating, the clearing of a single module, and
 * the vote count and average. Each test that writes uses its own module ids (101 to 105), so rows
 * from one test stay out of another's assertions.
 */
using System;
using System.Data;
using ElmeTo.DNN.Modules.ElroVan.Data;
using Xunit;

public class SqlDataProviderTests
{
	private SqlDataProvider provider = new SqlDataProvider();

	/// <summary>
	/// Copies the reader into a DataTable so that rows can be counted, indexed and sliced by
	/// column.
	/// </summary>
	private DataRowCollection List(int moduleId)
	{
		DataTable table = new DataTable();
		table.Load(provider.ListElroVan(moduleId));
		return table.Rows;
	}

	[Fact]
	public void ReadsTheProviderSettings()
	{
		// These are exact matches, so changing any of these settings breaks this test.
		Assert.Equal("Host=/var/run/postgresql;Database=elrovan", provider.ConnectionString);
		Assert.Equal("dbo.", provider.DatabaseOwner);
		Assert.Equal("dnn_", provider.ObjectQualifier);
	}

	[Fact]
	public void AddsAndListsRatingsWithNullUserAndIp()
	{
		int first = provider.AddElroVan(101, 5, 4, "127.0.0.1", DateTime.Now);
		int second = provider.AddElroVan(101, -1, 2, "", DateTime.Now);
		DataRowCollection rows = List(101);
		// Only the first five columns are compared, so the date is never checked, and the rows are
		// expected in the order they were added.
		Assert.Equal(new object[] { first, 101, 5, 4, "127.0.0.1" }, rows[0].ItemArray[0..5]);
		Assert.Equal(new object[] { second, 101, DBNull.Value, 2, DBNull.Value }, rows[1].ItemArray[0..5]);
	}

	[Fact]
	public void DeletesOneRating()
	{
		int kept = provider.AddElroVan(102, 1, 3, "a", DateTime.Now);
		provider.DeleteElroVan(provider.AddElroVan(102, 2, 5, "b", DateTime.Now));
		// Column 0 of the only remaining row must be the value that the first add returned.
		Assert.Equal(kept, ((DataRow)Assert.Single(List(102)))[0]);
	}

	[Fact]
	public void ClearsOnlyTheModulesRatings()
	{
		provider.AddElroVan(103, 1, 3, "a", DateTime.Now);
		provider.AddElroVan(104, 1, 3, "a", DateTime.Now);
		provider.ClearAllRatings(103);
		Assert.Empty(List(103));
		Assert.Single(List(104));
	}

	[Fact]
	public void ReadsVotesAndAverage()
	{
		provider.AddElroVan(105, 1, 2, "a", DateTime.Now);
		provider.AddElroVan(105, 2, 5, "b", DateTime.Now);
		IDataReader reader = provider.GetRating(105);
		reader.Read();
		// The rates are 2 and 5, so the expected result is 2 votes with an average of (2 + 5) / 2
		// = 3.5.
		Assert.Equal(new object[] { 2, 3.5 }, new object[] { reader[0], reader[1] });
		reader.Close();
	}
}
