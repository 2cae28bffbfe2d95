/*
 * Gives native code a view of a questionnaire routing rule: a CFiltre pointer is resolved through
 * NativeModel.Of<FiltreModel> to the managed FiltreModel that holds the rule's fields, and the
 * Module1 CFiltre__ functions read or write those fields through it. The text fields are AtlString
 * pointers allocated when the model is created and handed out as they are, so whatever a caller
 * writes through them lands in the model. Caption tables are created per caption type on first
 * request. Free releases the captions, then the four strings, then the base record, after which
 * none of the handed-out pointers may be used.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WelviTix;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CFiltre
{
    internal IntPtr _h;
}

/// <summary>
/// A routing rule of the questionnaire (QuestionnaireModel.Filters).
/// </summary>
internal unsafe class FiltreModel : RecordModel
{
    /// <summary>
    /// StartQuestionId is -1 until a start question is set; both fields are stored exactly as
    /// given, with no range check.
    /// </summary>
    internal int StartQuestionId = -1, Position;
    internal bool IsRunIfNotAsked, IsBefore, IsDuring, IsAfter, IsEdits, IsOnError;
    internal RoutingStartType StartType;
    internal RoutingConditionType ConditionType;

    /// <summary>
    /// The action-type code, 1..24; Routing.ActionParameters and Captions switch on it.
    /// </summary>
    internal int ActionType = 1;

    /// <summary>
    /// Action 4: the script is edited in the GUI (no Script parameter).
    /// </summary>
    internal bool IsGuiMode;

    /// <summary>
    /// Action 2: the message blocks the interview.
    /// </summary>
    internal bool IsBlocking;
    /// <summary>
    /// Each model allocates its own string slots once, in the initializers; the readonly pointers
    /// never change, and Free releases them.
    /// </summary>
    internal readonly ATL.AtlString* Name = ATL.AtlString.New("");
    internal readonly ATL.AtlString* Condition = ATL.AtlString.New("");

    /// <summary>
    /// The two text parameters of the action, by ActionType: 3 ResultCode/SubResultCode, 4 and 24
    /// Script, 5 and 18 Value/ElseValue, 6 Database/Query, 7 Path/Parameters, 11 and 23 Order,
    /// 19 FilePrefix.
    /// </summary>
    internal readonly ATL.AtlString* Parameter1 = ATL.AtlString.New("");
    internal readonly ATL.AtlString* Parameter2 = ATL.AtlString.New("");

    /// <summary>
    /// The targets of the action, each a type and an id.
    /// </summary>
    internal readonly List<(RoutingTargetType Type, int Id)> Targets = new List<(RoutingTargetType, int)>();

    /// <summary>
    /// The captions per language of each caption type that was used: the message of action 2 and
    /// the mail fields of action 10.
    /// </summary>
    internal readonly Dictionary<RoutingCaptionType, Dictionary<int, IntPtr>> Captions = new Dictionary<RoutingCaptionType, Dictionary<int, IntPtr>>();

    /// <summary>
    /// Returns the per-language caption table for one caption type, creating and storing an empty
    /// one on the first request. A second call with the same type returns the same dictionary, so
    /// the caller's additions persist in Captions.
    /// </summary>
    internal Dictionary<int, IntPtr> Caption(RoutingCaptionType type)
    {
        // Even a call that adds nothing leaves an empty table behind, which Free still passes to
        // NativeCaptions.Free.
        if (!Captions.TryGetValue(type, out Dictionary<int, IntPtr> texts))
            Captions[type] = texts = new Dictionary<int, IntPtr>();
        return texts;
    }

    /// <summary>
    /// Releases the caption tables first, then the four strings, and calls base.Free last. Every
    /// string pointer handed out by the getters below is invalid after this.
    /// </summary>
    internal override void Free()
    {
        foreach (Dictionary<int, IntPtr> texts in Captions.Values)
            NativeCaptions.Free(texts);
        ATL.AtlString.Free(Name);
        ATL.AtlString.Free(Condition);
        ATL.AtlString.Free(Parameter1);
        ATL.AtlString.Free(Parameter2);
        base.Free();
    }
}

internal static unsafe partial class Module1
{
    /// <summary>
    /// Every accessor below resolves its pointer here and uses the result without a check, so f
    /// must belong to a live FiltreModel.
    /// </summary>
    private static FiltreModel FiltreOf(CFiltre* f)
    {
        return NativeModel.Of<FiltreModel>(f);
    }

    /// <summary>
    /// Reads the same IsDeleted flag as CFiltre__IsDeleted.
    /// </summary>
    internal static bool CFiltre__IsDeletedForRoutings(CFiltre* f)
    {
        return FiltreOf(f).IsDeleted;
    }

    internal static int CFiltre__GetId(CFiltre* f)
    {
        return FiltreOf(f).Id;
    }

    internal static int CFiltre__GetCreatedBy(CFiltre* f)
    {
        return FiltreOf(f).CreatedBy;
    }

    internal static int CFiltre__GetUpdatedBy(CFiltre* f)
    {
        return FiltreOf(f).UpdatedBy;
    }

    internal static int CFiltre__GetDeletedBy(CFiltre* f)
    {
        return FiltreOf(f).DeletedBy;
    }

    internal static bool CFiltre__IsDeleted(CFiltre* f)
    {
        return FiltreOf(f).IsDeleted;
    }

    /// <summary>
    /// Returns the model's own slot, not a copy: a caller that sets this string renames the rule.
    /// </summary>
    internal static ATL.AtlString* CFiltre__GetName(CFiltre* f)
    {
        return FiltreOf(f).Name;
    }

    internal static int CFiltre__GetStartQuestionId(CFiltre* f)
    {
        return FiltreOf(f).StartQuestionId;
    }

    /// <summary>
    /// The id is not checked against the questionnaire's questions; any int is stored.
    /// </summary>
    internal static void CFiltre__SetStartQuestionId(CFiltre* f, int questionId)
    {
        FiltreOf(f).StartQuestionId = questionId;
    }

    internal static int CFiltre__GetPosition(CFiltre* f)
    {
        return FiltreOf(f).Position;
    }

    internal static void CFiltre__SetPosition(CFiltre* f, int position)
    {
        FiltreOf(f).Position = position;
    }

    /// <summary>
    /// Shared with the model in the same way as the name, so editing it changes the rule's
    /// condition.
    /// </summary>
    internal static ATL.AtlString* CFiltre__GetCondition(CFiltre* f)
    {
        return FiltreOf(f).Condition;
    }

    internal static bool CFiltre__IsRunIfNotAsked(CFiltre* f)
    {
        return FiltreOf(f).IsRunIfNotAsked;
    }

    internal static void CFiltre__SetRunIfNotAsked(CFiltre* f, bool value)
    {
        FiltreOf(f).IsRunIfNotAsked = value;
    }

    internal static bool CFiltre__IsBefore(CFiltre* f)
    {
        return FiltreOf(f).IsBefore;
    }

    internal static void CFiltre__SetBefore(CFiltre* f, bool value)
    {
        FiltreOf(f).IsBefore = value;
    }

    internal static bool CFiltre__IsDuring(CFiltre* f)
    {
        return FiltreOf(f).IsDuring;
    }

    internal static void CFiltre__SetDuring(CFiltre* f, bool value)
    {
        FiltreOf(f).IsDuring = value;
    }

    internal static bool CFiltre__IsAfter(CFiltre* f)
    {
        return FiltreOf(f).IsAfter;
    }

    internal static void CFiltre__SetAfter(CFiltre* f, bool value)
    {
        FiltreOf(f).IsAfter = value;
    }

    internal static bool CFiltre__IsEdits(CFiltre* f)
    {
        return FiltreOf(f).IsEdits;
    }

    internal static void CFiltre__SetEdits(CFiltre* f, bool value)
    {
        FiltreOf(f).IsEdits = value;
    }

    /// <summary>
    /// ActionType starts at 1, and none of these accessors changes it.
    /// </summary>
    internal static int CFiltre__GetActionType(CFiltre* f)
    {
        return FiltreOf(f).ActionType;
    }

    internal static bool CFiltre__IsGuiMode(CFiltre* f)
    {
        return FiltreOf(f).IsGuiMode;
    }

    internal static bool CFiltre__IsBlocking(CFiltre* f)
    {
        return FiltreOf(f).IsBlocking;
    }

    /// <summary>
    /// Both parameter getters return the model's own slots; what each one means depends on
    /// ActionType.
    /// </summary>
    internal static ATL.AtlString* CFiltre__GetActionParameter1(CFiltre* f)
    {
        return FiltreOf(f).Parameter1;
    }

    internal static ATL.AtlString* CFiltre__GetActionParameter2(CFiltre* f)
    {
        return FiltreOf(f).Parameter2;
    }
}
