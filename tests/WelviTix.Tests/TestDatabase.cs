using System;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using Xunit;

// The engine's settings and database connection are process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelviTix.Tests
{
	/// <summary>
	/// A SQLite3 ODBC database file made from the engine's shipped schema.
	/// </summary>
	public static class TestDatabase
	{
		public static string Create()
		{
			string file = Path.Combine(Path.GetTempPath(), "welvitix-" + Guid.NewGuid().ToString("N") + ".db");
			string connectionString = "Driver=SQLite3;Database=" + file;
			using (OdbcConnection connection = new OdbcConnection(connectionString))
			{
				connection.Open();
				string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "schema.sql"));
				string schema = string.Join("\n", lines.Where(line => !line.TrimStart().StartsWith("--")));
				foreach (string statement in schema.Split(';').Where(statement => statement.Trim().Length > 0))
				{
					using (OdbcCommand command = new OdbcCommand(statement, connection))
						command.ExecuteNonQuery();
				}
			}
			return connectionString;
		}
	}
}
