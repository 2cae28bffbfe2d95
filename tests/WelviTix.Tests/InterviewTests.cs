/*
 * Builds small surveys on the database from EngineTests and drives interviews through MoveOn. A
 * first call with no answers places the interview on its first page. Each later call submits
 * answers for the current page and either moves on or stops with an error, and completion leaves
 * CurrentPage null. Pages are rendered with a template loaded from a temporary folder that is set
 * as Persistent.InterviewsPath and removed on dispose. A saved interview is loaded back by its
 * seed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace WelviTix.Tests
{
	/// <summary>
	/// Interviews and rendering, through the API's factories on a database and an interviews
	/// folder of their own.
	/// </summary>
	public class InterviewTests : EngineTests, IDisposable
	{
		/// <summary>
		/// A fresh folder for each test instance, so runs never share interview files.
		/// </summary>
		readonly string root = Path.Combine(Path.GetTempPath(), "welvitix-interviews-" + Guid.NewGuid().ToString("N"));

		public InterviewTests()
		{
			Persistent.InterviewsPath = root;
		}

		/// <summary>
		/// The class re-implements IDisposable, so this method, not the base one, is what the test
		/// runner calls; it closes the database first and then removes the folder.
		/// </summary>
		public new void Dispose()
		{
			base.Dispose();
			if (Directory.Exists(root))
				Directory.Delete(root, true);
		}

		/// <summary>
		/// Arguments come in name, value pairs: Answers("NAME", "Ann") gives {NAME: Ann}, and
		/// Answers() gives an empty set.
		/// </summary>
		static Dictionary<string, string> Answers(params string[] answers)
		{
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			for (int i = 0; i < answers.Length; i += 2)
				parameters[answers[i]] = answers[i + 1];
			return parameters;
		}

		/// <summary>
		/// No element or page is built here, yet each open question below still gets a page of its
		/// own during the interview.
		/// </summary>
		IQuestion Open(ISurvey survey, string shortcut)
		{
			IQuestion question = survey.Questions.Create(shortcut);
			question.Type = QuestionType.Open;
			return question;
		}

		[Fact]
		public void InterviewIsRenderedAnsweredToTheEndSavedAndLoaded()
		{
			ISurvey survey = NewSurvey();
			IQuestion name = Open(survey, "NAME");
			name.MainCaption = "Your name?";
			IQuestion colour = survey.Questions.Create("COLOUR");
			colour.Type = QuestionType.Single;
			colour.Responses.Create("1").SetMainCaption("Red");
			colour.Responses.Create("2").SetMainCaption("Blue");
			string template = Path.Combine(root, "Plain");
			Directory.CreateDirectory(template);
			// The rendered page below shows what each syvonix tag becomes: head an empty title,
			// form a post form with the given id, questions the question markup, and foot nothing.
			File.WriteAllText(Path.Combine(template, "page.html"), "<html><head><syvonix:head/></head><body><syvonix:form><syvonix:questions/><input type=\"submit\"/></syvonix:form><syvonix:foot/></body></html>");
			IPageTemplate page = survey.PageTemplates.Create("Plain");
			Assert.True(page.LoadFromDirectory(template));
			Assert.True(survey.SetDefaultPageTemplate(page.Id).Success);

			// 42 is the seed, and it is also the key LoadInterview uses below.
			IInterview interview = survey.CreateInterview(42);
			// The empty first MoveOn starts the interview rather than completing it, leaving
			// NAME's page current.
			Assert.False(interview.MoveOn(Answers()).IsCompleted);
			IPageRender first = interview.CurrentPage.RenderPage(interview, "main");
			Assert.True(first.IsRendered);
			Assert.Equal("<html><head><title></title></head><body><form id=\"main\" method=\"post\"><div class=\"question\" id=\"NAME\"><p>Your name?</p>"
				+ "<input type=\"text\" name=\"NAME\" value=\"\"/></div><input type=\"submit\"/></form></body></html>", first.Html);
			Assert.False(interview.MoveOn(Answers("NAME", "Ann")).IsCompleted);
			Assert.Equal(colour.Id, interview.CurrentPage.QuestionId);
			// RenderControl gives only the question's own markup in Placeholder, without the page
			// around it.
			Assert.Contains("<label><input type=\"radio\" name=\"COLOUR\" value=\"2\"/>Blue</label>", interview.CurrentPage.RenderControl(interview).Placeholder);
			Assert.True(interview.MoveOn(Answers("COLOUR", "2")).IsCompleted);
			Assert.Null(interview.CurrentPage);
			Assert.True(interview.Save());

			IInterview loaded = survey.LoadInterview(42);
			Assert.Equal(42, loaded.Seed);
			// Interpret evaluates shortcuts and expressions against the saved answers: the single
			// answer reads back as its entry code "2", and the condition reads back as "True".
			Assert.Equal(("Ann", "2", "True"), (loaded.Interpret("NAME"), loaded.Interpret("COLOUR"), loaded.Interpret("COLOUR = 2")));
			// No interview was saved under seed 43, so the result is null rather than a new
			// interview.
			Assert.Null(survey.LoadInterview(43));
		}

		[Fact]
		public void MissingMandatoryAnswerIsAnErrorAndKeepsThePage()
		{
			ISurvey survey = NewSurvey();
			IQuestion name = Open(survey, "NAME");
			// TOWN allows no response, so only NAME can be missing.
			Open(survey, "TOWN").AllowsNoResponses = true;
			IInterview interview = survey.CreateInterview();
			interview.MoveOn(Answers());

			// Answering only TOWN while NAME's page is current fails with MissingQuestion on NAME,
			// keeps that page, and makes the next render show the error exactly once.
			IInterviewMethodResult moved = interview.MoveOn(Answers("TOWN", ""));
			Assert.False(moved.Success);
			Assert.Equal((ErrorType.MissingQuestion, "NAME"), (moved.Error.Type, moved.Error.Source));
			Assert.Equal(name.Id, interview.CurrentPage.QuestionId);
			Assert.Single(interview.CurrentPage.RenderPage(interview).Errors, error => error.Source == "NAME" && error.Type == ErrorType.MissingQuestion);
			Assert.True(interview.MoveOn(Answers("NAME", "Ann")).Success);
			// TOWN's page moves on with no answer, and the interview completes.
			Assert.True(interview.MoveOn(Answers()).IsCompleted);
		}

		[Fact]
		public void SkipRoutingSkipsItsQuestion()
		{
			ISurvey survey = NewSurvey();
			IQuestion smoker = Open(survey, "SMOKER");
			IQuestion cigarettes = Open(survey, "CIGARETTES");
			IQuestion town = Open(survey, "TOWN");
			// The routing starts at SMOKER and is set to run after it; with the condition true,
			// its Skip action passes over CIGARETTES.
			IRouting routing = survey.Routings.Create("NonSmoker", RoutingStartType.Question, smoker.Id);
			routing.SetCondition("SMOKER = \"no\"");
			routing.ActionType = RoutingActionType.Skip;
			routing.Targets.Create(RoutingTargetType.Question, cigarettes.Id);
			routing.IsAfter = true;
			IInterview interview = survey.CreateInterview();
			interview.MoveOn(Answers());

			interview.MoveOn(Answers("SMOKER", "no"));
			Assert.Equal(town.Id, interview.CurrentPage.QuestionId);
			// PreviousPage is the page answered last, not the skipped one.
			Assert.Equal(smoker.Id, interview.PreviousPage.QuestionId);
		}
	}
}
