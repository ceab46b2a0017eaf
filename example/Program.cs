/*
 * Command-line driver for SqlDataProvider: args[0] names the job and args[1] is parsed as the id
 * that every job passes first. Readers from list and details are printed row by row as name=value
 * pairs.
 */
using System;
using System.Data;
using ElmeTo.DNN.Modules.ElroVan.Data;

SqlDataProvider provider = new SqlDataProvider();
int id = int.Parse(args[1]);
switch (args[0])
{
	case "add":
		// args[2] to args[4] give the user, the rate and the IP, and the returned value is
		// printed.
		Console.WriteLine(provider.AddElroVan(id, int.Parse(args[2]), int.Parse(args[3]), args[4], DateTime.Now));
		break;
	case "list":
		Print(provider.ListElroVan(id));
		break;
	case "details":
		Print(provider.GetRating(id));
		break;
	case "delete":
		provider.DeleteElroVan(id);
		break;
	case "clear":
		provider.ClearAllRatings(id);
		break;
	default:
		throw new ArgumentException("no job " + args[0]);
}

static void Print(IDataReader reader)
{
	while (reader.Read())
	{
		for (int i = 0; i < reader.FieldCount; i++)
		{
			Console.Write(reader.GetName(i) + "=" + reader[i] + " ");
		}
		Console.WriteLine();
	}
	reader.Close();
}
