/*
 * These tests save surveys through SurveyFactory, clear the factory cache, reload the surveys and
 * compare their names, portal ids, languages, final pages and audit fields. They also cover
 * lookups by id and by portal id, language lists, the exchange format as a file and as bytes, XML
 * round trips, the resources URL, missing ids, information maps keyed by the ids asked for, and
 * delete and restore. NewSurvey here takes a name and a portal id and saves the survey at once, so
 * every survey it returns has a stored id.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace WelviTix.Tests
{
	/// <summary>
	/// Surveys, languages and the XML and exchange format, through the API's factories on a
	/// database of their own.
	/// </summary>
	public class SurveyTests : EngineTests
	{
		ISurvey NewSurvey(string name, int portalId)
		{
			ISurvey survey = SurveyFactory.Create(context);
			survey.SetName(name);
			survey.Description = "Asked after each call";
			survey.PortalId = portalId;
			// Language 1033 is taken from the full list and made the default, so the survey has
			// exactly one language.
			survey.Languages.Add(LanguageFactory.GetAllLanguages().First(language => language.Id == 1033));
			survey.SetDefaultLanguage(1033);
			survey.SetFinalPage(SurveyFinalPageType.Final, "<p>Thank you</p>");
			// The save is asserted here so that a failed save stops the test before anything reads
			// the survey.
			Assert.True(survey.SaveAll());
			return survey;
		}

		/// <summary>
		/// The survey's XML without its id and audit fields.
		/// </summary>
		static string Content(ISurvey survey)
		{
			string xml = null;
			survey.SaveToXML(ref xml);
			// PreserveWhitespace keeps text nodes exactly as written, so two surveys compare equal
			// only if their content matches character for character.
			XElement root = XElement.Parse(xml, LoadOptions.PreserveWhitespace);
			foreach (string name in new[] { "Id", "CreatedBy", "CreatedAt", "UpdatedBy", "UpdatedAt", "DeletedBy", "DeletedAt" })
				root.SetAttributeValue(name, null);
			return root.ToString();
		}

		[Fact]
		public void SurveyIsSavedFoundAndReloaded()
		{
			ISurvey survey = NewSurvey("Satisfaction", 42);
			Assert.True(survey.Id > 0);
			Assert.Equal(7, survey.CreatedBy);
			// A survey saved only once has the same creation and update times.
			Assert.Equal(survey.CreatedAt, survey.UpdatedAt);

			SurveyFactory.ClearCache();
			ISurvey read = SurveyFactory.GetSurvey(context, survey.Id);
			Assert.True(read.IsLoaded());
			// The Pause final page was never set, so it reads back as an empty string, not null.
			Assert.Equal(new object[] { "Satisfaction", "Asked after each call", 42, 1033, "<p>Thank you</p>", "", survey.Version },
				new object[] { read.Name, read.Description, read.PortalId, read.DefaultLanguageId, read.GetFinalPage(SurveyFinalPageType.Final), read.GetFinalPage(SurveyFinalPageType.Pause), read.Version });
			Assert.Equal(survey.CreatedAt, read.CreatedAt);
			// Without another ClearCache call, both GetSurvey and Get return the cached instance.
			Assert.Same(read, SurveyFactory.GetSurvey(context, survey.Id));
			Assert.Same(read, SurveyFactory.Get(context, survey.Id));
			Assert.Equal(survey.Id, SurveyFactory.GetSurveyByPortalId(context, 42).Id);
			Assert.Equal(survey.Id, SurveyFactory.GetSurveyByPortalId(context, 42, new[] { SurveyComponent.Routings }).Id);
			Assert.True(SurveyFactory.CheckSurveyExistByPortalId(context, 42));

			read.SetName("Renamed");
			// Reload reads the stored survey again and drops the unsaved rename.
			Assert.True(read.Reload());
			Assert.Equal("Satisfaction", read.Name);
			// 1036 is not among the survey's languages, so it cannot become the default.
			Assert.False(SurveyFactory.GetSurvey(context, survey.Id).SetDefaultLanguage(1036).Success);
		}

		[Fact]
		public void LanguagesAreListedAndSavedWithTheSurvey()
		{
			ILanguage[] all = LanguageFactory.GetAllLanguages().ToArray();
			// The languages come back in id order, so index 3 is 1036.
			Assert.Equal(new[] { 1031, 1033, 1034, 1036, 2057 }, all.Select(language => language.Id));
			Assert.Equal("fr-FR", all[3].LocaleName);

			ISurvey survey = SurveyFactory.Create(context);
			foreach (ILanguage language in all.Take(3))
				survey.Languages.Add(language);
			survey.Languages.Remove(1031);
			// Removing an id that is already gone leaves the collection as it was.
			survey.Languages.Remove(1031);
			Assert.Equal(2, survey.Languages.Count);
			Assert.True(survey.SaveAll());

			SurveyFactory.ClearCache();
			ISurvey read = SurveyFactory.GetSurvey(context, survey.Id);
			// After reloading, the languages are listed in id order, and the indexer looks them up
			// by id, not by position.
			Assert.Equal(new[] { "en-US", "es-ES" }, read.Languages.Select(language => language.LocaleName));
			Assert.Equal(1034, read.Languages[1034].Id);
		}

		[Fact]
		public void ExchangeFormatCarriesTheSurveyIntoANewOne()
		{
			ISurvey survey = NewSurvey("Exchanged", 3);
			// A GUID name keeps the temporary file apart from any other.
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
			Assert.True(survey.SaveToExchangeFormat(path));
			byte[] data = null;
			Assert.True(survey.SaveToExchangeFormat(ref data));

			ISurvey fromFile = SurveyFactory.Create(context);
			Assert.True(fromFile.ReadFromExchangeFormat(path));
			ISurvey fromBytes = SurveyFactory.Create(context);
			Assert.True(fromBytes.ReadFromExchangeFormat(data));
			File.Delete(path);
			foreach (ISurvey read in new[] { fromFile, fromBytes })
			{
				// Both reads give an unsaved survey with id -1 and the source's name, portal id
				// and language.
				Assert.Equal(new object[] { -1, "Exchanged", 3, "en-US" },
					new object[] { read.Id, read.Name, read.PortalId, read.Languages.Single().LocaleName });
			}
			Assert.True(fromFile.SaveAll());
			// Only fromFile was saved, so the list holds just the source survey and that copy.
			Assert.Equal(new[] { survey.Id, fromFile.Id }, SurveyFactory.GetAllSurveysInformation(context).Keys);
		}

		[Fact]
		public void XmlRoundTripGivesAnEqualSurveyThatKeepsItsOwnIdAndAudit()
		{
			ISurvey survey = NewSurvey("Round trip", 5), loaded = NewSurvey("Loaded", 6);
			// The source is deleted before being written out, yet the loaded survey keeps its own
			// deleted state of false.
			survey.Delete();
			object[] own = { loaded.Id, loaded.CreatedAt, loaded.UpdatedAt, false };
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
			Assert.True(survey.SaveToXMLFile(path));

			Assert.True(loaded.LoadFromXMLFile(path));
			File.Delete(path);
			// Content strips ids and audit fields from the root, so everything else must match
			// after loading from the file.
			Assert.Equal(Content(survey), Content(loaded));
			Assert.Equal(own, new object[] { loaded.Id, loaded.CreatedAt, loaded.UpdatedAt, loaded.IsDeleted() });
		}

		[Fact]
		public void ResourcesUrlFollowsThePortalIdAndTheName()
		{
			// ResourcesUrl is static, and the interview's URL is built from it, the portal id and
			// the survey name.
			Persistent.ResourcesUrl = "http://localhost/resources";
			ISurvey survey = NewSurvey("Satisfaction", 8);
			IInterview interview = survey.CreateInterview();
			Assert.Equal("http://localhost/resources/8/Satisfaction", interview.ResourcesFolderUrl);
			survey.SetName("Call back");
			// The URL follows a rename made after the interview was created, and the space is
			// escaped as %20.
			Assert.Equal("http://localhost/resources/8/Call%20back", interview.ResourcesFolderUrl);
		}

		[Fact]
		public void MissingIdsGiveFalseOrNull()
		{
			Assert.False(SurveyFactory.CheckSurveyExist(context, 99));
			Assert.False(SurveyFactory.CheckSurveyExistByPortalId(context, 99));
			Assert.Null(SurveyFactory.Get(context, 99));
			Assert.Null(SurveyFactory.GetSurvey(context, 99));
			Assert.Null(SurveyFactory.GetSurvey(context, 99, new SurveyComponent[0]));
			Assert.Null(SurveyFactory.GetSurveyByPortalId(context, 99));
			Assert.Null(SurveyFactory.GetSurveyInformation(context, 99));
			Assert.Null(SurveyFactory.GetSurveyInformationByPortalId(context, 99));

			ISurvey unsaved = SurveyFactory.Create(context);
			Assert.False(unsaved.Reload());
			Assert.Equal(ErrorType.NoQuestionnaire, unsaved.LastError.Type);
		}

		[Fact]
		public void InformationMapsAreKeyedByTheRequestedIds()
		{
			int first = NewSurvey("First", 10).Id, second = NewSurvey("Second", -1).Id;

			// The map holds one entry per id asked for, in the order asked, with false for the
			// missing 99.
			Assert.Equal(new[] { true, false }, SurveyFactory.CheckSurveysExist(context, new[] { first, 99 }).Values);
			Assert.Equal(new[] { 10, 99 }, SurveyFactory.CheckSurveysExistByPortalId(context, new[] { 10, 99 }).Keys);
			Assert.Equal("Second", SurveyFactory.GetSurveysInformation(context, new[] { second, 99 })[second].Name);
			// The missing 99 still gets a key in the information map.
			Assert.Equal(new[] { second, 99 }, SurveyFactory.GetSurveysInformation(context, new[] { second, 99 }).Keys);
			Assert.Equal(first, SurveyFactory.GetSurveysInformationByPortalId(context, new[] { 10 })[10].Id);
			Assert.Equal(new[] { first, second }, SurveyFactory.GetAllSurveysInformation(context).Keys);
			// Only the first survey is listed here, since the second was saved with portal id -1.
			Assert.Equal(new[] { 10 }, SurveyFactory.GetAllSurveysInformationWithPortalId(context).Keys);
		}

		[Fact]
		public void DeletedSurveyReadsAsDeletedAndComesBackWithRestore()
		{
			ISurvey survey = NewSurvey("Deleted", 1);
			Assert.True(survey.Delete());

			SurveyFactory.ClearCache();
			ISurvey read = SurveyFactory.GetSurvey(context, survey.Id);
			Assert.True(read.IsDeleted());
			// The deletion records user 7 in DeletedBy; after Restore it reads back as -1.
			Assert.Equal(7, read.DeletedBy);
			Assert.True(read.Restore());

			SurveyFactory.ClearCache();
			read = SurveyFactory.GetSurvey(context, survey.Id);
			Assert.False(read.IsDeleted());
			Assert.Equal(-1, read.DeletedBy);
		}
	}
}
