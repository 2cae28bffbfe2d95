using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WelviTix;

// The seven quota node types (and the allocation record) share one 40-byte layout, because the
// wrappers reinterpret them into one another by plain pointer casts: a question or a response
// group is its own response set, the root or a response line is its own question set.
// +0 the model's GCHandle, +8 the kind tag, +36 the node's token (QuotaResponse.SetModified
// reads it raw).

[NativeCppClass]
[StructLayout(LayoutKind.Explicit, Size = 40)]
public unsafe struct CQuota
{
    [FieldOffset(0)] internal IntPtr _h;
    [FieldOffset(8)] internal int kind;
    [FieldOffset(36)] internal int token;
}

[NativeCppClass]
[StructLayout(LayoutKind.Explicit, Size = 40)]
public unsafe struct CQuotaQuestion
{
    [FieldOffset(0)] internal IntPtr _h;
    [FieldOffset(8)] internal int kind;
    [FieldOffset(36)] internal int token;
}

[NativeCppClass]
[StructLayout(LayoutKind.Explicit, Size = 40)]
public unsafe struct CQuotaQuestionSet
{
    [FieldOffset(0)] internal IntPtr _h;
    [FieldOffset(8)] internal int kind;
    [FieldOffset(36)] internal int token;
}

[NativeCppClass]
[StructLayout(LayoutKind.Explicit, Size = 40)]
public unsafe struct CQuotaResponseSet
{
    [FieldOffset(0)] internal IntPtr _h;
    [FieldOffset(8)] internal int kind;
    [FieldOffset(36)] internal int token;
}

[NativeCppClass]
[StructLayout(LayoutKind.Explicit, Size = 40)]
public unsafe struct CQuotaResponse
{
    [FieldOffset(0)] internal IntPtr _h;
    [FieldOffset(8)] internal int kind;
    [FieldOffset(36)] internal int token;
}

[NativeCppClass]
[StructLayout(LayoutKind.Explicit, Size = 40)]
public unsafe struct CQuotaResponseNumeric
{
    [FieldOffset(0)] internal IntPtr _h;
    [FieldOffset(8)] internal int kind;
    [FieldOffset(36)] internal int token;
}

[NativeCppClass]
[StructLayout(LayoutKind.Explicit, Size = 40)]
public unsafe struct CQuotaResponseGroup
{
    [FieldOffset(0)] internal IntPtr _h;
    [FieldOffset(8)] internal int kind;
    [FieldOffset(36)] internal int token;
}

[NativeCppClass]
[StructLayout(LayoutKind.Explicit, Size = 40)]
public unsafe struct CQuotaAllocation
{
    [FieldOffset(0)] internal IntPtr _h;
    [FieldOffset(8)] internal int kind;
}

/// <summary>
/// A quota issue is plain data: the QuotaIssueType at +0 and its details at +4.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct CQuotaIssue
{
    [FieldOffset(0)] internal int type;
    [FieldOffset(4)] internal int details;
}

public static class CQuotaConstants
{
    public enum InterviewQuotaType
    {
        Cooperation,
        Refusal,
        CooperationRefusal
    }

    public enum QuotaQuestionType
    {
        Single,
        MultipleUnlistedCriteria,
        MultipleRangedCriteria
    }
}

/// <summary>
/// The kind tag at +8 of every quota block.
/// </summary>
internal enum QuotaNodeKind
{
    Quota = 1,
    Question,
    Response,
    ResponseNumeric,
    ResponseGroup,
    Allocation
}

/// <summary>
/// A node of a quota tree. Its block is 40 bytes with the kind at +8 and the token at +36; the
/// token lives only in the block, so the raw reads and the accessors always agree.
/// </summary>
internal abstract unsafe class QuotaNodeModel : NativeModel
{
    internal readonly QuotaNodeKind Kind;
    internal readonly QuotaModel Root;
    /// <summary>
    /// Token of the parent node: 0 is the root, -1 none.
    /// </summary>
    internal int ParentToken;
    /// <summary>
    /// The response lines of a question or a response group (its response set); null for the
    /// other kinds.
    /// </summary>
    internal List<QuotaResponseModel> Responses;

    protected QuotaNodeModel(QuotaNodeKind kind, QuotaModel root, int parentToken) : base(40)
    {
        Kind = kind;
        *(int*)((byte*)Block + 8) = (int)kind;
        Root = root ?? (QuotaModel)this;
        ParentToken = parentToken;
        Token = root == null ? 0 : root.NextToken;
    }

    /// <summary>
    /// Unique in the tree; setting it (e.g. when a tree is loaded) keeps new tokens above it.
    /// </summary>
    internal int Token
    {
        get { return *(int*)((byte*)Block + 36); }
        set
        {
            *(int*)((byte*)Block + 36) = value;
            if (value >= Root.NextToken)
                Root.NextToken = value + 1;
        }
    }

    /// <summary>
    /// The node seen as a response set (questions and groups).
    /// </summary>
    internal CQuotaResponseSet* ResponseSet
    {
        get { return (CQuotaResponseSet*)Block; }
    }

    internal QuotaResponseModel AddResponse(int responseId, string shortCaption)
    {
        QuotaResponseModel r = new QuotaResponseModel(QuotaNodeKind.Response, Root, Token);
        r.ResponseId = responseId;
        ATL.AtlString.Set(r.ShortCaption, shortCaption);
        Responses.Add(r);
        return r;
    }

    internal QuotaResponseNumericModel AddResponseNumeric(double rangeMin, double rangeMax)
    {
        QuotaResponseNumericModel r = new QuotaResponseNumericModel(Root, Token);
        r.RangeMin = rangeMin;
        r.RangeMax = rangeMax;
        Responses.Add(r);
        return r;
    }

    internal QuotaResponseGroupModel AddResponseGroup(string name)
    {
        QuotaResponseGroupModel g = new QuotaResponseGroupModel(Root, Token);
        ATL.AtlString.Set(g.Name, name);
        Responses.Add(g);
        return g;
    }

    /// <summary>
    /// The raw QuotaLineState flags of the node.
    /// </summary>
    internal abstract int LineState();

    /// <summary>
    /// A line's lack-of-contacts flags (all, Tel and Web data modes); shifted right by two they
    /// are the Below flags its ancestors carry.
    /// </summary>
    internal const int MissingStates = (int)(QuotaLineState.AllMissing | QuotaLineState.AllPossibleMissing | QuotaLineState.TelMissing | QuotaLineState.TelPossibleMissing | QuotaLineState.WebMissing | QuotaLineState.WebPossibleMissing);
    internal const int BelowStates = MissingStates >> 2;

    /// <summary>
    /// The flags an ancestor takes from a node of the given state.
    /// </summary>
    internal static int Below(int state)
    {
        return (state & MissingStates) >> 2 | state & BelowStates;
    }

    /// <summary>
    /// This node and every node under it, in tree order (parents first).
    /// </summary>
    internal IEnumerable<QuotaNodeModel> Nodes()
    {
        yield return this;
        QuotaLineModel line = this as QuotaLineModel;
        if (line != null)
            foreach (QuotaQuestionModel q in line.Questions)
                foreach (QuotaNodeModel n in q.Nodes())
                    yield return n;
        if (Responses != null)
            foreach (QuotaResponseModel r in Responses)
                foreach (QuotaNodeModel n in r.Nodes())
                    yield return n;
    }

    internal QuotaNodeModel Find(int token)
    {
        return Nodes().FirstOrDefault(n => n.Token == token);
    }

    /// <summary>
    /// The nearest line above the node: a response group, or the line above the question; null
    /// for the root.
    /// </summary>
    internal QuotaLineModel ParentLine()
    {
        QuotaNodeModel parent = Root.Find(ParentToken);
        return parent as QuotaLineModel ?? (parent == null ? null : (QuotaLineModel)Root.Find(parent.ParentToken));
    }

    internal override void Free()
    {
        if (Responses != null)
            foreach (QuotaResponseModel r in Responses)
                r.Free();
        base.Free();
    }
}

/// <summary>
/// What the root and the response lines share: targets, runtime counters, per-agent allocations
/// and the child question set.
/// </summary>
internal abstract unsafe class QuotaLineModel : QuotaNodeModel
{
    internal int MinimumTargetCount;
    internal double MinimumTargetPercentage;
    internal QuotaTargetType MinimumTargetType;
    internal int MaximumTargetCount;
    internal double MaximumTargetPercentage;
    internal QuotaTargetType MaximumTargetType;
    internal int InterviewsCompletedCount;
    internal int InterviewsIncompletedCount;
    internal int AppointmentsInQuotaCount;
    internal int AppointmentsCount;
    internal int InterviewsRunningCount;
    internal int AvailableContactsCount;
    internal int AvailableContactsForTelephonyCount;
    internal int AvailableContactsForWebCount;
    /// <summary>
    /// Face-to-face (CAPI) and web (CAWI) allocations by agent id; the records are owned here.
    /// </summary>
    internal readonly SortedDictionary<int, QuotaAllocationModel> Face = new SortedDictionary<int, QuotaAllocationModel>();
    internal readonly SortedDictionary<int, QuotaAllocationModel> Web = new SortedDictionary<int, QuotaAllocationModel>();
    internal readonly List<QuotaQuestionModel> Questions = new List<QuotaQuestionModel>();

    protected QuotaLineModel(QuotaNodeKind kind, QuotaModel root, int parentToken) : base(kind, root, parentToken)
    {
    }

    /// <summary>
    /// The node seen as a question set (the root and the response lines).
    /// </summary>
    internal CQuotaQuestionSet* QuestionSet
    {
        get { return (CQuotaQuestionSet*)Block; }
    }

    internal int ObservedCount(bool includeRunning)
    {
        return InterviewsCompletedCount + (includeRunning ? InterviewsRunningCount : 0);
    }

    /// <summary>
    /// Interviews still needed to reach the minimum; 0 without a minimum.
    /// </summary>
    internal int MinimumToDo(bool includeRunning)
    {
        return MinimumTargetType == QuotaTargetType.Empty ? 0 : Math.Max(0, MinimumTargetCount - ObservedCount(includeRunning));
    }

    /// <summary>
    /// Interviews still allowed before the maximum; 0 without a maximum.
    /// </summary>
    internal int MaximumToDo(bool includeRunning)
    {
        return MaximumTargetType == QuotaTargetType.Empty ? 0 : Math.Max(0, MaximumTargetCount - ObservedCount(includeRunning));
    }

    /// <summary>
    /// Contacts lacking to reach the minimum with the available ones.
    /// </summary>
    internal int MissingContacts(bool includeRunning)
    {
        return Math.Max(0, MinimumToDo(includeRunning) - AvailableContactsCount);
    }

    /// <summary>
    /// Whether a line past its maximum may still take interviews; the root never may.
    /// </summary>
    internal virtual bool AllowsOverQuota
    {
        get { return false; }
    }

    internal void SetMinimumTarget(QuotaTargetType type, int count, double percentage)
    {
        MinimumTargetType = type;
        MinimumTargetCount = count;
        MinimumTargetPercentage = percentage;
    }

    internal void SetMaximumTarget(QuotaTargetType type, int count, double percentage)
    {
        MaximumTargetType = type;
        MaximumTargetCount = count;
        MaximumTargetPercentage = percentage;
    }

    /// <summary>
    /// Valid unless the minimum is above the maximum; InProgress with running interviews. A target
    /// is reached by the observed count (running interviews included when the quota says so) and
    /// only temporarily when running interviews must be added to reach it. Past its maximum a line
    /// is OverMax, and Blocked unless it allows over-quota. The Missing flags say that the
    /// available contacts (all, Tel, Web) are fewer than the minimum to do (Missing) or the
    /// maximum to do (PossibleMissing); the Below flags carry those of the lines under it.
    /// </summary>
    internal override int LineState()
    {
        bool includeRunning = Root.IncludeRunningInterviews;
        QuotaLineState s = MinimumTargetType != QuotaTargetType.Empty && MaximumTargetType != QuotaTargetType.Empty && MinimumTargetCount > MaximumTargetCount ? QuotaLineState.Invalid : QuotaLineState.Valid;
        if (InterviewsRunningCount > 0)
            s |= QuotaLineState.InProgress;
        int observed = ObservedCount(includeRunning), withRunning = ObservedCount(true);
        if (MinimumTargetType != QuotaTargetType.Empty)
            s |= observed >= MinimumTargetCount ? QuotaLineState.MinReached : withRunning >= MinimumTargetCount ? QuotaLineState.MinReachedTemp : 0;
        if (MaximumTargetType != QuotaTargetType.Empty && observed >= MaximumTargetCount)
            s |= QuotaLineState.MaxReached | (observed > MaximumTargetCount ? QuotaLineState.OverMax : 0) | (AllowsOverQuota ? 0 : QuotaLineState.Blocked);
        else if (MaximumTargetType != QuotaTargetType.Empty && withRunning >= MaximumTargetCount)
            s |= QuotaLineState.MaxReachedTemp;
        int minToDo = MinimumToDo(includeRunning), maxToDo = MaximumToDo(includeRunning);
        s |= Missing(AvailableContactsCount, minToDo, maxToDo, QuotaLineState.AllMissing, QuotaLineState.AllPossibleMissing);
        s |= Missing(AvailableContactsForTelephonyCount, minToDo, maxToDo, QuotaLineState.TelMissing, QuotaLineState.TelPossibleMissing);
        s |= Missing(AvailableContactsForWebCount, minToDo, maxToDo, QuotaLineState.WebMissing, QuotaLineState.WebPossibleMissing);
        int state = (int)s;
        foreach (QuotaQuestionModel q in Questions)
            state |= Below(q.LineState());
        return state;
    }

    private static QuotaLineState Missing(int available, int minToDo, int maxToDo, QuotaLineState missing, QuotaLineState possibleMissing)
    {
        return (available < minToDo ? missing : 0) | (available < maxToDo ? possibleMissing : 0);
    }

    internal QuotaQuestionModel AddQuestion(int questionId, CQuotaConstants.QuotaQuestionType type, string shortcut)
    {
        QuotaQuestionModel q = new QuotaQuestionModel(Root, Token);
        q.QuestionId = questionId;
        q.QuestionType = type;
        ATL.AtlString.Set(q.Shortcut, shortcut);
        Questions.Add(q);
        return q;
    }

    internal void RemoveQuestion(QuotaQuestionModel q)
    {
        Questions.Remove(q);
        q.Free();
    }

    internal void ClearQuestions()
    {
        foreach (QuotaQuestionModel q in Questions)
            q.Free();
        Questions.Clear();
    }

    internal override void Free()
    {
        ClearQuestions();
        foreach (QuotaAllocationModel a in Face.Values)
            a.Free();
        foreach (QuotaAllocationModel a in Web.Values)
            a.Free();
        base.Free();
    }
}

/// <summary>
/// The root of a quota tree (token 0). It owns the whole tree: Free releases every node.
/// </summary>
internal unsafe class QuotaModel : QuotaLineModel
{
    internal int NextToken = 1;
    internal int Revision;
    internal bool IncludeRunningInterviews;
    internal CQuotaConstants.InterviewQuotaType InterviewQuotaType;
    internal bool TrackChanges;
    internal bool SingleTarget;
    /// <summary>
    /// Tokens of the nodes modified while TrackChanges was on (0 = the root).
    /// </summary>
    internal readonly HashSet<int> Changes = new HashSet<int>();

    internal QuotaModel() : base(QuotaNodeKind.Quota, null, -1)
    {
    }

    internal CQuota* Pointer
    {
        get { return (CQuota*)Block; }
    }

    /// <summary>
    /// Every section of an update.
    /// </summary>
    internal const QuotaUpdateType AllUpdates = QuotaUpdateType.Tree | QuotaUpdateType.Lines | QuotaUpdateType.Values | QuotaUpdateType.Settings;

    /// <summary>
    /// Makes counts and percentages agree, parents first: a line's target held as a percentage
    /// of the maximum of the line above gets its count, one held as a count gets its percentage.
    /// The allocation records do the same against their own line's targets.
    /// </summary>
    internal void UpdateCountsAndPercentages()
    {
        foreach (QuotaLineModel line in Nodes().OfType<QuotaLineModel>())
        {
            QuotaLineModel parent = line.ParentLine();
            if (parent != null)
            {
                Convert(line.MinimumTargetType, ref line.MinimumTargetCount, ref line.MinimumTargetPercentage, parent.MaximumTargetCount);
                Convert(line.MaximumTargetType, ref line.MaximumTargetCount, ref line.MaximumTargetPercentage, parent.MaximumTargetCount);
            }
            foreach (QuotaAllocationModel a in line.Face.Values.Concat(line.Web.Values))
            {
                Convert(a.IsMinimumTargetPercentage ? QuotaTargetType.Percentage : QuotaTargetType.Count, ref a.MinimumTargetCount, ref a.MinimumTargetPercentage, line.MinimumTargetCount);
                Convert(a.IsMaximumTargetPercentage ? QuotaTargetType.Percentage : QuotaTargetType.Count, ref a.MaximumTargetCount, ref a.MaximumTargetPercentage, line.MaximumTargetCount);
            }
        }
    }

    private static void Convert(QuotaTargetType type, ref int count, ref double percentage, int reference)
    {
        if (type == QuotaTargetType.Percentage)
            count = (int)Math.Round(percentage * reference / 100);
        else if (type == QuotaTargetType.Count)
            percentage = reference == 0 ? 0 : count * 100.0 / reference;
    }

    internal void RemoveResponse(int token)
    {
        QuotaNodeModel r = Find(token);
        Find(r.ParentToken).Responses.Remove((QuotaResponseModel)r);
        r.Free();
    }

    /// <summary>
    /// Moves a response line to the end of the response set of targetToken (a question or a
    /// group) and gives its position there.
    /// </summary>
    internal int MoveResponse(int sourceToken, int targetToken)
    {
        QuotaResponseModel r = (QuotaResponseModel)Find(sourceToken);
        List<QuotaResponseModel> target = Find(targetToken).Responses;
        Find(r.ParentToken).Responses.Remove(r);
        target.Add(r);
        r.ParentToken = targetToken;
        return target.Count - 1;
    }

    /// <summary>
    /// Reports every line whose targets cannot all be met, with the amount by which one target
    /// passes the other as the details: its minimum above its maximum or above the maximum of the
    /// line above it, an allocation record's minimum above its maximum, the allocations' minimums
    /// or maximums adding up past the line's own. Per question, it reports the minimums of its
    /// lines adding up past the maximum of the line above, and, against the survey when there is
    /// one, with the id (or the type) at issue as the details: a question the survey does not hold
    /// or that is neither closed nor numeric, a line whose response the question does not hold or
    /// that repeats another line's response, and a response of the question without a line.
    /// </summary>
    internal void Verify(ISurvey survey, Action<int, QuotaIssueType, int> report)
    {
        foreach (QuotaLineModel line in Nodes().OfType<QuotaLineModel>())
        {
            bool min = line.MinimumTargetType != QuotaTargetType.Empty, max = line.MaximumTargetType != QuotaTargetType.Empty;
            if (min && max && line.MinimumTargetCount > line.MaximumTargetCount)
                report(line.Token, QuotaIssueType.MinGreaterThanMax, line.MinimumTargetCount - line.MaximumTargetCount);
            QuotaLineModel parent = line.ParentLine();
            if (min && parent != null && parent.MaximumTargetType != QuotaTargetType.Empty && line.MinimumTargetCount > parent.MaximumTargetCount)
                report(line.Token, QuotaIssueType.MinGreaterThanParentMax, line.MinimumTargetCount - parent.MaximumTargetCount);
            int minimums = 0, maximums = 0;
            VerifyAllocations(line.Token, line.Face.Values, QuotaIssueType.CapiMinGreaterThanMax, ref minimums, ref maximums, report);
            VerifyAllocations(line.Token, line.Web.Values, QuotaIssueType.CawiMinGreaterThanMax, ref minimums, ref maximums, report);
            if (min && minimums > line.MinimumTargetCount)
                report(line.Token, QuotaIssueType.CapiCawiMinAllocationGreaterThanMainTarget, minimums - line.MinimumTargetCount);
            if (max && maximums > line.MaximumTargetCount)
                report(line.Token, QuotaIssueType.CapiCawiMaxAllocationGreaterThanMainTarget, maximums - line.MaximumTargetCount);
        }
        foreach (QuotaQuestionModel q in Nodes().OfType<QuotaQuestionModel>())
        {
            QuotaLineModel parent = (QuotaLineModel)Find(q.ParentToken);
            int minimums = q.Responses.Sum(r => r.MinimumTargetCount);
            if (parent.MaximumTargetType != QuotaTargetType.Empty && minimums > parent.MaximumTargetCount)
                report(q.Token, QuotaIssueType.MinQuestion1GreaterThanMaxQuestion2, minimums - parent.MaximumTargetCount);
            IQuestion question = survey == null ? null : survey.Questions[q.QuestionId];
            if (survey != null && question == null)
                report(q.Token, QuotaIssueType.InvalidQuestion, q.QuestionId);
            else if (question != null && question.Type != QuestionType.Single && question.Type != QuestionType.Multiple && question.Type != QuestionType.Numeric)
                report(q.Token, QuotaIssueType.QuestionTypeIncorrect, (int)question.Type);
            else if (question != null)
                VerifyResponses(q, question, report);
        }
    }

    /// <summary>
    /// The response lines of a question, those in its groups included (not the range lines), each
    /// against a response of the question and once only; then the responses that have no line.
    /// </summary>
    private static void VerifyResponses(QuotaQuestionModel q, IQuestion question, Action<int, QuotaIssueType, int> report)
    {
        HashSet<int> lined = new HashSet<int>();
        foreach (QuotaResponseModel line in ResponseLines(q))
            if (question.Responses[line.ResponseId] == null)
                report(line.Token, QuotaIssueType.InvalidResponse, line.ResponseId);
            else if (!lined.Add(line.ResponseId))
                report(line.Token, QuotaIssueType.DuplicateResponse, line.ResponseId);
        foreach (IResponse response in question.Responses)
            if (!lined.Contains(response.Id))
                report(q.Token, QuotaIssueType.MissingResponse, response.Id);
    }

    private static IEnumerable<QuotaResponseModel> ResponseLines(QuotaNodeModel set)
    {
        return set.Responses.SelectMany(r => r.Kind == QuotaNodeKind.ResponseGroup ? ResponseLines(r) : new[] { r }).Where(r => r.Kind == QuotaNodeKind.Response);
    }

    private static void VerifyAllocations(int token, IEnumerable<QuotaAllocationModel> records, QuotaIssueType minGreaterThanMax, ref int minimums, ref int maximums, Action<int, QuotaIssueType, int> report)
    {
        foreach (QuotaAllocationModel a in records)
        {
            minimums += a.MinimumTargetCount;
            maximums += a.MaximumTargetCount;
            if (a.MinimumTargetCount > a.MaximumTargetCount)
                report(token, minGreaterThanMax, a.MinimumTargetCount - a.MaximumTargetCount);
        }
    }

    /// <summary>
    /// The update of the sections type names, or null when there is none: with change tracking on
    /// and no Tree asked, Lines and Values hold the changed lines only, and are left out when no
    /// line changed. type is narrowed to the sections written. reset starts a new revision and
    /// clears the tracked changes.
    /// </summary>
    internal byte[] GetUpdate(ref QuotaUpdateType type, bool reset)
    {
        type &= AllUpdates;
        HashSet<int> tokens = TrackChanges && (type & QuotaUpdateType.Tree) == 0 ? Changes : null;
        if (tokens != null && tokens.Count == 0)
            type &= ~(QuotaUpdateType.Lines | QuotaUpdateType.Values);
        if (type == QuotaUpdateType.None)
            return null;
        if (reset)
            Revision++;
        byte[] data = Write(type, tokens);
        if (reset)
            Changes.Clear();
        return data;
    }

    /// <summary>
    /// The update format (BinaryWriter, little-endian; strings length-prefixed UTF-8). The type
    /// travels beside the bytes and names the sections present, in this order after the Int32
    /// revision:
    /// Settings: bool IncludeRunningInterviews, Int32 InterviewQuotaType, bool SingleTarget.
    /// Tree: the root's question set. A question set is an Int32 count, then per question Int32
    /// token, question id, question type, string shortcut, string import, Int32 importation type,
    /// closed importation type, and its response set. A response set is an Int32 count, then per
    /// line Int32 kind (QuotaNodeKind), token, response id, string short caption; a numeric line
    /// adds double range min and max, a group string name and its own response set; then the
    /// line's question set.
    /// Lines: Int32 count, then per line Int32 token, minimum target (Int32 type, Int32 count,
    /// double percentage), maximum target (the same), Int16 priority, Int32 AllowOverQuotaType,
    /// then the face and the web allocations: Int32 count, then per record Int32 agent id, Int32
    /// minimum count, double minimum percentage, bool minimum is a percentage, and the same three
    /// for the maximum.
    /// Values: Int32 count, then per line Int32 token and the eight Int32 counters: completed,
    /// incompleted, appointments in quota, appointments, running, available contacts, for
    /// telephony, for web.
    /// tokens (null for all) picks the lines of Lines and Values.
    /// </summary>
    internal byte[] Write(QuotaUpdateType type, ICollection<int> tokens)
    {
        MemoryStream stream = new MemoryStream();
        BinaryWriter w = new BinaryWriter(stream);
        w.Write(Revision);
        if ((type & QuotaUpdateType.Settings) != 0)
        {
            w.Write(IncludeRunningInterviews);
            w.Write((int)InterviewQuotaType);
            w.Write(SingleTarget);
        }
        if ((type & QuotaUpdateType.Tree) != 0)
            WriteQuestions(w, this);
        List<QuotaLineModel> lines = Nodes().OfType<QuotaLineModel>().Where(l => tokens == null || tokens.Contains(l.Token)).ToList();
        if ((type & QuotaUpdateType.Lines) != 0)
        {
            w.Write(lines.Count);
            foreach (QuotaLineModel line in lines)
            {
                QuotaResponseModel response = line as QuotaResponseModel;
                w.Write(line.Token);
                w.Write((int)line.MinimumTargetType);
                w.Write(line.MinimumTargetCount);
                w.Write(line.MinimumTargetPercentage);
                w.Write((int)line.MaximumTargetType);
                w.Write(line.MaximumTargetCount);
                w.Write(line.MaximumTargetPercentage);
                w.Write(response == null ? (short)0 : response.Priority);
                w.Write(response == null ? 0 : (int)response.AllowOverQuotaType);
                WriteAllocations(w, line.Face);
                WriteAllocations(w, line.Web);
            }
        }
        if ((type & QuotaUpdateType.Values) != 0)
        {
            w.Write(lines.Count);
            foreach (QuotaLineModel line in lines)
            {
                w.Write(line.Token);
                w.Write(line.InterviewsCompletedCount);
                w.Write(line.InterviewsIncompletedCount);
                w.Write(line.AppointmentsInQuotaCount);
                w.Write(line.AppointmentsCount);
                w.Write(line.InterviewsRunningCount);
                w.Write(line.AvailableContactsCount);
                w.Write(line.AvailableContactsForTelephonyCount);
                w.Write(line.AvailableContactsForWebCount);
            }
        }
        return stream.ToArray();
    }

    private static void WriteQuestions(BinaryWriter w, QuotaLineModel line)
    {
        w.Write(line.Questions.Count);
        foreach (QuotaQuestionModel q in line.Questions)
        {
            w.Write(q.Token);
            w.Write(q.QuestionId);
            w.Write((int)q.QuestionType);
            w.Write(ATL.AtlString.Get(q.Shortcut));
            w.Write(ATL.AtlString.Get(q.Import));
            w.Write(q.ImportationType);
            w.Write(q.ClosedImportationType);
            WriteResponses(w, q);
        }
    }

    private static void WriteResponses(BinaryWriter w, QuotaNodeModel set)
    {
        w.Write(set.Responses.Count);
        foreach (QuotaResponseModel line in set.Responses)
        {
            w.Write((int)line.Kind);
            w.Write(line.Token);
            w.Write(line.ResponseId);
            w.Write(ATL.AtlString.Get(line.ShortCaption));
            QuotaResponseNumericModel numeric = line as QuotaResponseNumericModel;
            if (numeric != null)
            {
                w.Write(numeric.RangeMin);
                w.Write(numeric.RangeMax);
            }
            QuotaResponseGroupModel group = line as QuotaResponseGroupModel;
            if (group != null)
            {
                w.Write(ATL.AtlString.Get(group.Name));
                WriteResponses(w, group);
            }
            WriteQuestions(w, line);
        }
    }

    private static void WriteAllocations(BinaryWriter w, SortedDictionary<int, QuotaAllocationModel> records)
    {
        w.Write(records.Count);
        foreach (KeyValuePair<int, QuotaAllocationModel> a in records)
        {
            w.Write(a.Key);
            w.Write(a.Value.MinimumTargetCount);
            w.Write(a.Value.MinimumTargetPercentage);
            w.Write(a.Value.IsMinimumTargetPercentage);
            w.Write(a.Value.MaximumTargetCount);
            w.Write(a.Value.MaximumTargetPercentage);
            w.Write(a.Value.IsMaximumTargetPercentage);
        }
    }

    /// <summary>
    /// Reads what Write wrote with the same type. A Tree replaces every question. The tokens of
    /// the lines read (0 for the settings, every node for a tree) go to changedTokens. False,
    /// and the rest left unread, when a line's token is not in this tree.
    /// </summary>
    internal bool Update(QuotaUpdateType type, byte[] data, ICollection<int> changedTokens)
    {
        BinaryReader r = new BinaryReader(new MemoryStream(data));
        List<int> changed = new List<int>();
        Revision = r.ReadInt32();
        if ((type & QuotaUpdateType.Settings) != 0)
        {
            IncludeRunningInterviews = r.ReadBoolean();
            InterviewQuotaType = (CQuotaConstants.InterviewQuotaType)r.ReadInt32();
            SingleTarget = r.ReadBoolean();
            changed.Add(0);
        }
        if ((type & QuotaUpdateType.Tree) != 0)
        {
            ClearQuestions();
            ReadQuestions(r, this);
            changed.AddRange(Nodes().Select(n => n.Token));
        }
        bool known = true;
        for (int n = (type & QuotaUpdateType.Lines) != 0 ? r.ReadInt32() : 0; n > 0 && known; n--)
        {
            QuotaLineModel line = Find(r.ReadInt32()) as QuotaLineModel;
            if (!(known = line != null))
                break;
            changed.Add(line.Token);
            line.SetMinimumTarget((QuotaTargetType)r.ReadInt32(), r.ReadInt32(), r.ReadDouble());
            line.SetMaximumTarget((QuotaTargetType)r.ReadInt32(), r.ReadInt32(), r.ReadDouble());
            short priority = r.ReadInt16();
            AllowOverQuotaType allowOverQuota = (AllowOverQuotaType)r.ReadInt32();
            QuotaResponseModel response = line as QuotaResponseModel;
            if (response != null)
            {
                response.Priority = priority;
                response.AllowOverQuotaType = allowOverQuota;
            }
            ReadAllocations(r, line.Face);
            ReadAllocations(r, line.Web);
        }
        for (int n = known && (type & QuotaUpdateType.Values) != 0 ? r.ReadInt32() : 0; n > 0 && known; n--)
        {
            QuotaLineModel line = Find(r.ReadInt32()) as QuotaLineModel;
            if (!(known = line != null))
                break;
            changed.Add(line.Token);
            line.InterviewsCompletedCount = r.ReadInt32();
            line.InterviewsIncompletedCount = r.ReadInt32();
            line.AppointmentsInQuotaCount = r.ReadInt32();
            line.AppointmentsCount = r.ReadInt32();
            line.InterviewsRunningCount = r.ReadInt32();
            line.AvailableContactsCount = r.ReadInt32();
            line.AvailableContactsForTelephonyCount = r.ReadInt32();
            line.AvailableContactsForWebCount = r.ReadInt32();
        }
        if (changedTokens != null)
            foreach (int token in changed.Distinct())
                if (!changedTokens.Contains(token))
                    changedTokens.Add(token);
        return known;
    }

    private static void ReadQuestions(BinaryReader r, QuotaLineModel line)
    {
        for (int n = r.ReadInt32(); n > 0; n--)
        {
            int token = r.ReadInt32();
            QuotaQuestionModel q = line.AddQuestion(r.ReadInt32(), (CQuotaConstants.QuotaQuestionType)r.ReadInt32(), r.ReadString());
            q.Token = token;
            ATL.AtlString.Set(q.Import, r.ReadString());
            q.ImportationType = r.ReadInt32();
            q.ClosedImportationType = r.ReadInt32();
            ReadResponses(r, q);
        }
    }

    private static void ReadResponses(BinaryReader r, QuotaNodeModel set)
    {
        for (int n = r.ReadInt32(); n > 0; n--)
        {
            QuotaNodeKind kind = (QuotaNodeKind)r.ReadInt32();
            int token = r.ReadInt32(), responseId = r.ReadInt32();
            string caption = r.ReadString();
            QuotaResponseModel line = kind == QuotaNodeKind.ResponseNumeric ? set.AddResponseNumeric(r.ReadDouble(), r.ReadDouble())
                : kind == QuotaNodeKind.ResponseGroup ? set.AddResponseGroup(r.ReadString()) : set.AddResponse(responseId, caption);
            line.Token = token;
            line.ResponseId = responseId;
            ATL.AtlString.Set(line.ShortCaption, caption);
            if (kind == QuotaNodeKind.ResponseGroup)
                ReadResponses(r, line);
            ReadQuestions(r, line);
        }
    }

    /// <summary>
    /// Keeps the records of the agents read (their wrappers stay valid) and frees the others.
    /// </summary>
    private static void ReadAllocations(BinaryReader r, SortedDictionary<int, QuotaAllocationModel> records)
    {
        HashSet<int> agents = new HashSet<int>();
        for (int n = r.ReadInt32(); n > 0; n--)
        {
            int agent = r.ReadInt32();
            QuotaAllocationModel a;
            if (!records.TryGetValue(agent, out a))
                records.Add(agent, a = new QuotaAllocationModel());
            agents.Add(agent);
            a.MinimumTargetCount = r.ReadInt32();
            a.MinimumTargetPercentage = r.ReadDouble();
            a.IsMinimumTargetPercentage = r.ReadBoolean();
            a.MaximumTargetCount = r.ReadInt32();
            a.MaximumTargetPercentage = r.ReadDouble();
            a.IsMaximumTargetPercentage = r.ReadBoolean();
        }
        foreach (int agent in records.Keys.Where(k => !agents.Contains(k)).ToList())
        {
            records[agent].Free();
            records.Remove(agent);
        }
    }
}

/// <summary>
/// A question level of the tree; it is its own response set.
/// </summary>
internal unsafe class QuotaQuestionModel : QuotaNodeModel
{
    internal int QuestionId;
    internal CQuotaConstants.QuotaQuestionType QuestionType;
    internal readonly ATL.AtlString* Shortcut = ATL.AtlString.New("");
    internal readonly ATL.AtlString* Import = ATL.AtlString.New("");
    /// <summary>
    /// The QuestionImportationType value: 0..7 = None, ListField, ODBC, Panel, GeoCati,
    /// InternetParameter, PlatformOne, Fulcrum.
    /// </summary>
    internal int ImportationType;
    /// <summary>
    /// The QuestionImportationClosedMatchingType value: 0..2 = Caption, Order, EntryCode.
    /// </summary>
    internal int ClosedImportationType;

    internal QuotaQuestionModel(QuotaModel root, int parentToken) : base(QuotaNodeKind.Question, root, parentToken)
    {
        Responses = new List<QuotaResponseModel>();
    }

    internal CQuotaQuestion* Pointer
    {
        get { return (CQuotaQuestion*)Block; }
    }

    /// <summary>
    /// The flags of the question's lines: InProgress and the Below flags when one line has them,
    /// the reached, over and blocked flags when every line has them.
    /// </summary>
    internal override int LineState()
    {
        const int reached = (int)(QuotaLineState.MinReachedTemp | QuotaLineState.MinReached | QuotaLineState.MaxReachedTemp | QuotaLineState.MaxReached | QuotaLineState.OverMax | QuotaLineState.Blocked);
        int s = (int)QuotaLineState.Valid, all = Responses.Count == 0 ? 0 : reached;
        foreach (QuotaResponseModel r in Responses)
        {
            int l = r.LineState();
            s |= l & (int)QuotaLineState.InProgress | Below(l);
            all &= l;
        }
        return s | all;
    }

    internal override void Free()
    {
        ATL.AtlString.Free(Shortcut);
        ATL.AtlString.Free(Import);
        base.Free();
    }
}

/// <summary>
/// A response line; the base of the numeric range lines and the response groups.
/// </summary>
internal unsafe class QuotaResponseModel : QuotaLineModel
{
    internal int ResponseId;
    internal readonly ATL.AtlString* ShortCaption = ATL.AtlString.New("");
    internal short Priority;
    internal AllowOverQuotaType AllowOverQuotaType;

    internal QuotaResponseModel(QuotaNodeKind kind, QuotaModel root, int parentToken) : base(kind, root, parentToken)
    {
    }

    internal CQuotaResponse* Pointer
    {
        get { return (CQuotaResponse*)Block; }
    }

    internal override bool AllowsOverQuota
    {
        get { return AllowOverQuotaType == AllowOverQuotaType.Always || AllowOverQuotaType == AllowOverQuotaType.ByAgent; }
    }

    internal override void Free()
    {
        ATL.AtlString.Free(ShortCaption);
        base.Free();
    }
}

internal unsafe class QuotaResponseNumericModel : QuotaResponseModel
{
    internal double RangeMin;
    internal double RangeMax;

    internal QuotaResponseNumericModel(QuotaModel root, int parentToken) : base(QuotaNodeKind.ResponseNumeric, root, parentToken)
    {
    }
}

/// <summary>
/// A named group of response lines; it is its own response set.
/// </summary>
internal unsafe class QuotaResponseGroupModel : QuotaResponseModel
{
    internal readonly ATL.AtlString* Name = ATL.AtlString.New("");

    internal QuotaResponseGroupModel(QuotaModel root, int parentToken) : base(QuotaNodeKind.ResponseGroup, root, parentToken)
    {
        Responses = new List<QuotaResponseModel>();
    }

    internal override void Free()
    {
        ATL.AtlString.Free(Name);
        base.Free();
    }
}

/// <summary>
/// A per-agent allocation record. Writing a count or a percentage also says in which form the
/// target is held.
/// </summary>
internal unsafe class QuotaAllocationModel : NativeModel
{
    internal int MinimumTargetCount;
    internal double MinimumTargetPercentage;
    internal bool IsMinimumTargetPercentage;
    internal int MaximumTargetCount;
    internal double MaximumTargetPercentage;
    internal bool IsMaximumTargetPercentage;

    internal QuotaAllocationModel() : base(40)
    {
        *(int*)((byte*)Block + 8) = (int)QuotaNodeKind.Allocation;
    }
}

internal static unsafe partial class Module1
{
    private static QuotaModel QuotaOf(CQuota* q)
    {
        return NativeModel.Of<QuotaModel>(q);
    }

    private static QuotaQuestionModel QuotaQuestionOf(CQuotaQuestion* q)
    {
        return NativeModel.Of<QuotaQuestionModel>(q);
    }

    private static QuotaResponseModel QuotaResponseOf(CQuotaResponse* r)
    {
        return NativeModel.Of<QuotaResponseModel>(r);
    }

    private static QuotaAllocationModel QuotaAllocationOf(CQuotaAllocation* a)
    {
        return NativeModel.Of<QuotaAllocationModel>(a);
    }

    /// <summary>
    /// The lines of a response set: a question or a response group seen through a cast.
    /// </summary>
    private static List<QuotaResponseModel> QuotaResponseSetOf(CQuotaResponseSet* s)
    {
        return NativeModel.Of<QuotaNodeModel>(s).Responses;
    }

    /// <summary>
    /// The allocation record of an agent, created on demand; the node owns it.
    /// </summary>
    private static CQuotaAllocation* QuotaAllocationFor(SortedDictionary<int, QuotaAllocationModel> records, int agentId, bool create)
    {
        QuotaAllocationModel a;
        if (!records.TryGetValue(agentId, out a))
        {
            if (!create)
                return null;
            records.Add(agentId, a = new QuotaAllocationModel());
        }
        return (CQuotaAllocation*)a.Block;
    }

    internal static ATL.AtlString* getName(CQuotaResponseGroup* r)
    {
        return NativeModel.Of<QuotaResponseGroupModel>(r).Name;
    }

    internal static int CQuota__GetLineState(CQuota* q)
    {
        return QuotaOf(q).LineState();
    }

    /// <summary>
    /// A node's line state without its Missing and Below flags, or, with showMissing, with those
    /// of one data mode only: All, Web or Telephony (None shows none).
    /// </summary>
    internal static QuotaLineState CQuota__GetLineStateSummarized(CQuota* q, int lineState, QuotaAvailableType available, bool showMissing)
    {
        const int all = (int)(QuotaLineState.AllMissingBelow | QuotaLineState.AllPossibleMissingBelow | QuotaLineState.AllMissing | QuotaLineState.AllPossibleMissing);
        const int tel = (int)(QuotaLineState.TelMissingBelow | QuotaLineState.TelPossibleMissingBelow | QuotaLineState.TelMissing | QuotaLineState.TelPossibleMissing);
        const int web = (int)(QuotaLineState.WebMissingBelow | QuotaLineState.WebPossibleMissingBelow | QuotaLineState.WebMissing | QuotaLineState.WebPossibleMissing);
        int shown = !showMissing ? 0 : available == QuotaAvailableType.All ? all : available == QuotaAvailableType.Web ? web : available == QuotaAvailableType.Telephony ? tel : 0;
        return (QuotaLineState)(lineState & ~(all | tel | web) | lineState & shown);
    }

    /// <summary>
    /// The allocation setters pass mode 0 and IQuota.UpdateCountsAndPercentages the default; both
    /// recompute the whole tree.
    /// </summary>
    internal static void CQuota__UpdateCountsAndPercentages(CQuota* q, int mode = -1)
    {
        QuotaOf(q).UpdateCountsAndPercentages();
    }

    internal static int CQuota__GetRevision(CQuota* q)
    {
        return QuotaOf(q).Revision;
    }

    internal static bool CQuota__GetIncludeRunningInterviews(CQuota* q)
    {
        return QuotaOf(q).IncludeRunningInterviews;
    }

    internal static void CQuota__SetIncludeRunningInterviews(CQuota* q, bool value)
    {
        QuotaOf(q).IncludeRunningInterviews = value;
    }

    internal static CQuotaConstants.InterviewQuotaType CQuota__GetInterviewQuotaType(CQuota* q)
    {
        return QuotaOf(q).InterviewQuotaType;
    }

    internal static void CQuota__SetInterviewQuotaType(CQuota* q, CQuotaConstants.InterviewQuotaType t)
    {
        QuotaOf(q).InterviewQuotaType = t;
    }

    internal static bool CQuota__GetTrackChanges(CQuota* q)
    {
        return QuotaOf(q).TrackChanges;
    }

    internal static void CQuota__SetTrackChanges(CQuota* q, bool value)
    {
        QuotaOf(q).TrackChanges = value;
    }

    internal static void CQuota__ResetChanges(CQuota* q)
    {
        QuotaOf(q).Changes.Clear();
    }

    internal static void CQuota__MarkModified(CQuota* q, int token)
    {
        QuotaModel m = QuotaOf(q);
        if (m.TrackChanges)
            m.Changes.Add(token);
    }

    internal static int CQuota__GetMinimumTargetCount(CQuota* q)
    {
        return QuotaOf(q).MinimumTargetCount;
    }

    internal static int CQuota__GetMaximumTargetCount(CQuota* q, bool flag)
    {
        return QuotaOf(q).MaximumTargetCount;
    }

    internal static double CQuota__GetMaximumTargetPercentage(CQuota* q, bool flag)
    {
        return QuotaOf(q).MaximumTargetPercentage;
    }

    internal static QuotaTargetType CQuota__GetMaximumTargetType(CQuota* q)
    {
        return QuotaOf(q).MaximumTargetType;
    }

    internal static int CQuota__GetInterviewsCompletedCount(CQuota* q)
    {
        return QuotaOf(q).InterviewsCompletedCount;
    }

    internal static int CQuota__GetInterviewsIncompletedCount(CQuota* q)
    {
        return QuotaOf(q).InterviewsIncompletedCount;
    }

    internal static int CQuota__GetAppointmentsInQuotaCount(CQuota* q)
    {
        return QuotaOf(q).AppointmentsInQuotaCount;
    }

    internal static int CQuota__GetAppointmentsCount(CQuota* q)
    {
        return QuotaOf(q).AppointmentsCount;
    }

    internal static int CQuota__GetInterviewsRunningCount(CQuota* q)
    {
        return QuotaOf(q).InterviewsRunningCount;
    }

    internal static int CQuota__GetInterviewsObservedCount(CQuota* q)
    {
        QuotaModel m = QuotaOf(q);
        return m.ObservedCount(m.IncludeRunningInterviews);
    }

    internal static int CQuota__GetAvailableContactsCount(CQuota* q)
    {
        return QuotaOf(q).AvailableContactsCount;
    }

    internal static int CQuota__GetAvailableContactsForTelephonyCount(CQuota* q)
    {
        return QuotaOf(q).AvailableContactsForTelephonyCount;
    }

    internal static int CQuota__GetAvailableContactsForWebCount(CQuota* q)
    {
        return QuotaOf(q).AvailableContactsForWebCount;
    }

    // The to-do and missing counters take a flag their callers always pass false; it changes
    // nothing here.
    internal static int CQuota__GetMinimumToDoCount(CQuota* q, bool flag)
    {
        QuotaModel m = QuotaOf(q);
        return m.MinimumToDo(m.IncludeRunningInterviews);
    }

    internal static int CQuota__GetMaximumToDoCount(CQuota* q, bool flag)
    {
        QuotaModel m = QuotaOf(q);
        return m.MaximumToDo(m.IncludeRunningInterviews);
    }

    internal static int CQuota__GetMissingContacts(CQuota* q, bool flag)
    {
        QuotaModel m = QuotaOf(q);
        return m.MissingContacts(m.IncludeRunningInterviews);
    }

    /// <summary>
    /// Two trees are equal when they write the same tree and lines (and values, with
    /// compareRuntimeValues), tokens included; the third argument, always false, changes nothing.
    /// </summary>
    internal static bool CQuota__EqualsTree(CQuota* a, CQuota* b, bool flag3, bool compareRuntimeValues)
    {
        QuotaUpdateType type = QuotaUpdateType.Tree | QuotaUpdateType.Lines | (compareRuntimeValues ? QuotaUpdateType.Values : QuotaUpdateType.None);
        return QuotaOf(a).Write(type, null).Skip(4).SequenceEqual(QuotaOf(b).Write(type, null).Skip(4));
    }

    /// <summary>
    /// Removes the group; its lines take its place in the set that held it.
    /// </summary>
    internal static void CQuota__RemoveResponseGroup(CQuota* q, int token)
    {
        QuotaModel m = QuotaOf(q);
        QuotaNodeModel g = m.Find(token);
        List<QuotaResponseModel> set = m.Find(g.ParentToken).Responses;
        foreach (QuotaResponseModel r in g.Responses)
            r.ParentToken = g.ParentToken;
        set.InsertRange(set.IndexOf((QuotaResponseModel)g), g.Responses);
        g.Responses.Clear();
        m.RemoveResponse(token);
    }

    internal static CQuotaAllocation* CQuota__GetFaceAllocation(CQuota* q, int agentId, bool create)
    {
        return QuotaAllocationFor(QuotaOf(q).Face, agentId, create);
    }

    internal static CQuotaAllocation* CQuota__GetWebAllocation(CQuota* q, int agentId, bool create)
    {
        return QuotaAllocationFor(QuotaOf(q).Web, agentId, create);
    }

    internal static int CQuotaQuestion__GetToken(CQuotaQuestion* q)
    {
        return QuotaQuestionOf(q).Token;
    }

    internal static int CQuotaQuestion__GetParentToken(CQuotaQuestion* q)
    {
        return QuotaQuestionOf(q).ParentToken;
    }

    internal static int CQuotaQuestion__GetLineState(CQuotaQuestion* q)
    {
        return QuotaQuestionOf(q).LineState();
    }

    internal static int CQuotaQuestion__GetQuestionId(CQuotaQuestion* q)
    {
        return QuotaQuestionOf(q).QuestionId;
    }

    internal static CQuotaConstants.QuotaQuestionType CQuotaQuestion__GetQuestionType(CQuotaQuestion* q)
    {
        return QuotaQuestionOf(q).QuestionType;
    }

    internal static ATL.AtlString* CQuotaQuestion__GetQuestionShortcut(CQuotaQuestion* q)
    {
        return QuotaQuestionOf(q).Shortcut;
    }

    internal static ATL.AtlString* CQuotaQuestion__GetQuestionImport(CQuotaQuestion* q)
    {
        return QuotaQuestionOf(q).Import;
    }

    internal static int CQuotaQuestion__GetQuestionImportationType(CQuotaQuestion* q)
    {
        return QuotaQuestionOf(q).ImportationType;
    }

    internal static int CQuotaQuestion__GetQuestionClosedImportationType(CQuotaQuestion* q)
    {
        return QuotaQuestionOf(q).ClosedImportationType;
    }

    internal static int CQuotaQuestionSet__GetLength(CQuotaQuestionSet* s)
    {
        return NativeModel.Of<QuotaLineModel>(s).Questions.Count;
    }

    internal static CQuotaQuestion* CQuotaQuestionSet__Get(CQuotaQuestionSet* s, int index)
    {
        List<QuotaQuestionModel> l = NativeModel.Of<QuotaLineModel>(s).Questions;
        return index >= 0 && index < l.Count ? l[index].Pointer : null;
    }

    internal static void CQuotaQuestionSet__Clear(CQuotaQuestionSet* s)
    {
        NativeModel.Of<QuotaLineModel>(s).ClearQuestions();
    }

    internal static int CQuotaResponseSet__GetTotalMinimumCount(CQuotaResponseSet* s)
    {
        int n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.MinimumTargetCount;
        return n;
    }

    internal static double CQuotaResponseSet__GetTotalMinimumPercentage(CQuotaResponseSet* s)
    {
        double n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.MinimumTargetPercentage;
        return n;
    }

    internal static int CQuotaResponseSet__GetTotalMaximumCount(CQuotaResponseSet* s)
    {
        int n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.MaximumTargetCount;
        return n;
    }

    internal static double CQuotaResponseSet__GetTotalMaximumPercentage(CQuotaResponseSet* s)
    {
        double n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.MaximumTargetPercentage;
        return n;
    }

    internal static int CQuotaResponseSet__GetInterviewsCompletedCount(CQuotaResponseSet* s)
    {
        int n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.InterviewsCompletedCount;
        return n;
    }

    internal static int CQuotaResponseSet__GetInterviewsIncompletedCount(CQuotaResponseSet* s)
    {
        int n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.InterviewsIncompletedCount;
        return n;
    }

    internal static int CQuotaResponseSet__GetAppointmentsInQuotaCount(CQuotaResponseSet* s)
    {
        int n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.AppointmentsInQuotaCount;
        return n;
    }

    internal static int CQuotaResponseSet__GetAppointmentsCount(CQuotaResponseSet* s)
    {
        int n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.AppointmentsCount;
        return n;
    }

    internal static int CQuotaResponseSet__GetInterviewsRunningCount(CQuotaResponseSet* s)
    {
        int n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.InterviewsRunningCount;
        return n;
    }

    internal static int CQuotaResponseSet__GetInterviewsObservedCount(CQuotaResponseSet* s, bool includeRunning)
    {
        int n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.ObservedCount(includeRunning);
        return n;
    }

    internal static int CQuotaResponseSet__GetAvailableContactsCount(CQuotaResponseSet* s)
    {
        int n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.AvailableContactsCount;
        return n;
    }

    internal static int CQuotaResponseSet__GetAvailableContactsForTelephonyCount(CQuotaResponseSet* s)
    {
        int n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.AvailableContactsForTelephonyCount;
        return n;
    }

    internal static int CQuotaResponseSet__GetAvailableContactsForWebCount(CQuotaResponseSet* s)
    {
        int n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.AvailableContactsForWebCount;
        return n;
    }

    internal static int CQuotaResponseSet__GetMinimumToDoCount(CQuotaResponseSet* s, bool includeRunning, bool flag)
    {
        return QuotaResponseSetOf(s).Sum(r => r.MinimumToDo(includeRunning));
    }

    internal static int CQuotaResponseSet__GetMaximumToDoCount(CQuotaResponseSet* s, bool includeRunning, bool flag)
    {
        return QuotaResponseSetOf(s).Sum(r => r.MaximumToDo(includeRunning));
    }

    internal static int CQuotaResponseSet__GetMissingContacts(CQuotaResponseSet* s, bool includeRunning, bool flag)
    {
        return QuotaResponseSetOf(s).Sum(r => r.MissingContacts(includeRunning));
    }

    internal static int CQuotaResponse__GetToken(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).Token;
    }

    internal static int CQuotaResponse__GetParentToken(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).ParentToken;
    }

    internal static int CQuotaResponse__GetLineState(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).LineState();
    }

    internal static int CQuotaResponse__GetResponseId(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).ResponseId;
    }

    internal static ATL.AtlString* CQuotaResponse__GetResponseShortCaption(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).ShortCaption;
    }

    internal static int CQuotaResponse__GetMinimumTargetCount(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).MinimumTargetCount;
    }

    internal static double CQuotaResponse__GetMinimumTargetPercentage(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).MinimumTargetPercentage;
    }

    internal static QuotaTargetType CQuotaResponse__GetMinimumTargetType(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).MinimumTargetType;
    }

    internal static int CQuotaResponse__GetMaximumTargetCount(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).MaximumTargetCount;
    }

    internal static double CQuotaResponse__GetMaximumTargetPercentage(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).MaximumTargetPercentage;
    }

    internal static QuotaTargetType CQuotaResponse__GetMaximumTargetType(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).MaximumTargetType;
    }

    internal static short CQuotaResponse__GetPriority(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).Priority;
    }

    internal static AllowOverQuotaType CQuotaResponse__GetAllowOverQuotaType(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).AllowOverQuotaType;
    }

    internal static void CQuotaResponse__SetAllowOverQuotaType(CQuotaResponse* r, AllowOverQuotaType value)
    {
        QuotaResponseOf(r).AllowOverQuotaType = value;
    }

    internal static int CQuotaResponse__GetInterviewsCompletedCount(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).InterviewsCompletedCount;
    }

    internal static int CQuotaResponse__GetInterviewsIncompletedCount(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).InterviewsIncompletedCount;
    }

    internal static int CQuotaResponse__GetAppointmentsInQuotaCount(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).AppointmentsInQuotaCount;
    }

    internal static int CQuotaResponse__GetAppointmentsCount(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).AppointmentsCount;
    }

    internal static int CQuotaResponse__GetInterviewsRunningCount(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).InterviewsRunningCount;
    }

    internal static int CQuotaResponse__GetInterviewsObservedCount(CQuotaResponse* r, bool includeRunning)
    {
        return QuotaResponseOf(r).ObservedCount(includeRunning);
    }

    internal static int CQuotaResponse__GetAvailableContactsCount(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).AvailableContactsCount;
    }

    internal static int CQuotaResponse__GetAvailableContactsForTelephonyCount(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).AvailableContactsForTelephonyCount;
    }

    internal static int CQuotaResponse__GetAvailableContactsForWebCount(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).AvailableContactsForWebCount;
    }

    internal static int CQuotaResponse__GetMinimumToDoCount(CQuotaResponse* r, bool includeRunning, bool flag)
    {
        return QuotaResponseOf(r).MinimumToDo(includeRunning);
    }

    internal static int CQuotaResponse__GetMaximumToDoCount(CQuotaResponse* r, bool includeRunning, bool flag)
    {
        return QuotaResponseOf(r).MaximumToDo(includeRunning);
    }

    internal static int CQuotaResponse__GetMissingContacts(CQuotaResponse* r, bool includeRunning, bool flag)
    {
        return QuotaResponseOf(r).MissingContacts(includeRunning);
    }

    internal static CQuotaAllocation* CQuotaResponse__GetFaceAllocation(CQuotaResponse* r, int agentId, bool create)
    {
        return QuotaAllocationFor(QuotaResponseOf(r).Face, agentId, create);
    }

    internal static CQuotaAllocation* CQuotaResponse__GetWebAllocation(CQuotaResponse* r, int agentId, bool create)
    {
        return QuotaAllocationFor(QuotaResponseOf(r).Web, agentId, create);
    }

    internal static double getRangeMin(CQuotaResponseNumeric* r)
    {
        return NativeModel.Of<QuotaResponseNumericModel>(r).RangeMin;
    }

    internal static void setRangeMin(CQuotaResponseNumeric* r, double v)
    {
        NativeModel.Of<QuotaResponseNumericModel>(r).RangeMin = v;
    }

    internal static double getRangeMax(CQuotaResponseNumeric* r)
    {
        return NativeModel.Of<QuotaResponseNumericModel>(r).RangeMax;
    }

    internal static void setRangeMax(CQuotaResponseNumeric* r, double v)
    {
        NativeModel.Of<QuotaResponseNumericModel>(r).RangeMax = v;
    }

    internal static int CQuotaAllocation__GetMinimumTargetCount(CQuotaAllocation* a)
    {
        return QuotaAllocationOf(a).MinimumTargetCount;
    }

    internal static void CQuotaAllocation__SetMinimumTargetCount(CQuotaAllocation* a, int v)
    {
        QuotaAllocationModel m = QuotaAllocationOf(a);
        m.MinimumTargetCount = v;
        m.IsMinimumTargetPercentage = false;
    }

    internal static double CQuotaAllocation__GetMinimumTargetPercentage(CQuotaAllocation* a)
    {
        return QuotaAllocationOf(a).MinimumTargetPercentage;
    }

    internal static void CQuotaAllocation__SetMinimumTargetPercentage(CQuotaAllocation* a, double v)
    {
        QuotaAllocationModel m = QuotaAllocationOf(a);
        m.MinimumTargetPercentage = v;
        m.IsMinimumTargetPercentage = true;
    }

    internal static bool CQuotaAllocation__IsMinimumTargetPercentage(CQuotaAllocation* a)
    {
        return QuotaAllocationOf(a).IsMinimumTargetPercentage;
    }

    internal static int CQuotaAllocation__GetMaximumTargetCount(CQuotaAllocation* a)
    {
        return QuotaAllocationOf(a).MaximumTargetCount;
    }

    internal static void CQuotaAllocation__SetMaximumTargetCount(CQuotaAllocation* a, int v)
    {
        QuotaAllocationModel m = QuotaAllocationOf(a);
        m.MaximumTargetCount = v;
        m.IsMaximumTargetPercentage = false;
    }

    internal static double CQuotaAllocation__GetMaximumTargetPercentage(CQuotaAllocation* a)
    {
        return QuotaAllocationOf(a).MaximumTargetPercentage;
    }

    internal static void CQuotaAllocation__SetMaximumTargetPercentage(CQuotaAllocation* a, double v)
    {
        QuotaAllocationModel m = QuotaAllocationOf(a);
        m.MaximumTargetPercentage = v;
        m.IsMaximumTargetPercentage = true;
    }

    internal static bool CQuotaAllocation__IsMaximumTargetPercentage(CQuotaAllocation* a)
    {
        return QuotaAllocationOf(a).IsMaximumTargetPercentage;
    }

    internal static CQuotaIssue* CQuotaIssue__Construct(CQuotaIssue* p)
    {
        p->type = 0;
        p->details = 0;
        return p;
    }

    internal static void KeepQuotaNodeAlive(IQuotaNode node)
    {
        GC.KeepAlive(node);
    }
}
