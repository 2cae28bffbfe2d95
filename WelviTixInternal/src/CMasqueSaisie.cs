using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using Scripts;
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
        int count = Module1.CQuestionnaire__GetQuestionCount(Questionnaire);
        for (int index = 0; index < count; index++)
        {
            CQuestion* question = Module1.CQuestionnaire__GetQuestion(Questionnaire, index);
            bool askable = Module1.CQuestionnaire__IsQuestionAt(Questionnaire, index) && !CQuestion.isNetAut(question);
            Positions.Add(new ReponseModel(CQuestion.getId(question), askable));
        }
        Current = -1;
        Built = true;
    }

    internal ReponseModel At(int position)
    {
        return position >= 0 && position < Positions.Count ? Positions[position] : null;
    }

    private QuestionnaireModel Survey
    {
        get { return NativeModel.Of<QuestionnaireModel>(Questionnaire); }
    }

    /// <summary>
    /// The position of the question with that shortcut, or null.
    /// </summary>
    internal ReponseModel Position(string shortcut)
    {
        QuestionModel question = Survey.Question(shortcut);
        return question == null ? null : Positions.Find(x => x.QuestionId == question.Id);
    }

    /// <summary>
    /// The answer to the question with that shortcut, as scripts read it: null when there is none.
    /// </summary>
    internal object ValueOf(string shortcut)
    {
        ReponseModel position = Position(shortcut);
        string answer = position == null ? "" : ATL.AtlString.Get(position.Answer);
        return answer.Length == 0 ? null : answer;
    }

    private void Assign(string shortcut, object value)
    {
        ReponseModel position = Position(shortcut);
        if (position != null)
            ATL.AtlString.Set(position.Answer, Convert.ToString(value, CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// The positions still to ask of an element: its own question's and, for a page, those of the
    /// questions it holds, as Interview.GetPage finds a question's page (the element the question
    /// names, else the page whose owner is the question's owner).
    /// </summary>
    internal List<ReponseModel> Shown(DOMElementModel element)
    {
        QuestionnaireModel survey = Survey;
        return Positions.FindAll(x =>
        {
            QuestionModel question = survey.Question(x.QuestionId);
            return x.Askable && (x.SourceType == 0 || x.SourceType == ReponseModel.Asked) && (x.QuestionId == element.QuestionId
                || (question.IdeBlocFus != -1 ? question.IdeBlocFus == element.Id : element.Type == CDOMElement.Type.Block && question.OwnerId == element.QuestionId));
        });
    }

    /// <summary>
    /// Fires, in order, the routings that start at the questions of the positions, those that run
    /// before them or those that run after them, each action when its condition holds: skip
    /// (codes 1 and 13, 1 discarding the answer), ask (8), set value (5 and 18, 18 skipping the
    /// question; the else value when the condition fails), abandon (3) and goto (15). Gives the
    /// position an abandon (the end) or a goto leads to, which ends the firing; null otherwise. A
    /// script error is added to errors and its routing passed over.
    /// </summary>
    internal int? Route(List<ReponseModel> positions, bool before, ObArrayModel errors)
    {
        QuestionnaireModel survey = Survey;
        List<FiltreModel> routings = positions.SelectMany(position => survey.Filters.Where(x => !x.IsDeleted && x.StartType == RoutingStartType.Question
            && x.StartQuestionId == position.QuestionId && (before ? x.IsBefore : x.IsAfter)).OrderBy(x => x.Position)).ToList();
        foreach (FiltreModel routing in routings)
        {
            try
            {
                bool holds = ScriptInterpreter.EvaluateCondition(ATL.AtlString.Get(routing.Condition), ValueOf);
                List<ReponseModel> targets = routing.Targets.Where(x => x.Type == RoutingTargetType.Question)
                    .Select(target => Positions.Find(x => x.QuestionId == target.Id)).Where(x => x != null).ToList();
                if (!holds && routing.ActionType != 5 && routing.ActionType != 18)
                    continue;
                switch (routing.ActionType)
                {
                    case 1:
                    case 13:
                        foreach (ReponseModel target in targets)
                        {
                            target.SourceType = ReponseModel.Skipped;
                            if (routing.ActionType == 1)
                                ATL.AtlString.Set(target.Answer, "");
                        }
                        break;
                    case 8:
                        foreach (ReponseModel target in targets)
                            target.SourceType = ReponseModel.Asked;
                        break;
                    case 5:
                    case 18:
                        string value = ATL.AtlString.Get(holds ? routing.Parameter1 : routing.Parameter2);
                        foreach (ReponseModel target in value.Length > 0 ? targets : new List<ReponseModel>())
                        {
                            ScriptInterpreter.RunStatements(ATL.AtlString.Get(survey.Question(target.QuestionId).Alias) + " = " + value, ValueOf, Assign);
                            if (routing.ActionType == 18)
                                target.SourceType = ReponseModel.Skipped;
                        }
                        break;
                    case 3:
                        return Positions.Count;
                    case 15:
                        if (targets.Count > 0)
                            return Positions.IndexOf(targets[0]);
                        break;
                }
            }
            catch (ScriptException e)
            {
                errors.Items.Add(new Error { Type = ErrorType.Script, Source = ATL.AtlString.Get(routing.Name), StartingPosition = e.Position, ExtraDescription = e.Message });
            }
        }
        return null;
    }

    /// <summary>
    /// The saved interview: the mask's fields and its positions.
    /// </summary>
    internal XElement ToXml()
    {
        return NativeFields.Write(new XElement("Interview", Positions.Select(x => NativeFields.Write(new XElement("Position"), x))), this);
    }

    /// <summary>
    /// Reads a saved interview back onto the built mask, each position onto the one of its question.
    /// </summary>
    internal void FromXml(XElement interview)
    {
        NativeFields.Read(interview, this);
        foreach (XElement saved in interview.Elements())
        {
            ReponseModel position = Positions.Find(x => x.QuestionId == (int)saved.Attribute("QuestionId"));
            if (position != null)
                NativeFields.Read(saved, position);
        }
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
    /// named anywhere); positions are built with 0, a skip routing sets Skipped and an ask routing
    /// Asked.
    /// </summary>
    internal int SourceType;
    internal const int Skipped = 1, Asked = 5;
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

/// <summary>
/// The interview's error list (CObArray): the errors since the last move.
/// </summary>
internal class ObArrayModel : NativeModel
{
    internal readonly List<IError> Items = new List<IError>();
}

internal unsafe partial class QuestionnaireModel
{
    /// <summary>
    /// A survey without pages gets one per top-level question: a page element whose owner is that
    /// question, which owns the question and every question under it.
    /// </summary>
    internal void AddDefaultPages()
    {
        if (Elements.Any(x => x.Type == CDOMElement.Type.Block))
            return;
        int owner = -1;
        foreach (QuestionModel question in Questions)
        {
            if (question.Position == 0)
                Elements.Add(new DOMElementModel { Id = Elements.Select(x => x.Id).DefaultIfEmpty(0).Max() + 1, Type = CDOMElement.Type.Block, QuestionId = owner = question.Id });
            question.OwnerId = owner;
        }
    }
}

internal static unsafe partial class Module1
{
    /// <summary>
    /// Creates the input mask of a questionnaire, already built; the caller frees it with
    /// DeleteMasqueSaisie. A survey without pages gets its default pages first.
    /// </summary>
    internal static CMasqueSaisieErrorStoring* CreateMasqueSaisie(CQuestionnaire* questionnaire)
    {
        NativeModel.Of<QuestionnaireModel>(questionnaire).AddDefaultPages();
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

    internal static int CMasqueSaisie__GetCurrentPosition(CMasqueSaisie* m)
    {
        return MaskOf(m).Current;
    }

    internal static int CMasqueSaisie__GetPositionCount(CMasqueSaisie* m)
    {
        return MaskOf(m).Positions.Count;
    }

    internal static CReponse* CMasqueSaisie__GetResponseAt(CMasqueSaisie* m, int position)
    {
        ReponseModel response = MaskOf(m).At(position);
        return response == null ? null : (CReponse*)response.Block;
    }

    internal static CReponse* CMasqueSaisie__GetResponseAtForPage(CMasqueSaisie* m, int position)
    {
        return CMasqueSaisie__GetResponseAt(m, position);
    }

    internal static int CReponse__GetQuestionId(CReponse* r)
    {
        return ReponseOf(r).QuestionId;
    }

    internal static bool CReponse__IsAskable(CReponse* r)
    {
        return ReponseOf(r).Askable;
    }

    internal static int CReponse__GetSourceType(CReponse* r)
    {
        return ReponseOf(r).SourceType;
    }

    internal static bool CReponse__MayGoBack(CReponse* r)
    {
        return ReponseOf(r).MayGoBack;
    }

    internal static bool CMasqueSaisie__IsBuilt(CMasqueSaisie* m)
    {
        return MaskOf(m).Built;
    }

    /// <summary>
    /// Builds the mask. Its one caller passes (-1, -1, true): every position, from the start of
    /// the flat list to its end; no caller asks for a narrower range.
    /// </summary>
    internal static void CMasqueSaisie__Build(CMasqueSaisie* m, int a, int b, bool c)
    {
        MaskOf(m).Build();
    }

    internal static ATL.AtlString* CMasqueSaisie__GetIdentity(CMasqueSaisie* m)
    {
        return MaskOf(m).Identity;
    }

    internal static ATL.AtlString* CMasqueSaisie__GetResolution(CMasqueSaisie* m)
    {
        return MaskOf(m).Resolution;
    }

    internal static ATL.AtlString* CMasqueSaisie__GetCapabilities(CMasqueSaisie* m)
    {
        return MaskOf(m).Capabilities;
    }

    /// <summary>
    /// Prepares the page for display: fires the routings that run before its questions, whose
    /// script errors go to errors; an abandon or a goto among them moves the current position. No
    /// caller passes an ajax impact.
    /// </summary>
    internal static void CMasqueSaisie__PreparePage(CMasqueSaisie* m, CDOMElement* page, CMasqueAjaxImpact* ajax, CObArray* errors)
    {
        MasqueSaisieModel mask = MaskOf(m);
        int? jump = mask.Route(mask.Shown(NativeModel.Of<DOMElementModel>(page)), true, NativeModel.Of<ObArrayModel>(errors));
        if (jump != null)
            mask.Current = jump.Value;
    }
}
