/*
 * These tests build quota trees in memory with QuotaFactory, set targets and interview counts on
 * their lines, and check the percentages, line states and to-do counts the quota derives from
 * them. They also copy a quota's tree, lines, values and settings into another quota through the
 * byte array that GetUpdate fills and Update reads. Other tests parse availability details from
 * raw bytes, find and move nodes by token, and run QuotaVerify, sometimes against a survey built
 * with NewSurvey. Most tests start from TwoLevelQuota, so each one gets a fresh tree with its own
 * tokens.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Xunit;

namespace WelviTix.Tests
{
	/// <summary>
	/// Quota trees, targets, counts, updates and availability, through QuotaFactory and
	/// QuotaAvailabilityFactory, with surveys on a database of their own.
	/// </summary>
	public class QuotaTests : EngineTests
	{
		/// <summary>
		/// A quota of 200 interviews over two levels: the age ranges 18-34 and 35-99, and under the
		/// young a region question with a North group.
		/// </summary>
		private static IQuota TwoLevelQuota(out IQuotaQuestion age, out IQuotaResponse young, out IQuotaResponse old, out IQuotaResponseGroup north)
		{
			IQuota quota = QuotaFactory.Create();
			quota.MaximumTargetCount = 200;
			age = quota.Questions.Create(1);
			young = age.CreateResponseNumeric(age.Token, 18, 34);
			old = age.CreateResponseNumeric(age.Token, 35, 99);
			// The region question hangs under the young response, not under the quota, so it forms
			// the second level, and the old response has no child question.
			IQuotaQuestion region = young.Questions.Create(2);
			// The North group sits under region; group lookups by token depend on the flag passed
			// to FindNode.
			north = region.CreateResponseGroup("North");
			return quota;
		}

		[Fact]
		public void TwoLevelQuotaGivesPercentagesAndLineStates()
		{
			IQuota quota = TwoLevelQuota(out IQuotaQuestion age, out IQuotaResponse young, out IQuotaResponse old, out IQuotaResponseGroup north);
			// Each line gets either a count or a percentage, and UpdateCountsAndPercentages fills
			// in the other one. A line's percentage is taken against the nearest target above it:
			// young's minimum of 50 out of the quota's 200 is 25 percent, young's maximum of 40
			// percent is 80, old's 120 is 60 percent, and North's 50 percent is taken of young's
			// 80, giving 40.
			young.MinimumTargetCount = 50;
			young.MaximumTargetPercentage = 40;
			old.MaximumTargetCount = 120;
			north.MaximumTargetPercentage = 50;
			quota.UpdateCountsAndPercentages();
			Assert.Equal(25, young.MinimumTargetPercentage);
			Assert.Equal(80, young.MaximumTargetCount);
			Assert.Equal(60, old.MaximumTargetPercentage);
			Assert.Equal(40, north.MaximumTargetCount);
			// The age question's total maximum is the sum of its responses' maximums, 80 + 120 =
			// 200.
			Assert.Equal(200, age.Responses.TotalMaximumCount);

			quota.InterviewsCompletedCount = 110;
			young.InterviewsCompletedCount = 80;
			old.InterviewsCompletedCount = 30;
			old.InterviewsRunningCount = 2;
			old.AvailableContactsCount = 10;
			north.InterviewsCompletedCount = 41;
			// North has 41 interviews done against a maximum of 40, so its maximum is reached and
			// exceeded and the line is blocked.
			Assert.Equal(QuotaLineState.Valid | QuotaLineState.MaxReached | QuotaLineState.OverMax | QuotaLineState.Blocked, north.LineState);
			// Young has exactly 80 done against its maximum of 80, so it is blocked without
			// OverMax, and its minimum of 50 is also reached.
			Assert.Equal(QuotaLineState.Valid | QuotaLineState.MinReached | QuotaLineState.MaxReached | QuotaLineState.Blocked, young.LineState);
			// 90 interviews still allowed, 10 contacts available, none by telephony or web.
			Assert.Equal(90, old.MaximumToDoCount);
			QuotaLineState missing = QuotaLineState.AllPossibleMissing | QuotaLineState.TelPossibleMissing | QuotaLineState.WebPossibleMissing;
			// The to-do count for old is its maximum less the completed interviews, 120 - 30 = 90;
			// the 2 running interviews do not reduce it, because IncludeRunningInterviews is left
			// unset here.
			Assert.Equal(QuotaLineState.Valid | QuotaLineState.InProgress | missing, old.LineState);
			// GetLineStateSummarized narrows the missing flags to the channel asked for: with Web
			// and true only WebPossibleMissing stays.
			Assert.Equal(QuotaLineState.Valid | QuotaLineState.InProgress | QuotaLineState.WebPossibleMissing, old.GetLineStateSummarized(QuotaAvailableType.Web, true));
			// With All and false, every missing flag is dropped.
			Assert.Equal(QuotaLineState.Valid | QuotaLineState.InProgress, old.GetLineStateSummarized(QuotaAvailableType.All, false));
			// A parent takes its child's missing flags shifted right by two bits, so age shows
			// old's shortage in other bit positions than old does.
			Assert.Equal(QuotaLineState.Valid | QuotaLineState.InProgress | (QuotaLineState)((int)missing >> 2), age.LineState);
			// The quota root carries both missing flag sets, and it has no InProgress even though
			// its own completed count is set.
			Assert.Equal(QuotaLineState.Valid | missing | (QuotaLineState)((int)missing >> 2), quota.LineState);
			// The root's to-do count is 200 - 110 = 90.
			Assert.Equal(90, quota.MaximumToDoCount);
		}

		[Fact]
		public void UpdateWrittenByOneQuotaIsReadByAnother()
		{
			IQuota source = TwoLevelQuota(out IQuotaQuestion age, out IQuotaResponse young, out IQuotaResponse old, out IQuotaResponseGroup north);
			source.IncludeRunningInterviews = true;
			young.MaximumTargetCount = 80;
			young.InterviewsCompletedCount = 12;
			north.AllocatedForFace.Create(5).MaximumTargetCount = 10;
			// Asking for Category makes GetUpdate fill in all four parts, which the next assertion
			// reads back from the ref type.
			QuotaUpdateType type = QuotaUpdateType.Category;
			// The data array starts as null and is filled by GetUpdate through its ref parameter.
			byte[] data = null;
			Assert.True(source.GetUpdate(ref type, ref data, true));
			Assert.Equal(QuotaUpdateType.Tree | QuotaUpdateType.Lines | QuotaUpdateType.Values | QuotaUpdateType.Settings, type);

			IQuota target = QuotaFactory.Create();
			List<int> changed = new List<int>();
			// An empty quota built by the factory takes the whole tree from a single Update, and
			// the changed list receives the tokens of the lines that changed.
			Assert.True(target.Update(type, data, changed));
			Assert.True(target.EqualsTree(source, true));
			Assert.True(target.IncludeRunningInterviews);
			// One applied update sets the target's Revision to 1.
			Assert.Equal(1, target.Revision);
			Assert.Contains(north.Token, changed);
			// The face allocation keyed 5 on North travels with the Lines part.
			Assert.Equal(10, ((IQuotaResponseGroup)target.FindNode(north.Token, true)).AllocatedForFace[5].MaximumTargetCount);
			Assert.True(((IQuota)source.Clone()).EqualsTree(source, true));

			// With change tracking, only the lines changed since the last reset travel.
			source.TrackChanges = true;
			// This is the only change made after tracking starts.
			young.InterviewsCompletedCount = 13;
			type = QuotaUpdateType.Values;
			Assert.True(source.GetUpdate(ref type, ref data, true));
			changed.Clear();
			Assert.True(target.Update(type, data, changed));
			// Only young's token comes back, because only young changed since tracking began.
			Assert.Equal(new[] { young.Token }, changed);
			Assert.Equal(13, ((IQuotaResponse)target.FindNode(young.Token, true)).InterviewsCompletedCount);
			// Once the tracked change has been sent, GetUpdate returns false until another line
			// changes.
			Assert.False(source.GetUpdate(ref type, ref data, true));
		}

		[Fact]
		public void AvailabilityParsedFromBytes()
		{
			// The bytes are little-endian 32-bit integers from BinaryWriter: a leading 1, then 7,
			// the key the details are later found under, then eleven totals and 29 records.
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(1);
			writer.Write(7);
			// The totals run 10, 20, … 110. TotalAvailable reads the first, TotalOverMaxCalls the
			// fourth (40), TotalQuotaReached the fifth (50) and TotalFiltered the eleventh (110).
			for (int total = 1; total <= 11; total++)
				writer.Write(total * 10);
			// Each mode record is four integers: mode, mode * 2, 0 and 1. For the last record that
			// is 28, 56, 0 and 1, so AvailableNow reads the second integer and OtherNotAvailable
			// the fourth.
			for (int mode = 0; mode < 29; mode++)
			{
				writer.Write(mode);
				writer.Write(mode * 2);
				writer.Write(0);
				writer.Write(1);
			}
			IQuotaAvailabilityDetailsCollection availability = QuotaAvailabilityFactory.Create();
			Assert.True(availability.Parse(stream.ToArray()));

			Assert.True(availability.TryGetValue(7, out IQuotaAvailabilityDetails details));
			Assert.Equal(10, details.TotalAvailable);
			Assert.Equal(40, details.TotalOverMaxCalls);
			Assert.Equal(50, details.TotalQuotaReached);
			Assert.Equal(110, details.TotalFiltered);
			Assert.Equal(29, details.Availability.Count);
			Assert.Equal(56, details.Availability[28].AvailableNow);
			Assert.Equal(1, details.Availability[28].OtherNotAvailable);
		}

		[Fact]
		public void EmptyMaximumTargetIsNeverReached()
		{
			IQuota quota = QuotaFactory.Create();
			quota.MaximumTargetCount = 10;
			quota.InterviewsCompletedCount = 12;
			// With 12 done against a maximum of 10, the root is over its maximum and blocked.
			Assert.Equal(QuotaLineState.Valid | QuotaLineState.MaxReached | QuotaLineState.OverMax | QuotaLineState.Blocked, quota.LineState);

			// An empty target is not the same as a zero target: once it is emptied, the count and
			// the to-do both read 0, yet no reached, over or blocked flag remains.
			quota.SetMaximumTargetEmpty();
			Assert.Equal(QuotaTargetType.Empty, quota.GetMaximumTargetType());
			Assert.Equal(0, quota.MaximumTargetCount);
			Assert.Equal(0, quota.MaximumToDoCount);
			Assert.Equal(QuotaLineState.Valid, quota.LineState);
		}

		[Fact]
		public void NodeFoundByTokenFollowsMovesAndGroups()
		{
			IQuota quota = TwoLevelQuota(out IQuotaQuestion age, out IQuotaResponse young, out IQuotaResponse old, out IQuotaResponseGroup north);
			// Token 0 finds the quota root itself.
			Assert.Same(quota, quota.FindNode(0, false));
			Assert.Equal(north.Token, quota.FindNode(north.Token, true).Token);
			// With false, FindNode does not find the North group, but with true it does, so the
			// flag decides whether response groups are searched.
			Assert.Null(quota.FindNode(north.Token, false));
			// North's parent is the region question, whose question id 2 was set in TwoLevelQuota.
			Assert.Equal(2, ((IQuotaQuestion)quota.FindNode(north.Token, true).Parent).QuestionId);

			int adults = age.CreateResponseGroup("Adults").Token, oldToken = old.Token;
			// MoveResponse returns 0 here, after putting old into the new Adults group.
			Assert.Equal(0, age.MoveResponse(oldToken, adults));
			Assert.Equal(adults, quota.FindNode(oldToken, true).Parent.Token);
			// Removing the group puts its lines back in its place.
			Assert.True(age.RemoveResponseGroup(adults));
			Assert.Null(quota.FindNode(adults, true));
			Assert.Equal(age.Token, quota.FindNode(oldToken, true).Parent.Token);
		}

		[Fact]
		public void VerifyReportsALineOverItsParentTarget()
		{
			IQuota quota = TwoLevelQuota(out IQuotaQuestion age, out IQuotaResponse young, out IQuotaResponse old, out IQuotaResponseGroup north);
			// The quota's maximum is lowered to 100 while young's minimum is raised to 120.
			quota.MaximumTargetCount = 100;
			young.MinimumTargetCount = 120;
			IDictionary<int, ICollection<IQuotaIssue>> issues = null;
			// QuotaVerify returns false when it finds an issue. It fills the dictionary passed by
			// ref even though that starts as null, and keys it by the token of the line at fault.
			Assert.False(quota.QuotaVerify(ref issues));

			IQuotaIssue issue = Assert.Single(issues[young.Token]);
			Assert.Equal(QuotaIssueType.MinGreaterThanParentMax, issue.Type);
			// The issue's details hold the excess, 120 - 100 = 20.
			Assert.Equal(20, issue.Details);
		}

		[Fact]
		public void QuestionMadeFromTheSurveyTakesItsImportationSettings()
		{
			ISurvey survey = NewSurvey();
			IQuestion region = survey.Questions.Create("REGION");
			region.Type = QuestionType.Single;
			// These importation settings are copied onto the quota question when it is created
			// from the survey's question id.
			region.ImportationSettings.Type = QuestionImportationType.ODBC;
			region.ImportationSettings.FieldName = "Region";
			region.ImportationSettings.ClosedMatchingType = QuestionImportationClosedMatchingType.EntryCode;
			IQuota quota = QuotaFactory.Create();
			// The survey must be set before Questions.Create, because the quota looks the question
			// up in it.
			quota.Survey = survey;
			IQuotaQuestion question = quota.Questions.Create(region.Id);
			Assert.Equal(("Region", QuestionImportationType.ODBC, QuestionImportationClosedMatchingType.EntryCode),
				(question.QuestionImport, question.QuestionImportationType, question.QuestionClosedImportationType));
			// A question the survey does not hold makes none.
			Assert.Null(quota.Questions.Create(987654));
		}

		[Fact]
		public void VerifyReportsQuestionsAndLinesAgainstTheSurvey()
		{
			ISurvey survey = NewSurvey();
			IQuestion gender = survey.Questions.Create("GENDER");
			gender.Type = QuestionType.Single;
			IResponse male = gender.Responses.Create("1");
			IResponse female = gender.Responses.Create("2");
			IQuestion comment = survey.Questions.Create("COMMENT");
			comment.Type = QuestionType.Open;
			// An update tree of two questions, types Single and texts empty: GENDER (token 1) with
			// two lines for male and one for a response it does not hold (tokens 2 to 4), and a
			// question the survey does not hold (token 5).
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			// The stream opens with 0 and then 2, the count of questions that follow. Each
			// question is its token, its id, 14 zero bytes and its response count; each line is 3,
			// its token (the question token plus one plus its index) and its response id, then 5
			// zero bytes.
			writer.Write(0);
			writer.Write(2);
			foreach ((int token, int id, int[] responses) in new[] { (1, gender.Id, new[] { male.Id, male.Id, 987 }), (5, 987654, new int[0]) })
			{
				writer.Write(token);
				writer.Write(id);
				writer.Write(new byte[14]);
				writer.Write(responses.Length);
				for (int n = 0; n < responses.Length; n++)
				{
					writer.Write(3);
					writer.Write(token + 1 + n);
					writer.Write(responses[n]);
					writer.Write(new byte[5]);
				}
			}
			IQuota quota = QuotaFactory.Create();
			// Update reads the tree alone here, and null is accepted for the changed list.
			Assert.True(quota.Update(QuotaUpdateType.Tree, stream.ToArray(), null));
			// The survey is attached after the tree is loaded, so QuotaVerify checks the loaded
			// tree against it.
			quota.Survey = survey;
			quota.MaximumTargetCount = 150;
			((IQuotaResponse)quota.FindNode(2, true)).MinimumTargetCount = 100;
			((IQuotaResponse)quota.FindNode(3, true)).MinimumTargetCount = 70;
			// A question of type Open still gets a quota question and a token, but QuotaVerify
			// reports its type.
			int open = quota.Questions.Create(comment.Id).Token;
			IDictionary<int, ICollection<IQuotaIssue>> issues = null;
			Assert.False(quota.QuotaVerify(ref issues));

			// The minimums of tokens 2 and 3, 100 + 70 = 170, exceed the quota's 150 by 20, and
			// that is reported on GENDER. The female response has no line, token 3 repeats male,
			// token 4 names a response GENDER lacks, and token 5 names a question the survey
			// lacks.
			Assert.Equal(new[] { (1, QuotaIssueType.MinQuestion1GreaterThanMaxQuestion2, 20), (1, QuotaIssueType.MissingResponse, female.Id),
				(3, QuotaIssueType.DuplicateResponse, male.Id), (4, QuotaIssueType.InvalidResponse, 987), (5, QuotaIssueType.InvalidQuestion, 987654),
				(open, QuotaIssueType.QuestionTypeIncorrect, (int)QuestionType.Open) },
				issues.SelectMany(line => line.Value.Select(issue => (line.Key, issue.Type, issue.Details))).OrderBy(issue => issue.Key));
		}

		[Fact]
		public void AllocationChangesMarkTheirLine()
		{
			IQuota source = TwoLevelQuota(out IQuotaQuestion age, out IQuotaResponse young, out IQuotaResponse old, out IQuotaResponseGroup north);
			IQuotaAllocation face = young.AllocatedForFace.Create(11);
			face.MaximumTargetCount = 40;
			// The clone is taken before tracking starts, so it holds the face allocation with a
			// maximum of 40.
			IQuota target = (IQuota)source.Clone();
			source.TrackChanges = true;
			face.MaximumTargetCount = 45;
			old.AllocatedForWeb.Create(3);
			QuotaUpdateType type = QuotaUpdateType.Lines;
			byte[] data = null;
			Assert.True(source.GetUpdate(ref type, ref data, true));
			List<int> changed = new List<int>();
			Assert.True(target.Update(type, data, changed));
			// The root's token 0 is reported together with young, whose allocation changed, and
			// old, which gained a web allocation.
			Assert.Equal(new[] { 0, young.Token, old.Token }, changed);
			// The allocation keyed 11 arrives on the target with the new maximum of 45.
			Assert.Equal(45, ((IQuotaResponse)target.FindNode(young.Token, true)).AllocatedForFace[11].MaximumTargetCount);
		}
	}
}
