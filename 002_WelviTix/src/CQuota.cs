using System;
using System.Collections.Generic;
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

    internal QuotaQuestionModel AddQuestion(int questionId, CQuotaConstants.QuotaQuestionType type, string shortcut)
    {
        QuotaQuestionModel q = new QuotaQuestionModel(Root, Token);
        q.QuestionId = questionId;
        q.QuestionType = type;
        ATL.AtlString.Set(q.Shortcut, shortcut);
        Questions.Add(q);
        return q;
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
    /// 0..7 = None, SequenceNumber, InterviewToken, RecruiterCode, SamplePoint, CATIDialingCode,
    /// Import, Closed.
    /// </summary>
    internal int ImportationType;
    /// <summary>
    /// 0..2 = None, Text, Boolean.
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
        throw new NotImplementedException("issue 6");
    }

    internal static QuotaLineState CQuota__GetLineStateSummarized(CQuota* q, int lineState, QuotaAvailableType available, bool showMissing)
    {
        throw new NotImplementedException("issue 6");
    }

    internal static QuotaLineState eck(CQuota* q, int lineState, QuotaAvailableType available, bool showMissing)
    {
        throw new NotImplementedException("issue 6");
    }

    internal static void CQuota__UpdateCountsAndPercentages(CQuota* q, int mode = -1)
    {
        throw new NotImplementedException("issue 6");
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

    internal static void ecj(CQuota* q, int token)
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

    internal static int CQuota__GetMinimumToDoCount(CQuota* q, bool flag)
    {
        throw new NotImplementedException("issue 6");
    }

    internal static int CQuota__GetMaximumToDoCount(CQuota* q, bool flag)
    {
        throw new NotImplementedException("issue 6");
    }

    internal static int CQuota__GetMissingContacts(CQuota* q, bool flag)
    {
        throw new NotImplementedException("issue 6");
    }

    internal static bool CQuota__EqualsTree(CQuota* a, CQuota* b, bool flag3, bool compareRuntimeValues)
    {
        throw new NotImplementedException("issue 6");
    }

    internal static void CQuota__RemoveResponseGroup(CQuota* q, int token)
    {
        throw new NotImplementedException("issue 6");
    }

    internal static CQuotaAllocation* ecy(CQuota* q, int agentId, bool create)
    {
        return QuotaAllocationFor(QuotaOf(q).Face, agentId, create);
    }

    internal static CQuotaAllocation* ecz(CQuota* q, int agentId, bool create)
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
        throw new NotImplementedException("issue 6");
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

    internal static int egp(CQuotaResponseSet* s)
    {
        int n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.MinimumTargetCount;
        return n;
    }

    internal static double ego(CQuotaResponseSet* s)
    {
        double n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.MinimumTargetPercentage;
        return n;
    }

    internal static int egn(CQuotaResponseSet* s)
    {
        int n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.MaximumTargetCount;
        return n;
    }

    internal static double egm(CQuotaResponseSet* s)
    {
        double n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.MaximumTargetPercentage;
        return n;
    }

    internal static int egl(CQuotaResponseSet* s)
    {
        int n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.InterviewsCompletedCount;
        return n;
    }

    internal static int egk(CQuotaResponseSet* s)
    {
        int n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.InterviewsIncompletedCount;
        return n;
    }

    internal static int egj(CQuotaResponseSet* s)
    {
        int n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.AppointmentsInQuotaCount;
        return n;
    }

    internal static int egi(CQuotaResponseSet* s)
    {
        int n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.AppointmentsCount;
        return n;
    }

    internal static int egh(CQuotaResponseSet* s)
    {
        int n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.InterviewsRunningCount;
        return n;
    }

    internal static int egg(CQuotaResponseSet* s, bool includeRunning)
    {
        int n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.ObservedCount(includeRunning);
        return n;
    }

    internal static int egf(CQuotaResponseSet* s)
    {
        int n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.AvailableContactsCount;
        return n;
    }

    internal static int ege(CQuotaResponseSet* s)
    {
        int n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.AvailableContactsForTelephonyCount;
        return n;
    }

    internal static int egd(CQuotaResponseSet* s)
    {
        int n = 0;
        foreach (QuotaResponseModel r in QuotaResponseSetOf(s))
            n += r.AvailableContactsForWebCount;
        return n;
    }

    internal static int egc(CQuotaResponseSet* s, bool includeRunning, bool flag)
    {
        throw new NotImplementedException("issue 6");
    }

    internal static int egb(CQuotaResponseSet* s, bool includeRunning, bool flag)
    {
        throw new NotImplementedException("issue 6");
    }

    internal static int ega(CQuotaResponseSet* s, bool includeRunning, bool flag)
    {
        throw new NotImplementedException("issue 6");
    }

    internal static int eer(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).Token;
    }

    internal static int eeq(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).ParentToken;
    }

    internal static int efv(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 6");
    }

    internal static int efd(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).ResponseId;
    }

    internal static ATL.AtlString* efe(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).ShortCaption;
    }

    internal static int edr(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).MinimumTargetCount;
    }

    internal static int CQuotaResponse__GetMinimumTargetCount(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).MinimumTargetCount;
    }

    internal static double ees(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).MinimumTargetPercentage;
    }

    internal static QuotaTargetType eev(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).MinimumTargetType;
    }

    internal static int edt(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).MaximumTargetCount;
    }

    internal static int CQuotaResponse__GetMaximumTargetCount(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).MaximumTargetCount;
    }

    internal static double eew(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).MaximumTargetPercentage;
    }

    internal static QuotaTargetType eey(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).MaximumTargetType;
    }

    internal static short efa(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).Priority;
    }

    internal static AllowOverQuotaType efc(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).AllowOverQuotaType;
    }

    internal static void edv(CQuotaResponse* r, AllowOverQuotaType value)
    {
        QuotaResponseOf(r).AllowOverQuotaType = value;
    }

    internal static int eff(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).InterviewsCompletedCount;
    }

    internal static int efh(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).InterviewsIncompletedCount;
    }

    internal static int efl(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).AppointmentsInQuotaCount;
    }

    internal static int efj(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).AppointmentsCount;
    }

    internal static int efn(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).InterviewsRunningCount;
    }

    internal static int efw(CQuotaResponse* r, bool includeRunning)
    {
        return QuotaResponseOf(r).ObservedCount(includeRunning);
    }

    internal static int eft(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).AvailableContactsCount;
    }

    internal static int efp(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).AvailableContactsForTelephonyCount;
    }

    internal static int efr(CQuotaResponse* r)
    {
        return QuotaResponseOf(r).AvailableContactsForWebCount;
    }

    internal static int efx(CQuotaResponse* r, bool includeRunning, bool flag)
    {
        throw new NotImplementedException("issue 6");
    }

    internal static int efy(CQuotaResponse* r, bool includeRunning, bool flag)
    {
        throw new NotImplementedException("issue 6");
    }

    internal static int efz(CQuotaResponse* r, bool includeRunning, bool flag)
    {
        throw new NotImplementedException("issue 6");
    }

    internal static CQuotaAllocation* eda(CQuotaResponse* r, int agentId, bool create)
    {
        return QuotaAllocationFor(QuotaResponseOf(r).Face, agentId, create);
    }

    internal static CQuotaAllocation* edb(CQuotaResponse* r, int agentId, bool create)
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

    internal static int eco(CQuotaAllocation* a)
    {
        return QuotaAllocationOf(a).MinimumTargetCount;
    }

    internal static void ecp(CQuotaAllocation* a, int v)
    {
        QuotaAllocationModel m = QuotaAllocationOf(a);
        m.MinimumTargetCount = v;
        m.IsMinimumTargetPercentage = false;
    }

    internal static double ecq(CQuotaAllocation* a)
    {
        return QuotaAllocationOf(a).MinimumTargetPercentage;
    }

    internal static void ecr(CQuotaAllocation* a, double v)
    {
        QuotaAllocationModel m = QuotaAllocationOf(a);
        m.MinimumTargetPercentage = v;
        m.IsMinimumTargetPercentage = true;
    }

    internal static bool ecs(CQuotaAllocation* a)
    {
        return QuotaAllocationOf(a).IsMinimumTargetPercentage;
    }

    internal static int ect(CQuotaAllocation* a)
    {
        return QuotaAllocationOf(a).MaximumTargetCount;
    }

    internal static void ecu(CQuotaAllocation* a, int v)
    {
        QuotaAllocationModel m = QuotaAllocationOf(a);
        m.MaximumTargetCount = v;
        m.IsMaximumTargetPercentage = false;
    }

    internal static double ecv(CQuotaAllocation* a)
    {
        return QuotaAllocationOf(a).MaximumTargetPercentage;
    }

    internal static void ecw(CQuotaAllocation* a, double v)
    {
        QuotaAllocationModel m = QuotaAllocationOf(a);
        m.MaximumTargetPercentage = v;
        m.IsMaximumTargetPercentage = true;
    }

    internal static bool ecx(CQuotaAllocation* a)
    {
        return QuotaAllocationOf(a).IsMaximumTargetPercentage;
    }

    internal static CQuotaIssue* eam(CQuotaIssue* p)
    {
        p->type = 0;
        p->details = 0;
        return p;
    }

    internal static void cwc(IQuotaNode node)
    {
        GC.KeepAlive(node);
    }
}
