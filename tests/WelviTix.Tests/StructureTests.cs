/*
 * These tests edit a survey's structure: they move and indent questions, merge and split question
 * pages, and move elements, routings and responses. After each edit they check the modified
 * entities returned and the resulting question tree, then save, clear the cache and reload. Other
 * tests build screens with extensions, properties, captions, default controls and media, and run
 * the integrity checks on sound and faulty surveys. Questions made through Asked have page and
 * container elements, while those made directly through Questions.Create have no screen, which the
 * checks report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace WelviTix.Tests
{
	/// <summary>
	/// Structure editing, screens and integrity checks, through the API's factories on a
	/// database of their own.
	/// </summary>
	public class StructureTests : EngineTests
	{
		/// <summary>
		/// IElement does not publish its media elements; the engine's element has them.
		/// </summary>
		static IMediaElementCollection Medias(IElement element)
		{
			// Reflection reads MediaElements from the element's runtime type; if that type has no
			// such property, GetProperty returns null and the call throws NullReferenceException.
			return (IMediaElementCollection)element.GetType().GetProperty("MediaElements").GetValue(element);
		}

		static IEnumerable<(string, int)> Tree(ISurvey survey)
		{
			// ToList takes a snapshot of each question's shortcut and parent id, in collection
			// order, so a tree taken before an edit does not change with it and can be compared
			// with one taken after. A parent id of -1 marks a top-level question.
			return survey.Questions.Select(question => (question.Shortcut, question.ParentId)).ToList();
		}

		[Fact]
		public void QuestionsPagesElementsRoutingsAndResponsesAreMovedAndTheMovesSaved()
		{
			ISurvey survey = NewSurvey();
			IQuestion a = Asked(survey, "A"), b = Asked(survey, "B"), c = Asked(survey, "C"), d = Asked(survey, "D");
			// D and C are moved under A at position 0. The modified list and the tree come back as
			// C then D, in their survey order, not in the order the ids were given.
			IStructureModificationResult moved = survey.MoveQuestions(new[] { d.Id, c.Id }, a.Id, 0);
			Assert.True(moved.Success);
			Assert.Equal(new[] { c.Id, d.Id }, moved.ModifiedEntities.Questions.Select(question => question.Id));
			Assert.Equal(new[] { ("A", -1), ("C", a.Id), ("D", a.Id), ("B", -1) }, Tree(survey));

			// Merging from C to B puts C, D and B on C's page, which becomes a MergingPage. Two
			// pages are deleted, and B records the merged page as its merging page.
			IStructureModificationResult merged = survey.MergeQuestionPages(c.Id, b.Id);
			IElement page = c.PageElement;
			Assert.Equal((ElementType.MergingPage, page.Id, page.Id), (page.Type, d.PageElement.Id, b.MergingPageElementId));
			Assert.Equal((true, false, true), (c.IsFirstInPage, d.IsFirstInPage, b.IsLastInPage));
			Assert.Equal(2, merged.ModifiedEntities.Elements.Count(element => element.IsDeleted()));
			// Splitting B alone gives it a page of its own, while D stays on the merged page.
			Assert.True(survey.SplitQuestionPages(b.Id, b.Id).Success);
			Assert.Equal((ElementType.MergingPage, page.Id, b.PageElement.Id), (page.Type, d.MergingPageElementId, b.MergingPageElementId));
			Assert.NotEqual(page.Id, b.PageElement.Id);
			// D's container is moved to position 0 on the merged page, ahead of C.
			Assert.True(survey.MoveElement(d.ContainerElement.Id, page.Id, 0).Success);
			Assert.Equal(new[] { d.Id, c.Id }, page.Children.Select(element => element.QuestionId));

			IRouting first = survey.Routings.Create("First", RoutingStartType.Question, a.Id);
			IRouting second = survey.Routings.Create("Second", RoutingStartType.Question, a.Id);
			// Moving Second to position 0 among A's routings shifts First to 1; both come back as
			// modified.
			IStructureModificationResult routed = survey.MoveRoutings(new[] { second.Id }, RoutingStartType.Question, a.Id, 0);
			Assert.Equal(new[] { (first.Id, 1), (second.Id, 0) }, routed.ModifiedEntities.Routings.Select(routing => (routing.Id, routing.Position)).OrderBy(x => x.Id));
			IResponse yes = a.Responses.Create("1"), no = a.Responses.Create("2");
			IModifiedEntities responses;
			// The response moves at top level, parent -1, to position 0.
			Assert.True(a.MoveResponses(new[] { no.Id }, -1, 0, out responses));
			Assert.Equal(new[] { no.Id, yes.Id }, a.Responses.Select(response => response.Id));
			// SaveMovedQuestionsPositions writes the moves to storage, which sets UpdatedBy to 7
			// on D.
			Assert.True(survey.SaveMovedQuestionsPositions().Success);
			Assert.Equal(7, d.UpdatedBy);

			SurveyFactory.ClearCache();
			ISurvey read = SurveyFactory.GetSurvey(context, survey.Id);
			// After reloading, the tree, page children, merging page, response order and routing
			// position must all match what was saved.
			Assert.Equal(Tree(survey), Tree(read));
			Assert.Equal(new[] { d.Id, c.Id }, read.Elements[page.Id].Children.Select(element => element.QuestionId));
			Assert.Equal(page.Id, read.Questions[d.Id].MergingPageElementId);
			Assert.Equal(new[] { no.Id, yes.Id }, read.Questions[a.Id].Responses.Select(response => response.Id));
			Assert.Equal(0, read.Routings[second.Id].Position);
		}

		[Fact]
		public void ScreensAreBuiltSavedAndReloaded()
		{
			ISurvey survey = NewSurvey();
			IQuestion age = Asked(survey, "AGE");
			IElement page = age.PageElement, container = age.ContainerElement;
			// An extension id is accepted on a page but refused on a question's container.
			Assert.True(page.SetExtension(12).Success);
			Assert.False(container.SetExtension(12).Success);
			page.Style = "color: red";
			page.ExtensionProperties["columns"] = "2";
			page.ThemeProperties["FontSize"] = "14px";
			page.SetLanguageCaption(1036, "Page de l'âge");
			container.BeforeStart = "<div>";
			// The control is created at position 0 in the container and is tied to the AGE
			// question.
			IElement control = container.Children.Create(0);
			control.Type = ElementType.Control;
			control.QuestionId = age.Id;
			// A numeric default control with id 5 and its "min" property is what
			// GetSurveyDefaultControlId finds for the numeric control, and
			// ApplySurveyDefaultControlProperties copies "min" onto the control.
			survey.DefaultControls.Create(QuestionTypeForDefaultControl.Numeric, 5).Properties["min"] = "0";
			Assert.Equal(5, control.GetSurveyDefaultControlId());
			control.ApplySurveyDefaultControlProperties();
			Assert.True(control.SetExtension(5).Success);
			IMediaElement media = Medias(control).Create(3);
			media.MinHeight = "10px";
			media.WidthUnit = MediaElementUnit.Pixel;
			// The resolved values merge the page's "columns", marked inherited, with the control's
			// own "min"; they are sorted by name because their order is not fixed.
			Assert.Equal(new[] { ("columns", "2", true), ("min", "0", false) },
				control.ExtensionProperties.GetResolvedCascadingValues().Select(property => (property.Name, property.Value, property.IsInherited)).OrderBy(x => x.Name));
			Assert.True(survey.SaveAll());

			SurveyFactory.ClearCache();
			ISurvey read = SurveyFactory.GetSurvey(context, survey.Id);
			IElement readPage = read.Elements[page.Id];
			Assert.Equal((ElementType.Page, 12, false, "color: red", "2", "14px", "Page de l'âge"),
				(readPage.Type, readPage.ExtensionId, readPage.IsExtensionInherited, readPage.Style, readPage.ExtensionProperties["columns"], readPage.ThemeProperties["FontSize"], readPage.GetLanguageCaption(1036)));
			IQuestion readAge = read.Questions[age.Id];
			IElement readContainer = readAge.ContainerElement, readControl = readAge.ControlElement;
			// After reloading, the container holds 2 children, and the new control is followed by
			// the container's last child because it was created at position 0.
			Assert.Equal((page.Id, "<div>", 2), (readContainer.ParentId, readContainer.BeforeStart, readContainer.Children.Count));
			Assert.Equal((ElementType.Control, 5, readContainer.LastChild.Id), (readControl.Type, readControl.ExtensionId, readControl.NextSiblingId));
			IMediaElement readMedia = Medias(readControl).Single();
			// Only the control's own properties are listed, not the inherited "columns".
			Assert.Equal(new[] { ("min", "0") }, readControl.ExtensionProperties.Select(property => (property.Name, property.Value)));
			Assert.Equal((3, "10px", MediaElementUnit.Pixel), (readMedia.MediaId, readMedia.MinHeight, readMedia.WidthUnit));
			Assert.True(readControl.IsReachable() && readAge.IsReachable());
			// Removing the page cuts the control and the question off from any page, so neither is
			// reachable any longer.
			Assert.True(read.Elements.Remove(page.Id));
			Assert.False(readControl.IsReachable() || readAge.IsReachable());
			Assert.Equal(3, read.Elements.Count);
			IElement loose = read.Elements.Create();
			// Setting Position to 0 moves the new element to the front of the collection.
			loose.Position = 0;
			Assert.Equal(loose.Id, read.Elements.First().Id);
		}

		[Fact]
		public void ChecksPassASoundSurveyAndReportTheFaults()
		{
			ISurvey survey = NewSurvey();
			IQuestion age = Asked(survey, "AGE");
			IQuestion sex = Asked(survey, "SEX");
			sex.Type = QuestionType.Single;
			sex.Responses.Create("1").SetMainCaption("Male");
			IRouting routing = survey.Routings.Create("Adult", RoutingStartType.Question, age.Id);
			routing.SetCondition("AGE >= 18");
			routing.IsAfter = true;
			ICollection<ISurveyIntegrityError> errors;
			// A survey with captions, responses and a routing with a condition passes every check,
			// and the errors collection comes back empty, not null.
			Assert.True(survey.CheckAll(out errors));
			Assert.Empty(errors);

			// 1BAD has an invalid shortcut, an empty caption and a Multiple type with no
			// responses. A second Question element in its container and an emptied routing
			// condition add two more faults.
			IQuestion bad = Asked(survey, "1BAD");
			bad.Type = QuestionType.Multiple;
			bad.MainCaption = "";
			bad.ContainerElement.Children.Create().Type = ElementType.Question;
			routing.SetCondition("");
			Assert.False(survey.CheckQuestionsStructure(out errors));
			// The three question errors come in this order, and the last one, on 1BAD, has High
			// severity.
			Assert.Equal(new[] { SurveyIntegrityErrorType.InvalidCharactersInShortcut, SurveyIntegrityErrorType.LongCaptionMissing, SurveyIntegrityErrorType.NoResponseDefined }, errors.Select(error => error.Type));
			Assert.Equal((bad.Id, SurveyIntegrityErrorSeverity.High), (errors.Last().ObjectId, errors.Last().Severity));
			Assert.False(survey.CheckRoutings(out errors));
			Assert.Equal((SurveyIntegrityErrorType.RoutingConditionEmpty, routing.Id), (errors.Single().Type, errors.Single().ObjectId));
			Assert.False(survey.CheckElementsStructure(out errors));
			Assert.Equal((SurveyIntegrityErrorType.PageInvalidNumberOfElementsInContainer, bad.ContainerElement.Id), (errors.Single().Type, errors.Single().ObjectId));
			Assert.False(survey.CheckAll(out errors));
			// CheckAll gathers all the errors: 3 on questions, 1 on routings and 1 on elements
			// make 5.
			Assert.Equal(5, errors.Count);
		}

		[Fact]
		public void RoutingToARemovedQuestionIsReportedByTheCheck()
		{
			ISurvey survey = NewSurvey();
			IQuestion age = Asked(survey, "AGE"), gone = Asked(survey, "GONE");
			IRouting routing = survey.Routings.Create("Skip", RoutingStartType.Question, age.Id);
			routing.SetCondition("AGE < 18");
			routing.IsAfter = true;
			routing.ActionType = RoutingActionType.Goto;
			routing.Targets.Create(RoutingTargetType.Question, gone.Id);
			// Removing the question leaves the routing's target in place, pointing at an id that
			// no longer exists.
			Assert.True(survey.Questions.Remove(gone.Id));
			ICollection<ISurveyIntegrityError> errors;
			Assert.False(survey.CheckRoutings(out errors));
			// ObjectId names the routing, and ObjectParentId holds the id of the missing target
			// question.
			Assert.Equal((SurveyIntegrityErrorType.RoutingTargetQuestionUndefined, routing.Id, gone.Id), (errors.Single().Type, errors.Single().ObjectId, errors.Single().ObjectParentId));
		}

		[Fact]
		public void MoveToAnInvalidPositionFailsWithItsErrorAndChangesNothing()
		{
			ISurvey survey = NewSurvey();
			IQuestion a = Asked(survey, "A"), b = Asked(survey, "B");
			IRouting routing = survey.Routings.Create("R", RoutingStartType.Question, a.Id);
			// This snapshot of the tree is what every refused move below is checked against.
			IEnumerable<(string, int)> tree = Tree(survey);

			// Each refused move returns its own error type in the result instead of throwing.
			Assert.Equal(ErrorType.InvalidQuestionPosition, survey.MoveQuestions(new[] { a.Id }, -1, 2).Error.Type);
			// A question cannot be moved under itself.
			Assert.Equal(ErrorType.UnableToMoveQuestionsOrElements, survey.MoveQuestions(new[] { a.Id }, a.Id, 0).Error.Type);
			Assert.Equal(ErrorType.InvalidElementMove, survey.MoveElement(a.ContainerElement.Id, b.PageElement.Id, 2).Error.Type);
			// A page element cannot be moved at all.
			Assert.Equal(ErrorType.UnmovableElementType, survey.MoveElement(a.PageElement.Id, b.PageElement.Id, 0).Error.Type);
			Assert.Equal(ErrorType.InvalidRoutingPosition, survey.MoveRoutings(new[] { routing.Id }, RoutingStartType.Question, b.Id, 1).Error.Type);
			// A page merge needs its first id before its last in survey order.
			Assert.Equal(ErrorType.InvalidRangeIdsOrder, survey.MergeQuestionPages(b.Id, a.Id).Error.Type);
			Assert.Equal(tree, Tree(survey));
			// The counts and ids show that the refused calls changed neither elements nor
			// routings.
			Assert.Equal((1, a.PageElement.Id, a.Id, 0), (b.PageElement.Children.Count, a.ContainerElement.ParentId, routing.StartQuestionId, routing.Position));
		}

		[Fact]
		public void IndentThenUnindentGivesTheFirstStructureBack()
		{
			ISurvey survey = NewSurvey();
			IQuestion a = survey.Questions.Create("A"), b = survey.Questions.Create("B"), c = survey.Questions.Create("C");
			// X is made a child of B, so it must travel with B when B is indented.
			survey.Questions.Create(b.Id, "X");
			survey.Questions.Create("D");
			IEnumerable<(string, int)> first = Tree(survey);
			// A cannot be indented, as it is the first question and has nothing above it to go
			// under.
			Assert.Equal(ErrorType.UnableToIndentQuestionsOrElements, survey.IndentQuestions(new[] { a.Id }).Error.Type);

			Assert.True(survey.IndentQuestions(new[] { b.Id, c.Id }).Success);
			// B and C both go under A, and X stays under B.
			Assert.Equal(new[] { ("A", -1), ("B", a.Id), ("X", b.Id), ("C", a.Id), ("D", -1) }, Tree(survey));
			// Unindenting in the reverse order of ids still gives back the first tree.
			Assert.True(survey.UnindentQuestions(new[] { c.Id, b.Id }).Success);
			Assert.Equal(first, Tree(survey));

			IResponse yes = a.Responses.Create("1"), no = a.Responses.Create("2");
			IModifiedEntities modified;
			Assert.True(a.IndentResponses(new[] { no.Id }, out modified));
			Assert.Equal(yes.Id, no.ParentId);
			Assert.True(a.UnindentResponses(new[] { no.Id }, out modified));
			// Unindenting puts the response back at the top level at position 1, right after its
			// former parent.
			Assert.Equal((-1, 1), (no.ParentId, no.Position));
			// A response already at the top level cannot be unindented; this overload has no out
			// parameter.
			Assert.False(a.UnindentResponses(new[] { no.Id }));
		}

		[Fact]
		public void QuestionThatNoPageHoldsIsReportedByTheCheck()
		{
			ISurvey survey = NewSurvey();
			Asked(survey, "AGE");
			// LOOSE is created without a page, unlike AGE made through Asked.
			IQuestion loose = survey.Questions.Create("LOOSE");
			loose.Type = QuestionType.Open;
			loose.MainCaption = "Anything else?";
			ICollection<ISurveyIntegrityError> errors;
			Assert.False(survey.CheckElementsStructure(out errors));
			Assert.Equal((SurveyIntegrityErrorType.NoScreenForQuestion, loose.Id, "LOOSE"), (errors.Single().Type, errors.Single().ObjectId, errors.Single().ObjectName));
			Assert.False(loose.IsReachable());
		}
	}
}
