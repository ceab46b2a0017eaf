// Stand-in for Microsoft.ApplicationBlocks.Data: each stored procedure runs as the PostgreSQL function of that name.
using System.Data;
using Npgsql;

namespace Microsoft.ApplicationBlocks.Data
{
	public class SqlHelper
	{
		public static IDataReader ExecuteReader(string connectionString, string spName, params object[] parameterValues)
		{
			NpgsqlConnection connection = new NpgsqlConnection(connectionString);
			NpgsqlCommand command = new NpgsqlCommand("SELECT * FROM " + spName + "(", connection);
			for (int i = 0; i < parameterValues.Length; i++)
			{
				command.CommandText += (i == 0 ? "$" : ", $") + (i + 1);
				command.Parameters.AddWithValue(parameterValues[i]);
			}
			command.CommandText += ")";
			connection.Open();
			return command.ExecuteReader(CommandBehavior.CloseConnection);
		}

		public static object ExecuteScalar(string connectionString, string spName, params object[] parameterValues)
		{
			using (IDataReader reader = ExecuteReader(connectionString, spName, parameterValues))
			{
				reader.Read();
				return reader[0];
			}
		}

		/// <summary>
		/// Returns nothing here, unlike the library's ExecuteNonQuery, which returns the count of
		/// rows affected.
		/// </summary>
		public static void ExecuteNonQuery(string connectionString, string spName, params object[] parameterValues)
		{
			ExecuteReader(connectionString, spName, parameterValues).Close();
		}
	}
}
