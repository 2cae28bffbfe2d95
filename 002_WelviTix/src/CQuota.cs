using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WelviTix;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
public unsafe struct CQuota
{
    internal IntPtr _h;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
public unsafe struct CQuotaQuestion
{
    internal IntPtr _h;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
public unsafe struct CQuotaQuestionSet
{
    internal IntPtr _h;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
public unsafe struct CQuotaResponseSet
{
    internal IntPtr _h;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
public unsafe struct CQuotaResponse
{
    internal IntPtr _h;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
public unsafe struct CQuotaResponseNumeric
{
    internal IntPtr _h;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
public unsafe struct CQuotaResponseGroup
{
    internal IntPtr _h;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
public unsafe struct CQuotaAllocation
{
    internal IntPtr _h;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct CQuotaIssue
{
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

internal unsafe class QuotaModel : NativeModel
{
}

internal static unsafe partial class Module1
{
    internal static ATL.AtlString* getName(CQuotaResponseGroup* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuota__GetLineState(CQuota* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static QuotaLineState CQuota__GetLineStateSummarized(CQuota* q, int lineState, QuotaAvailableType available, bool showMissing)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static QuotaLineState eck(CQuota* q, int lineState, QuotaAvailableType available, bool showMissing)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void CQuota__UpdateCountsAndPercentages(CQuota* q, int mode = -1)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuota__GetRevision(CQuota* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool CQuota__GetIncludeRunningInterviews(CQuota* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void CQuota__SetIncludeRunningInterviews(CQuota* q, bool value)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CQuotaConstants.InterviewQuotaType CQuota__GetInterviewQuotaType(CQuota* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void CQuota__SetInterviewQuotaType(CQuota* q, CQuotaConstants.InterviewQuotaType t)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool CQuota__GetTrackChanges(CQuota* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void CQuota__SetTrackChanges(CQuota* q, bool value)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void CQuota__ResetChanges(CQuota* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void ecj(CQuota* q, int token)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuota__GetMinimumTargetCount(CQuota* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuota__GetMaximumTargetCount(CQuota* q, bool flag)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static double CQuota__GetMaximumTargetPercentage(CQuota* q, bool flag)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static QuotaTargetType CQuota__GetMaximumTargetType(CQuota* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuota__GetInterviewsCompletedCount(CQuota* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuota__GetInterviewsIncompletedCount(CQuota* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuota__GetAppointmentsInQuotaCount(CQuota* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuota__GetAppointmentsCount(CQuota* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuota__GetInterviewsRunningCount(CQuota* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuota__GetInterviewsObservedCount(CQuota* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuota__GetAvailableContactsCount(CQuota* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuota__GetAvailableContactsForTelephonyCount(CQuota* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuota__GetAvailableContactsForWebCount(CQuota* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuota__GetMinimumToDoCount(CQuota* q, bool flag)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuota__GetMaximumToDoCount(CQuota* q, bool flag)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuota__GetMissingContacts(CQuota* q, bool flag)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool CQuota__EqualsTree(CQuota* a, CQuota* b, bool flag3, bool compareRuntimeValues)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void CQuota__RemoveResponseGroup(CQuota* q, int token)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CQuotaAllocation* ecy(CQuota* q, int agentId, bool create)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CQuotaAllocation* ecz(CQuota* q, int agentId, bool create)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuotaQuestion__GetToken(CQuotaQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuotaQuestion__GetParentToken(CQuotaQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuotaQuestion__GetLineState(CQuotaQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuotaQuestion__GetQuestionId(CQuotaQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CQuotaConstants.QuotaQuestionType CQuotaQuestion__GetQuestionType(CQuotaQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static ATL.AtlString* CQuotaQuestion__GetQuestionShortcut(CQuotaQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static ATL.AtlString* CQuotaQuestion__GetQuestionImport(CQuotaQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuotaQuestion__GetQuestionImportationType(CQuotaQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuotaQuestion__GetQuestionClosedImportationType(CQuotaQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuotaQuestionSet__GetLength(CQuotaQuestionSet* s)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CQuotaQuestion* CQuotaQuestionSet__Get(CQuotaQuestionSet* s, int index)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void CQuotaQuestionSet__Clear(CQuotaQuestionSet* s)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int egp(CQuotaResponseSet* s)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static double ego(CQuotaResponseSet* s)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int egn(CQuotaResponseSet* s)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static double egm(CQuotaResponseSet* s)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int egl(CQuotaResponseSet* s)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int egk(CQuotaResponseSet* s)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int egj(CQuotaResponseSet* s)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int egi(CQuotaResponseSet* s)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int egh(CQuotaResponseSet* s)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int egg(CQuotaResponseSet* s, bool includeRunning)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int egf(CQuotaResponseSet* s)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int ege(CQuotaResponseSet* s)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int egd(CQuotaResponseSet* s)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int egc(CQuotaResponseSet* s, bool includeRunning, bool flag)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int egb(CQuotaResponseSet* s, bool includeRunning, bool flag)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int ega(CQuotaResponseSet* s, bool includeRunning, bool flag)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int eer(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int eeq(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int efv(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int efd(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static ATL.AtlString* efe(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int edr(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuotaResponse__GetMinimumTargetCount(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static double ees(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static QuotaTargetType eev(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int edt(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int CQuotaResponse__GetMaximumTargetCount(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static double eew(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static QuotaTargetType eey(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static short efa(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static AllowOverQuotaType efc(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void edv(CQuotaResponse* r, AllowOverQuotaType value)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int eff(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int efh(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int efl(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int efj(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int efn(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int efw(CQuotaResponse* r, bool includeRunning)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int eft(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int efp(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int efr(CQuotaResponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int efx(CQuotaResponse* r, bool includeRunning, bool flag)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int efy(CQuotaResponse* r, bool includeRunning, bool flag)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int efz(CQuotaResponse* r, bool includeRunning, bool flag)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CQuotaAllocation* eda(CQuotaResponse* r, int agentId, bool create)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CQuotaAllocation* edb(CQuotaResponse* r, int agentId, bool create)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static double getRangeMin(CQuotaResponseNumeric* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void setRangeMin(CQuotaResponseNumeric* r, double v)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static double getRangeMax(CQuotaResponseNumeric* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void setRangeMax(CQuotaResponseNumeric* r, double v)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int eco(CQuotaAllocation* a)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void ecp(CQuotaAllocation* a, int v)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static double ecq(CQuotaAllocation* a)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void ecr(CQuotaAllocation* a, double v)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool ecs(CQuotaAllocation* a)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int ect(CQuotaAllocation* a)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void ecu(CQuotaAllocation* a, int v)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static double ecv(CQuotaAllocation* a)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void ecw(CQuotaAllocation* a, double v)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool ecx(CQuotaAllocation* a)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CQuotaIssue* eam(CQuotaIssue* p)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void cwc(IQuotaNode node)
    {
        throw new NotImplementedException("issue 3");
    }
}
