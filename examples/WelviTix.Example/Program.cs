/*
 * Builds a fresh SQLite database through ODBC from schema.sql on its own connection, closes that
 * connection, then gives only the connection string to Persistent so the engine opens the file
 * itself. A context with a user and language is then used to save one survey and read it back
 * twice before the engine's connection is ended.
 */
using System;
using System.Data.Odbc;
using System.IO;
using System.Linq;

using WelviTix;

namespace WelviTix.Example
{
  /// <summary>
  /// Makes a SQLite3 ODBC database from the engine's schema, saves a survey with a language in it,
  /// finds it again by id and by portal id, and prints what it read.
  /// </summary>
  public static class Program
  {
    public static void Main()
    {
      string file = Path.Combine(Path.GetTempPath(), "welvitix-example.db");
      // File.Delete does nothing when the file is missing, so the first run needs no check and
      // every run starts from an empty database.
      File.Delete(file);
      string connectionString = "Driver=SQLite3;Database=" + file;
      using (var connection = new OdbcConnection(connectionString))
      {
        connection.Open();
        // Whole-line comments are removed first, since a ';' inside one would otherwise cut a
        // statement in the plain split below.
        string schema = string.Join("\n", File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "schema.sql")).Where(line => !line.TrimStart().StartsWith("--")));
        // The split leaves an empty piece after the final ';' and between doubled ones; those are
        // skipped.
        foreach (string statement in schema.Split(';').Where(statement => statement.Trim().Length > 0))
        {
          using (var command = new OdbcCommand(statement, connection))
            command.ExecuteNonQuery();
        }
      }
      Persistent.InitDatabaseConnection(connectionString, DatabaseTypes.ODBC);

      IContext context = ContextFactory.Create();
      context.UserId = 1;
      context.LanguageId = 1033;

      ISurvey survey = SurveyFactory.Create(context);
      survey.SetName("Customer satisfaction");
      survey.Description = "Asked after each call";
      survey.PortalId = 42;
      // First throws InvalidOperationException if no language has that locale name.
      survey.Languages.Add(LanguageFactory.GetAllLanguages().First(language => language.LocaleName == "en-US"));
      survey.SetDefaultLanguage(1033);
      // Id is read only after SaveAll, and both lookups below query what was stored, by that id
      // and by portal id 42.
      survey.SaveAll();
      Console.WriteLine("Saved survey " + survey.Id + " in " + file);

      Print("GetSurvey(" + survey.Id + ")", SurveyFactory.GetSurvey(context, survey.Id));
      Print("GetSurveyByPortalId(42)", SurveyFactory.GetSurveyByPortalId(context, 42));

      Persistent.EndDatabaseConnection();
    }

    static void Print(string call, ISurvey survey)
    {
      Console.WriteLine(call + ":");
      Console.WriteLine("  Id " + survey.Id + ", portal id " + survey.PortalId + ", name \"" + survey.Name + "\", description \"" + survey.Description + "\"");
      Console.WriteLine("  languages " + string.Join(", ", survey.Languages.Select(language => language.Id + " " + language.LocaleName)) + "; default " + survey.DefaultLanguageId);
      // CreatedAt is formatted with an explicit pattern, so the output does not depend on the
      // current culture's date format.
      Console.WriteLine("  version " + survey.Version + ", created by " + survey.CreatedBy + " at " + survey.CreatedAt.ToString("yyyy-MM-dd HH:mm:ss"));
    }
  }
}
