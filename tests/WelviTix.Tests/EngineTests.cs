using System;
using System.Linq;

namespace WelviTix.Tests
{
	/// <summary>
	/// The engine's set-up for a test class: a database of its own, an empty survey cache and the
	/// context of user 7 in English.
	/// </summary>
	public abstract class EngineTests : IDisposable
	{
		protected readonly IContext context;

		protected EngineTests()
		{
			Persistent.InitDatabaseConnection(TestDatabase.Create(), DatabaseTypes.ODBC);
			SurveyFactory.ClearCache();
			context = ContextFactory.Create();
			context.UserId = 7;
			context.LanguageId = 1033;
		}

		public void Dispose()
		{
			Persistent.EndDatabaseConnection();
		}

		/// <summary>
		/// An asked question with its caption on a page of its own (a page bound to it): the page
		/// holds its container, which holds its question element.
		/// </summary>
		protected static IQuestion Asked(ISurvey survey, string shortcut)
		{
			IQuestion question = survey.Questions.Create(shortcut);
			question.Type = QuestionType.Numeric;
			question.MainCaption = shortcut + "?";
			IElement page = survey.Elements.Create();
			page.QuestionId = question.Id;
			IElement container = page.Children.Create();
			container.Type = ElementType.Container;
			container.QuestionId = question.Id;
			IElement element = container.Children.Create();
			element.Type = ElementType.Question;
			element.QuestionId = question.Id;
			return question;
		}

		/// <summary>
		/// A new survey in English, its default language, and French.
		/// </summary>
		protected ISurvey NewSurvey()
		{
			ISurvey survey = SurveyFactory.Create(context);
			foreach (ILanguage language in LanguageFactory.GetAllLanguages().Where(language => language.Id == 1033 || language.Id == 1036))
				survey.Languages.Add(language);
			survey.SetDefaultLanguage(1033);
			return survey;
		}
	}
}
