/*
 * These tests build routings on a survey, with their conditions, action parameters, targets and
 * messages, save them, clear the factory cache, reload the survey and compare what was read back.
 * Compiling a broken condition fails with the position of the error, and a routing name may be
 * used only once per survey. RunScript changes question values, which are then read back from the
 * survey's XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace WelviTix.Tests
{
	/// <summary>
	/// Routings and scripts, through the API's factories on a database of their own.
	/// </summary>
	public class RoutingTests : EngineTests
	{
		[Fact]
		public void RoutingsAreBuiltSavedReloadedAndCompiled()
		{
			ISurvey survey = NewSurvey();
			IQuestion age = survey.Questions.Create("AGE");
			IQuestion adult = survey.Questions.Create("ADULT");
			IRouting routing = survey.Routings.Create("Adult", RoutingStartType.Question, age.Id);
			// SetCondition reports its outcome as a result object whose Success is checked.
			Assert.True(routing.SetCondition("AGE >= 18 AND NOT (AGE = 99)").Success);
			routing.ConditionType = RoutingConditionType.Advanced;
			routing.ActionType = RoutingActionType.SetValue;
			routing.ActionParameters["Value"].Value = "1";
			routing.ActionParameters["ElseValue"].Value = "0";
			routing.ActionParameters["SkipQuestion"].Value = "true";
			// Targets keep the order they were created in, which the reloaded list is compared
			// against.
			routing.Targets.Create(RoutingTargetType.Question, adult.Id);
			routing.Targets.Create(RoutingTargetType.Language, 1036);
			routing.IsAfter = true;
			IRouting message = survey.Routings.Create("Welcome", RoutingStartType.StartInterview, -1);
			message.ActionType = RoutingActionType.ShowMessage;
			// SetMessages takes the message text per language id.
			Assert.True(message.SetMessages(new Dictionary<int, string> { { 1033, "Hello" }, { 1036, "Bonjour" } }).Success);
			Assert.True(survey.SaveRoutings(new[] { routing, message }).Success);

			// Clearing the cache makes GetSurvey build a new survey from storage instead of
			// returning the instance already held.
			SurveyFactory.ClearCache();
			ISurvey read = SurveyFactory.GetSurvey(context, survey.Id);
			IRouting readRouting = read.Routings["Adult"];
			Assert.Equal(new object[] { routing.Id, RoutingStartType.Question, age.Id, "AGE >= 18 AND NOT (AGE = 99)", RoutingConditionType.Advanced, RoutingActionType.SetValue, true, 7 },
				new object[] { read.Routings[routing.Id].Id, readRouting.StartType, readRouting.StartQuestionId, readRouting.Condition, readRouting.ConditionType, readRouting.ActionType, readRouting.IsAfter, readRouting.UpdatedBy });
			// The parameters are read from a dictionary's values, whose order is not fixed, so
			// they are sorted by name before comparing.
			Assert.Equal(new[] { ("ElseValue", "0"), ("SkipQuestion", "true"), ("Value", "1") },
				readRouting.ActionParameters.Values.Select(parameter => (parameter.Name, parameter.Value)).OrderBy(x => x.Name));
			Assert.Equal(new[] { (RoutingTargetType.Question, adult.Id), (RoutingTargetType.Language, 1036) },
				readRouting.Targets.Select(target => (target.Type, target.Id)));
			IRouting readMessage = read.Routings["Welcome"];
			Assert.Equal("Bonjour", readMessage.GetMessages().Data[1036]);
			// The message caption returns the 1033 text.
			Assert.Equal("Hello", readMessage.Captions[RoutingCaptionType.Message].Value);
			Assert.True(readRouting.Compile());
			Assert.True(read.TestCode());
		}

		[Fact]
		public void ConditionWithSyntaxErrorFailsToCompileAtItsPosition()
		{
			ISurvey survey = NewSurvey();
			IRouting routing = survey.Routings.Create("Broken");
			// The broken condition is stored without being checked here; the error only shows when
			// it is compiled.
			routing.SetCondition("AGE >= AND 3");
			IMethodResult compiled = routing.CompileEx();
			Assert.False(compiled.Success);
			// StartingPosition is a zero-based index into the condition: in "AGE >= AND 3" index 7
			// is where AND begins, at the spot where an operand after >= is expected.
			Assert.Equal((ErrorType.Script, 7), (compiled.Error.Type, compiled.Error.StartingPosition));
			// CompileScript reports the same position without a routing.
			Assert.Equal(7, survey.CompileScript(RoutingConditionType.Advanced, "AGE >= AND 3").Error.StartingPosition);
			// TestCode fails because the survey now holds the routing with the broken condition.
			Assert.False(survey.TestCode());
		}

		[Fact]
		public void NameUsedTwiceIsRefused()
		{
			ISurvey survey = NewSurvey();
			survey.Routings.Create("Adult");
			// A second routing with a used name comes back as null and sets the survey's LastError
			// instead of throwing.
			Assert.Null(survey.Routings.Create("Adult"));
			Assert.Equal(ErrorType.NonUniqueRoutingName, survey.LastError.Type);
			// Renaming to a used name fails through the returned result, not through LastError.
			IMethodResult renamed = survey.Routings.Create("Child").SetName("Adult");
			Assert.False(renamed.Success);
			Assert.Equal(ErrorType.NonUniqueRoutingName, renamed.Error.Type);
		}

		[Fact]
		public void RunScriptChangesTheValuesOfTheQuestionsItNames()
		{
			ISurvey survey = NewSurvey();
			survey.Questions.Create("AGE");
			survey.Questions.Create("ADULT");
			Assert.True(survey.RunScript("AGE = 30; ADULT = AGE >= 18"));
			// Assigning to a name no question has makes RunScript return false.
			Assert.False(survey.RunScript("NOBODY = 1"));

			string xml = null;
			survey.SaveToXML(ref xml);
			// The values come from the Value attributes of the Question elements in document
			// order; ADULT holds the result of the comparison, so it is written as True.
			Assert.Equal(new[] { "30", "True" }, XElement.Parse(xml).Descendants("Question").Select(question => (string)question.Attribute("Value")));
		}
	}
}
