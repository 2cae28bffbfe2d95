/*
 * Checks that a context keeps its language and that Persistent's path and URL settings read back
 * as set. It also checks that an ODBC connection opened on a test database can be queried through
 * Persistent_.Database and is set back to null when ended. A second fact checks that a DAO
 * connection is refused.
 */
using System;
using System.Data.Odbc;
using System.Reflection;
using Xunit;

namespace WelviTix.Tests
{
	/// <summary>
	/// The engine set up through the API's factories.
	/// </summary>
	public class EngineSetupTests
	{
		[Fact]
		public void ContextSettingsAndDatabaseConnection()
		{
			IContext context = ContextFactory.Create();
			context.LanguageId = 1033;
			Assert.Equal(1033, context.LanguageId);

			Persistent.ResourcesPath = "/tmp/resources";
			Persistent.ResourcesUrl = "http://localhost/resources";
			Persistent.InterviewsPath = "/tmp/interviews";
			Assert.Equal("/tmp/resources", Persistent.ResourcesPath);
			Assert.Equal("http://localhost/resources", Persistent.ResourcesUrl);
			Assert.Equal("/tmp/interviews", Persistent.InterviewsPath);

			// The test database must already hold rows in Languages for the count to be above
			// zero.
			Persistent.InitDatabaseConnection(TestDatabase.Create(), DatabaseTypes.ODBC);
			using (OdbcCommand command = new OdbcCommand("SELECT COUNT(*) FROM Languages", Persistent_.Database))
				Assert.True(Convert.ToInt32(command.ExecuteScalar()) > 0);
			Persistent.EndDatabaseConnection();
			Assert.Null(Persistent_.Database);
		}

		[Fact]
		public void OnlyOdbcConnectionsOpen()
		{
			// The refusal surfaces as a TargetInvocationException whose inner exception is
			// NotSupportedException, so callers must unwrap it to see the cause.
			TargetInvocationException error = Assert.Throws<TargetInvocationException>(() => Persistent.InitDatabaseConnection(TestDatabase.Create(), DatabaseTypes.DAO));
			Assert.IsType<NotSupportedException>(error.InnerException);
		}
	}
}
