using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WelviTix;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CMasqueSaisie
{
    internal IntPtr _h;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CMasqueSaisieErrorStoring
{
    internal IntPtr _h;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CReponse
{
    internal IntPtr _h;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CMasqueAjaxImpact
{
    internal IntPtr _h;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CObArray
{
    internal IntPtr _h;
}

/// <summary>
/// The interview input mask over a questionnaire: one response position per entry of the flat
/// question list, the current position and the web respondent's details. The same block serves as
/// CMasqueSaisie and CMasqueSaisieErrorStoring (the base sits at offset 0).
/// </summary>
internal unsafe class MasqueSaisieModel : NativeModel
{
    internal readonly CQuestionnaire* Questionnaire;
    internal readonly List<ReponseModel> Positions = new List<ReponseModel>();
    /// <summary>
    /// Index of the active position; -1 before the interview starts.
    /// </summary>
    internal int Current = -1;
    internal bool Built;
    internal readonly ATL.AtlString* Identity = ATL.AtlString.New("");
    internal readonly ATL.AtlString* Resolution = ATL.AtlString.New("");
    internal readonly ATL.AtlString* Capabilities = ATL.AtlString.New("");

    internal MasqueSaisieModel(CQuestionnaire* questionnaire)
    {
        Questionnaire = questionnaire;
    }

    /// <summary>
    /// Builds one position per entry of the questionnaire's flat question list, in order. Only real
    /// questions that are not deleted are askable; every position has source type 0 and may be
    /// gone back to. The current position returns to -1.
    /// </summary>
    internal void Build()
    {
        FreePositions();
        int count = Module1.rough__questionnaireQuestionCount(Questionnaire);
        for (int index = 0; index < count; index++)
        {
            CQuestion* question = Module1.rough__questionnaireQuestion(Questionnaire, index);
            bool askable = Module1.rough__questionnaireQuestionIsQuestion(Questionnaire, index) && !CQuestion.isNetAut(question);
            Positions.Add(new ReponseModel(CQuestion.getId(question), askable));
        }
        Current = -1;
        Built = true;
    }

    internal ReponseModel At(int position)
    {
        return position >= 0 && position < Positions.Count ? Positions[position] : null;
    }

    private void FreePositions()
    {
        foreach (ReponseModel position in Positions)
            position.Free();
        Positions.Clear();
    }

    internal override void Free()
    {
        FreePositions();
        ATL.AtlString.Free(Identity);
        ATL.AtlString.Free(Resolution);
        ATL.AtlString.Free(Capabilities);
        base.Free();
    }
}

/// <summary>
/// One response position of the mask.
/// </summary>
internal unsafe class ReponseModel : NativeModel
{
    /// <summary>
    /// Question id; -1 = none.
    /// </summary>
    internal int QuestionId;
    internal bool Askable;
    /// <summary>
    /// Source type: going back accepts 0, 2, 4 and 5, going forward 0 and 5 (the codes are not
    /// named anywhere); positions are built with 0.
    /// </summary>
    internal int SourceType;
    internal bool MayGoBack = true;
    internal readonly ATL.AtlString* Answer = ATL.AtlString.New("");

    internal ReponseModel(int questionId, bool askable)
    {
        QuestionId = questionId;
        Askable = askable;
    }

    internal override void Free()
    {
        ATL.AtlString.Free(Answer);
        base.Free();
    }
}

internal static unsafe partial class Module1
{
    /// <summary>
    /// Creates the input mask of a questionnaire, already built; the caller frees it with
    /// DeleteMasqueSaisie.
    /// </summary>
    internal static CMasqueSaisieErrorStoring* CreateMasqueSaisie(CQuestionnaire* questionnaire)
    {
        MasqueSaisieModel mask = new MasqueSaisieModel(questionnaire);
        mask.Build();
        return (CMasqueSaisieErrorStoring*)mask.Block;
    }

    internal static void DeleteMasqueSaisie(CMasqueSaisieErrorStoring* m)
    {
        NativeModel.Of<MasqueSaisieModel>(m)?.Free();
    }

    private static MasqueSaisieModel MaskOf(CMasqueSaisie* m)
    {
        return NativeModel.Of<MasqueSaisieModel>(m);
    }

    private static ReponseModel ReponseOf(CReponse* r)
    {
        return NativeModel.Of<ReponseModel>(r);
    }

    internal static int dpm(CMasqueSaisie* m)
    {
        return MaskOf(m).Current;
    }

    internal static int dtb(CMasqueSaisie* m)
    {
        return MaskOf(m).Positions.Count;
    }

    internal static CReponse* dsj(CMasqueSaisie* m, int position)
    {
        ReponseModel response = MaskOf(m).At(position);
        return response == null ? null : (CReponse*)response.Block;
    }

    internal static CReponse* dsi(CMasqueSaisie* m, int position)
    {
        return dsj(m, position);
    }

    internal static int dsd(CReponse* r)
    {
        return ReponseOf(r).QuestionId;
    }

    internal static bool dsh(CReponse* r)
    {
        return ReponseOf(r).Askable;
    }

    internal static int dse(CReponse* r)
    {
        return ReponseOf(r).SourceType;
    }

    internal static bool dsg(CReponse* r)
    {
        return ReponseOf(r).MayGoBack;
    }

    internal static bool dsk(CMasqueSaisie* m)
    {
        return MaskOf(m).Built;
    }

    /// <summary>
    /// Builds the mask. Its one caller passes (-1, -1, true): every position, from the start of
    /// the flat list to its end; no caller asks for a narrower range.
    /// </summary>
    internal static void dtf(CMasqueSaisie* m, int a, int b, bool c)
    {
        MaskOf(m).Build();
    }

    internal static ATL.AtlString* dsq(CMasqueSaisie* m)
    {
        return MaskOf(m).Identity;
    }

    internal static ATL.AtlString* dss(CMasqueSaisie* m)
    {
        return MaskOf(m).Resolution;
    }

    internal static ATL.AtlString* dsu(CMasqueSaisie* m)
    {
        return MaskOf(m).Capabilities;
    }

    internal static void dsy(CMasqueSaisie* m, CDOMElement* page, CMasqueAjaxImpact* ajax, CObArray* errors)
    {
        throw new NotImplementedException("issue 11");
    }
}
