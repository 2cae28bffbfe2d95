/*
 * Exercises the engine's template paths: copying a survey as a questions template and inserting it
 * into another survey with filled-in settings, turning a survey into a survey template and
 * generating a survey from it, duplicating a survey, and stamping revisions. Each test builds its
 * survey from the base class's helpers, most of them through Source, whose captions hold the
 * placeholders {{Product}} and {{Brands}}. Results are checked both on the objects the calls
 * return and on what SurveyFactory reads back from the database.
 */
using System;
using System.Linq;
using Xunit;

namespace WelviTix.Tests
{
	/// <summary>
	/// Templates, derived surveys and revisions, through the API's factories on a database of
	/// their own.
	/// </summary>
	public class TemplateTests : EngineTests
	{
		/// <summary>
		/// A saved survey with the question Brand on a page of its own: a single question whose
		/// caption names the setting Product and whose one response is the setting Brands.
		/// </summary>
		ISurvey Source()
		{
			ISurvey survey = NewSurvey();
			IQuestion brand = Asked(survey, "Brand");
			brand.Type = QuestionType.Single;
			brand.MainCaption = "Which {{Product}}?";
			brand.Responses.Create("B").SetMainCaption("{{Brands}}");
			// Every test that starts from Source fails here first if the save does not succeed.
			Assert.True(survey.SaveAll());
			return survey;
		}

		[Fact]
		public void AQuestionsTemplateIsInsertedWithItsSettingsAndTheSurveySavedAndReadBack()
		{
			ISurvey source = Source();
			IQuestionsTemplate copy = source.CopyAsQuestionsTemplate();
			Assert.NotEqual(source.Id, copy.Id);
			IQuestionsTemplate template = SurveyFactory.GetQuestionsTemplatesMap(context).Values.Single();
			IDynamicSetting[] settings = template.DynamicSettings.OrderBy(setting => setting.Name).ToArray();
			Assert.Equal(new[] { (DynamicSettingType.Responses, "Brands"), (DynamicSettingType.Text, "Product") }, settings.Select(setting => (setting.Type, setting.Name)));
			settings[0].Responses.Create("Arabica");
			settings[0].Responses.Create("Robusta");
			settings[1].Value = "coffee";

			ISurvey survey = NewSurvey();
			IQuestion first = survey.Questions.Create("First");
			survey.Questions.Create("Last");
			IStructureModificationResult inserted = survey.InsertFromQuestionsTemplate(template, settings, -1, 1);
			Assert.True(inserted.Success);
			// The modified set holds the inserted Brand and Last, but not First. Sorting makes the
			// check independent of the order the entities come back in.
			Assert.Equal(new[] { "Brand", "Last" }, inserted.ModifiedEntities.Questions.Select(question => question.Shortcut).OrderBy(x => x));
			Assert.True(survey.SaveAll());
			IRevision revision = survey.Revisions.Create();
			revision.Description = "Brands";
			Assert.True(revision.Update(DateTime.MinValue).Success);

			// Clearing the cache makes the checks below run on a survey the factory reads anew.
			SurveyFactory.ClearCache();
			ISurvey read = SurveyFactory.GetSurvey(context, survey.Id);
			Assert.Equal(new[] { "First", "Brand", "Last" }, read.Questions.Select(question => question.Shortcut));
			IQuestion brand = read.Questions["Brand"];
			// Brand is expected to have Id 3, its caption with Product filled in as coffee, and a
			// page element that points back at Brand itself.
			Assert.Equal((3, "Which coffee?", brand.Id), (brand.Id, brand.MainCaption, brand.PageElement.QuestionId));
			// The two responses given to Brands replace the single response B and take the entry
			// codes B1 and B2.
			Assert.Equal(new[] { ("B1", "Arabica"), ("B2", "Robusta") }, brand.Responses.Select(response => (response.EntryCode, response.GetMainCaption())));
			// Filling in the settings left the stored questions template with its placeholder.
			Assert.Equal("Which {{Product}}?", SurveyFactory.GetQuestionsTemplate(context, copy.Id).Questions["Brand"].MainCaption);
			IRevision saved = read.Revisions.Single();
			// With DateTime.MinValue as the stamp, every question is listed, comma-joined in
			// survey order.
			Assert.Equal(("Brands", "First,Brand,Last", "7"), (saved.Description, saved.Questions, saved.Author));
			Assert.NotEqual(first.Id, brand.Id);
		}

		/// <summary>
		/// SaveAll stamps what changed since the load, then since the last save: Brand's response,
		/// not Brand itself.
		/// </summary>
		[Fact]
		public void ARevisionListsWhatChangedBeforeASaveAll()
		{
			ISurvey survey = Source();
			survey.Routings.Create("R", RoutingStartType.Question, Asked(survey, "Other").Id);
			// The reload starts the window whose saves the revision counts.
			Assert.True(survey.SaveAll() && survey.Reload());
			DateTime stamp = DateTime.Now;
			survey.Questions["Other"].MainCaption = "Another?";
			IResponse response = survey.Questions["Brand"].Responses.Single();
			response.SetMainCaption("B");
			Assert.True(survey.SaveAll());
			IRevision revision = survey.Revisions.Create();
			// Only changes saved after the stamp count: Other's caption and Brand's response,
			// listed by the response's Id, with no routing.
			Assert.True(revision.Update(stamp).Success);
			Assert.Equal(("Other", response.Id.ToString(), ""), (revision.Questions, revision.Responses, revision.Routings));
			stamp = DateTime.Now;
			survey.Routings["R"].SetCondition("Other = 1");
			// The new stamp excludes the first round, so only the condition on R shows.
			Assert.True(survey.SaveAll() && revision.Update(stamp).Success);
			Assert.Equal(("", "", "R"), (revision.Questions, revision.Responses, revision.Routings));
		}

		/// <summary>
		/// The authors are the users who saved the survey since it was (re)loaded.
		/// </summary>
		[Fact]
		public void ARevisionsAuthorsAreThoseWhoSavedSinceTheReload()
		{
			ISurvey survey = Source();
			context.UserId = 9;
			// User 9 saves before the reload, so that user is not counted as an author.
			Assert.True(survey.SaveAll() && survey.Reload());
			context.UserId = 7;
			Assert.True(survey.SaveAll());
			IRevision revision = survey.Revisions.Create();
			Assert.True(revision.Update(DateTime.MinValue).Success);
			Assert.Equal("7", revision.Author);
		}

		[Fact]
		public void AGeneratedSurveyDoesNotChangeItsTemplate()
		{
			ISurvey source = Source();
			ISurveyTemplate template = source.TransformIntoSurveyTemplate();
			Assert.Equal((source.Id, 1), (template.Id, SurveyFactory.GetAllSurveyTemplatesInformation(context).Count));
			// The template keeps the survey's Id, and a survey with that Id no longer exists.
			Assert.False(SurveyFactory.CheckSurveyExist(context, source.Id));
			IDynamicSetting product = template.DynamicSettings.Single(setting => setting.Name == "Product");
			product.Value = "tea";

			// Only Product is passed, which is enough to fill in the Brand caption checked below.
			ISurvey generated = template.GenerateSurveyDynamicaly(new[] { product });
			Assert.True(generated.SaveAll());
			Assert.NotEqual(template.Id, generated.Id);
			Assert.Equal("Which tea?", SurveyFactory.GetSurvey(context, generated.Id).Questions["Brand"].MainCaption);
			Assert.Equal("Which {{Product}}?", template.Questions["Brand"].MainCaption);
			Assert.Equal("Which {{Product}}?", SurveyFactory.GetSurveyTemplate(context, template.Id).Questions["Brand"].MainCaption);
		}

		[Fact]
		public void ADuplicateGetsItsOwnId()
		{
			ISurvey survey = Source();
			ISurveyResult duplicate = survey.DuplicateSurvey();
			Assert.True(duplicate.Success);
			Assert.NotEqual(survey.Id, duplicate.Survey.Id);
			// Exactly two surveys exist, the source first and then its duplicate.
			Assert.Equal(new[] { survey.Id, duplicate.Survey.Id }, SurveyFactory.GetAllSurveysInformation(context).Keys);
			Assert.Equal("Brand", SurveyFactory.GetSurvey(context, duplicate.Survey.Id).Questions.Single().Shortcut);
		}
	}
}
