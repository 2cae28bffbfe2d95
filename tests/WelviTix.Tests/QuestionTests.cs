/*
 * Builds questions, responses, captions, scenarios and categories on a survey from NewSurvey. The
 * built survey is saved and reloaded through Reloaded, which clears the survey cache so values
 * come back from the database. Other facts stay in memory and cover lookups that miss, responses
 * inserted at a position, missing translations found and filled from another language, and removal
 * of scenarios and categories. Captions are handled both on each object and as Caption records
 * from GetCaptions, which are edited and handed back through SetCaptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace WelviTix.Tests
{
	/// <summary>
	/// Questions and responses, captions and translations and scenarios and categories,
	/// through the API's factories on a database of their own.
	/// </summary>
	public class QuestionTests : EngineTests
	{
		ISurvey Reloaded(ISurvey survey)
		{
			// SaveAll must succeed. Clearing the cache makes the read come from the database.
			Assert.True(survey.SaveAll());
			SurveyFactory.ClearCache();
			return SurveyFactory.GetSurvey(context, survey.Id);
		}

		[Fact]
		public void QuestionsAndResponsesAreBuiltSavedAndReloaded()
		{
			ISurvey survey = NewSurvey();
			IQuestion chapter = survey.Questions.Create("INTRO");
			IQuestion age = survey.Questions.Create(chapter.Id, "AGE");
			// A parent id nests the question under INTRO, and position 0 puts COLOUR first, which
			// is why the reloaded order is INTRO, COLOR, AGE, LIKED and AGE has position 1.
			IQuestion colour = survey.Questions.Create(chapter.Id, 0, "COLOUR");
			IQuestion liked = survey.Questions.Create(chapter.Id, "LIKED");
			age.Type = QuestionType.Numeric;
			age.MinValue = 0;
			age.MaxValue = 120;
			age.MainCaption = "How old are you?";
			age.Visibility = QuestionVisibilityType.OnlySubQuestions;
			colour.Type = QuestionType.Multiple;
			colour.RotationType = QuestionRotationType.Alphabetical;
			// The shortcut is renamed after creation, so the lookups after reload use "COLOR".
			colour.Shortcut = "COLOR";
			liked.Type = QuestionType.Single;
			liked.LinkType = QuestionLinkType.NoneSelected;
			liked.AlwaysLinkExclusiveResponses = true;
			liked.LinkedQuestionId = colour.Id;
			liked.ImportationSettings.Type = QuestionImportationType.ODBC;
			liked.ImportationSettings.SqlQuery = "SELECT Liked FROM Panel";
			IResponse red = colour.Responses.Create("1");
			IResponse blue = colour.Responses.Create("2");
			// Given a response id as parent, the new response nests under blue, and it reads back
			// with ParentId blue and QuestionId colour.
			IResponse navy = colour.Responses.Create(blue.Id, "21");
			red.SetMainCaption("Red");
			navy.Factor = 0.5;
			liked.LinkedResponses.Create(red.Id, LinkedResponseVisibility.AlwaysVisible);
			liked.LinkedResponses.Create(blue.Id, LinkedResponseVisibility.Inherit);
			// Only age and colour are saved here, and saving stamps UpdatedBy with the context's
			// user 7; SaveAll in Reloaded stores the rest.
			Assert.True(survey.SaveQuestions(new[] { age, colour }).Success);
			Assert.Equal(7, age.UpdatedBy);

			ISurvey read = Reloaded(survey);
			// A parent comes before its children, and the children follow in position order.
			Assert.Equal(new[] { "INTRO", "COLOR", "AGE", "LIKED" }, read.Questions.Select(question => question.Shortcut));
			IQuestion readAge = read.Questions[age.Id];
			Assert.Equal(new object[] { QuestionType.Numeric, 0.0, 120.0, "How old are you?", QuestionVisibilityType.OnlySubQuestions, chapter.Id, 1 },
				new object[] { readAge.Type, readAge.MinValue, readAge.MaxValue, readAge.MainCaption, readAge.Visibility, readAge.ParentId, readAge.Position });
			Assert.Equal("COLOR", readAge.PrevSibling.Shortcut);
			Assert.Equal("LIKED", read.Questions["INTRO"].LastChild.Shortcut);
			IQuestion readColour = read.Questions["COLOR"];
			Assert.Equal(QuestionRotationType.Alphabetical, readColour.RotationType);
			Assert.Equal(new[] { "1", "2", "21" }, readColour.Responses.Select(response => response.EntryCode));
			IResponse readNavy = read.FindResponse(navy.Id);
			Assert.Equal(new object[] { blue.Id, colour.Id, 0.5 }, new object[] { readNavy.ParentId, readNavy.QuestionId, readNavy.Factor });
			// FindResponses takes several ids at once, and its first result here is Red.
			Assert.Equal("Red", read.FindResponses(new[] { red.Id, navy.Id }).First().GetMainCaption());
			IQuestion readLiked = read.Questions["LIKED"];
			Assert.Equal(new object[] { QuestionType.Single, QuestionLinkType.NoneSelected, true, colour.Id, QuestionImportationType.ODBC, "SELECT Liked FROM Panel" },
				new object[] { readLiked.Type, readLiked.LinkType, readLiked.AlwaysLinkExclusiveResponses, readLiked.LinkedQuestionId, readLiked.ImportationSettings.Type, readLiked.ImportationSettings.SqlQuery });
			Assert.Equal(new[] { (red.Id, LinkedResponseVisibility.AlwaysVisible), (blue.Id, LinkedResponseVisibility.Inherit) },
				readLiked.LinkedResponses.Select(linked => (linked.Id, linked.Visibility)));
			Assert.True(readLiked.LinkedResponses.Remove(red.Id));
			Assert.Equal(1, readLiked.LinkedResponses.Count);
		}

		[Fact]
		public void CaptionsPerLanguageAreSetAndSaved()
		{
			ISurvey survey = NewSurvey();
			IQuestion question = survey.Questions.Create("Q1");
			question.SetMainCaptions(new Dictionary<int, string> { { 1033, "Your name?" }, { 1036, "Votre nom ?" } });
			question.SetAnalyseCaptions(new Dictionary<int, string> { { 1033, "Name" } });
			IResponse response = question.Responses.Create("1");
			// GetCaptions already lists a caption for the new response. The caption is picked by
			// entity type and id, its Translations are edited, and it is handed back through
			// SetCaptions.
			Caption caption = survey.GetCaptions().Single(x => x.EntityType == CaptionEntityType.Response && x.EntityId == response.Id);
			caption.Translations[1033] = "Unknown";
			caption.Translations[1036] = "Inconnu";
			survey.SetCaptions(new[] { caption });

			ISurvey read = Reloaded(survey);
			IQuestion readQuestion = read.Questions["Q1"];
			Assert.Equal("Votre nom ?", readQuestion.GetMainCaptions()[1036]);
			Assert.Equal("Name", readQuestion.AnalyseCaption);
			Assert.Equal("Inconnu", readQuestion.Responses[response.Id].GetMainCaptions()[1036]);
			// ReferenceText holds the English texts, English being the default language. The
			// survey's error message captions are filtered out because GetCaptions lists them too.
			Assert.Equal(new[] { "Your name?", "Name", "Unknown" }, read.GetCaptions().Where(x => x.EntityType != CaptionEntityType.SurveyErrorMessage).Select(x => x.ReferenceText));
		}

		[Fact]
		public void ElementCaptionsAndMessagesAreListedSetFilledAndSaved()
		{
			ISurvey survey = NewSurvey();
			IElement page = survey.Elements.Create();
			// GetMessages is empty before any message is set, even though GetCaptions already
			// lists the ResponseExpected caption.
			Assert.Empty(survey.GetMessages());
			Caption caption = survey.GetCaptions().Single(x => x.EntityType == CaptionEntityType.Element && x.EntityId == page.Id);
			Caption message = survey.GetCaptions().Single(x => x.EntityType == CaptionEntityType.SurveyErrorMessage && x.CaptionType == (int)SurveyMessage.ResponseExpected);
			caption.Translations[1033] = "About you";
			message.Translations[1033] = "Please answer.";
			survey.SetCaptions(new[] { caption, message });
			// Both captions have only English text, so both are reported missing in French.
			Assert.Equal(new[] { CaptionEntityType.Element, CaptionEntityType.SurveyErrorMessage }, survey.FindCaptionsWithMissingTranslation(1036).Select(x => x.EntityType));
			// Copies each 1033 text into the empty 1036 translation of the same caption.
			survey.FillEmptyTranslations(1033, 1036);

			ISurvey read = Reloaded(survey);
			Assert.Equal("About you", read.Elements[page.Id].GetLanguageCaption(1036));
			// GetMessages reads in the context's language, so switching to French shows the
			// English text copied by FillEmptyTranslations.
			context.LanguageId = 1036;
			Assert.Equal(new Dictionary<SurveyMessage, string> { { SurveyMessage.ResponseExpected, "Please answer." } }, read.GetMessages());
		}

		[Fact]
		public void ScenariosAndCategoriesAreBuiltSavedAndReloaded()
		{
			ISurvey survey = NewSurvey();
			IQuestion question = survey.Questions.Create("Q1");
			IResponse response = question.Responses.Create("1");
			IScenario scenario = survey.Scenarios.Create("Short", "Without the long questions");
			Assert.True(question.AddToScenario(scenario.Id));
			Assert.True(response.AddToScenario(scenario.Id));
			// The routing id 4 is stored as given, with its type.
			Assert.True(scenario.AddEntity(ScenarioEntityType.Routing, 4));
			// The id after scenario.Id names no scenario, so nothing is added.
			Assert.False(question.AddToScenario(scenario.Id + 1));
			ICategory category = survey.Categories.Create("Profile");
			question.Categories.Add("Profile");
			// The id after category.Id names no category, and the reloaded question lists only
			// "Profile".
			question.Categories.Add(category.Id + 1);

			ISurvey read = Reloaded(survey);
			IScenario readScenario = read.Scenarios["Short"];
			Assert.Equal("Without the long questions", readScenario.Description);
			// Entities come back in the order they were added.
			Assert.Equal(new[] { (ScenarioEntityType.Question, question.Id), (ScenarioEntityType.Response, response.Id), (ScenarioEntityType.Routing, 4) },
				readScenario.GetEntities().Select(entity => (entity.Type, entity.Id)));
			IQuestion readQuestion = read.Questions["Q1"];
			Assert.Equal(new[] { scenario.Id }, readQuestion.GetScenarios());
			Assert.True(readQuestion.RemoveFromScenario(scenario.Id));
			Assert.Empty(readQuestion.GetScenarios());
			Assert.Equal(new[] { "Profile" }, readQuestion.Categories.Select(x => x.Name));
			Assert.Equal(category.Id, read.Categories["Profile"].Id);
			Assert.True(read.Categories.Remove(category.Id));
			Assert.Equal(0, read.Categories.Count);
			// After removal by id, the name lookup gives null.
			Assert.Null(read.Categories["Profile"]);
		}

		[Fact]
		public void ShortcutLookUpThatMissesGivesNull()
		{
			ISurvey survey = NewSurvey();
			IQuestion age = survey.Questions.Create("AGE");
			Assert.Equal(age.Id, survey.Questions["AGE"].Id);
			// A shortcut that matches no question gives null.
			Assert.Null(survey.Questions["SEX"]);
		}

		[Fact]
		public void ResponseIsCreatedAtItsPosition()
		{
			IQuestion question = NewSurvey().Questions.Create("Q1");
			IResponse first = question.Responses.Create("1");
			question.Responses.Create("2");
			// With -1 as the parent, the response stays at the top level, and position 1 places it
			// between "1" and "2", updating first's NextSibling.
			IResponse between = question.Responses.Create(-1, 1, "3");
			Assert.Equal(new[] { "1", "3", "2" }, question.Responses.Select(response => response.EntryCode));
			Assert.Equal(1, between.Position);
			Assert.Equal(between.Id, first.NextSibling.Id);
		}

		[Fact]
		public void CaptionMissingInOneLanguageIsFoundAndFilledFromAnother()
		{
			ISurvey survey = NewSurvey();
			IQuestion translated = survey.Questions.Create("Q1");
			translated.SetMainCaptions(new Dictionary<int, string> { { 1033, "Age?" }, { 1036, "Âge ?" } });
			IQuestion untranslated = survey.Questions.Create("Q2");
			untranslated.MainCaption = "Town?";

			// Q1 has both languages, so the only caption missing in French is Q2's main caption,
			// reported with the int value of QuestionCaptionType.Main.
			Caption missing = survey.FindCaptionsWithMissingTranslation(1036).Single();
			Assert.Equal(new object[] { untranslated.Id, CaptionEntityType.Question, (int)QuestionCaptionType.Main, "Town?" },
				new object[] { missing.EntityId, missing.EntityType, missing.CaptionType, missing.ReferenceText });
			survey.FillEmptyTranslations(1033, 1036);
			Assert.Equal("Town?", untranslated.GetMainCaptions()[1036]);
			// A translation that already exists is not overwritten.
			Assert.Equal("Âge ?", translated.GetMainCaptions()[1036]);
			Assert.Empty(survey.FindCaptionsWithMissingTranslation(1036));
		}

		[Fact]
		public void RemovingScenarioByIdRemovesThatOne()
		{
			ISurvey survey = NewSurvey();
			IScenario first = survey.Scenarios.Create("First");
			IScenario second = survey.Scenarios.Create("Second");
			// The removed scenario drops out of enumeration, yet the id indexer still finds it,
			// marked deleted.
			Assert.True(survey.Scenarios.Remove(second.Id));
			Assert.Equal(new[] { "First" }, survey.Scenarios.Select(scenario => scenario.Name));
			Assert.True(survey.Scenarios[second.Id].IsDeleted());
			Assert.False(first.IsDeleted());
		}

		[Fact]
		public void ScenarioNameThatIsEmptyOrHeldIsRefused()
		{
			ISurvey survey = NewSurvey();
			IScenario first = survey.Scenarios.Create("First");
			IScenario second = survey.Scenarios.Create("Second");
			// A duplicate name makes Create return null and record NonUniqueScenarioName in
			// survey.LastError, while SetName returns its error in its result.
			Assert.Null(survey.Scenarios.Create("First"));
			Assert.Equal(ErrorType.NonUniqueScenarioName, survey.LastError.Type);
			Assert.Equal(ErrorType.NonUniqueScenarioName, second.SetName("First").Error.Type);
			Assert.Equal(ErrorType.InvalidScenarioName, second.SetName("").Error.Type);
			// A scenario may take its own name again, so uniqueness is checked only against the
			// other scenarios.
			Assert.True(first.SetName("First").Success);
			Assert.True(survey.Scenarios.Remove(first.Id));
			// Once first is removed, its name is free for second.
			Assert.True(second.SetName("First").Success);
			Assert.Equal(second.Id, survey.Scenarios["First"].Id);
		}

		[Fact]
		public void CategoryRemovedFromTheSurveyIsLeftOutOfItsQuestions()
		{
			ISurvey survey = NewSurvey();
			IQuestion question = survey.Questions.Create("Q1");
			survey.Categories.Create("Old");
			survey.Categories.Create("New");
			question.Categories.Add("Old");
			question.Categories.Add("New");
			// Removing a category from the survey also takes it out of the question's categories,
			// both in memory and after reload.
			Assert.True(survey.Categories.Remove("Old"));
			Assert.Equal(new[] { "New" }, question.Categories.Select(x => x.Name));
			Assert.Equal(1, question.Categories.Count);
			Assert.Equal(new[] { "New" }, Reloaded(survey).Questions["Q1"].Categories.Select(x => x.Name));
		}
	}
}
