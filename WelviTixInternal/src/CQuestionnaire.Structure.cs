using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using WelviTix;

internal unsafe partial class QuestionModel
{
    internal static readonly Action<QuestionModel, int> SetLevel = (x, level) => x.Position = (short)level;

    /// <summary>
    /// A question the interview asks, as opposed to chapters, loops, bundles and triggers, which
    /// hold or run other questions.
    /// </summary>
    internal bool IsAsked
    {
        get { return !IsValidated && Type >= QuestionType.Single && Type <= QuestionType.DateTime; }
    }
}

internal unsafe partial class ResponseModel
{
    internal static readonly Action<ResponseModel, int> SetLevel = (x, level) => x.Code = (short)level;
}

/// <summary>
/// The edits of a flat tree: an entry moves with its subtree. Each checks all first and changes
/// nothing when it fails.
/// </summary>
internal static partial class FlatTree
{
    /// <summary>
    /// The item and the entries under it.
    /// </summary>
    internal static List<T> Subtree<T>(List<T> list, T item, Func<T, int> level) where T : class
    {
        int index = list.IndexOf(item), end = index + 1;
        while (end < list.Count && level(list[end]) > level(item))
            end++;
        return list.GetRange(index, end - index);
    }

    /// <summary>
    /// The items in list order, without those under another of them (they go with it).
    /// </summary>
    private static List<T> Roots<T>(List<T> list, IEnumerable<T> items, Func<T, int> level) where T : class
    {
        List<T> roots = new List<T>();
        foreach (T item in items.Distinct().OrderBy(x => list.IndexOf(x)))
        {
            if (!roots.Any(x => Subtree(list, x, level).Contains(item)))
                roots.Add(item);
        }
        return roots;
    }

    /// <summary>
    /// Puts a subtree, out of the list, back as parent's child at position (out of range: the last).
    /// </summary>
    private static void Place<T>(List<T> list, List<T> block, T parent, int position, Func<T, int> level, Action<T, int> setLevel) where T : class
    {
        int delta = (parent == null ? 0 : level(parent) + 1) - level(block[0]);
        foreach (T x in block)
            setLevel(x, level(x) + delta);
        Link(list, block[0], parent, position, level);
        list.InsertRange(list.IndexOf(block[0]) + 1, block.Skip(1));
    }

    /// <summary>
    /// Moves the items, in list order, to be parent's children from position on; the position
    /// counts the children that stay.
    /// </summary>
    internal static ErrorType? Move<T>(List<T> list, IEnumerable<T> items, T parent, int position, Func<T, int> level, Action<T, int> setLevel) where T : class
    {
        List<T> roots = Roots(list, items, level);
        if (parent != null && roots.Any(x => Subtree(list, x, level).Contains(parent)))
            return ErrorType.UnableToMoveQuestionsOrElements;
        if ((uint)position > (uint)Children(list, parent, level).Except(roots).Count())
            return ErrorType.InvalidQuestionPosition;
        List<List<T>> blocks = roots.Select(x => Subtree(list, x, level)).ToList();
        list.RemoveAll(x => blocks.Any(block => block.Contains(x)));
        foreach (List<T> block in blocks)
            Place(list, block, parent, position++, level, setLevel);
        return null;
    }

    /// <summary>
    /// Each item becomes the last child of its previous sibling.
    /// </summary>
    internal static ErrorType? Indent<T>(List<T> list, IEnumerable<T> items, Func<T, int> level, Action<T, int> setLevel) where T : class
    {
        List<T> roots = Roots(list, items, level);
        if (roots.Any(x => Sibling(list, x, level, -1) == null))
            return ErrorType.UnableToIndentQuestionsOrElements;
        foreach (T x in roots.SelectMany(root => Subtree(list, root, level)).ToList())
            setLevel(x, level(x) + 1);
        return null;
    }

    /// <summary>
    /// Each item becomes the next sibling of its parent; its later siblings stay with the parent.
    /// </summary>
    internal static ErrorType? Unindent<T>(List<T> list, IEnumerable<T> items, Func<T, int> level, Action<T, int> setLevel) where T : class
    {
        List<T> roots = Roots(list, items, level);
        if (roots.Any(x => Parent(list, x, level) == null))
            return ErrorType.UnableToUnindentQuestionsOrElements;
        for (int i = roots.Count - 1; i >= 0; i--)
        {
            T parent = Parent(list, roots[i], level);
            int position = Position(list, parent, level) + 1;
            List<T> block = Subtree(list, roots[i], level);
            list.RemoveRange(list.IndexOf(roots[i]), block.Count);
            Place(list, block, Parent(list, parent, level), position, level, setLevel);
        }
        return null;
    }
}

/// <summary>
/// Structure edits: the entities an edit touched are those whose place changed (Changed against
/// a Shape taken before); the questions and responses among them are remembered as moved until
/// their positions are saved.
/// </summary>
internal unsafe partial class QuestionnaireModel
{
    internal readonly HashSet<int> MovedQuestions = new HashSet<int>();
    internal readonly HashSet<int> MovedResponses = new HashSet<int>();

    /// <summary>
    /// The place of every question (parent, position, page), response (parent, position),
    /// element (parent, position, type, deleted) and routing (start, position).
    /// </summary>
    internal Dictionary<NativeModel, object> Shape()
    {
        Dictionary<NativeModel, object> shape = new Dictionary<NativeModel, object>();
        foreach (QuestionModel question in Questions)
        {
            shape[question] = (FlatTree.Parent(Questions, question, QuestionModel.Level), FlatTree.Position(Questions, question, QuestionModel.Level), PageOf(question));
            foreach (ResponseModel response in question.Responses)
                shape[response] = (FlatTree.Parent(question.Responses, response, ResponseModel.Level), FlatTree.Position(question.Responses, response, ResponseModel.Level));
        }
        foreach (DOMElementModel element in Elements)
            shape[element] = (element.Parent, element.Position, element.Type, element.IsDeleted);
        foreach (FiltreModel routing in Filters)
            shape[routing] = (routing.StartType, routing.StartQuestionId, routing.Position);
        return shape;
    }

    internal List<NativeModel> Changed(Dictionary<NativeModel, object> before)
    {
        object was;
        List<NativeModel> changed = Shape().Where(x => !before.TryGetValue(x.Key, out was) || !Equals(was, x.Value)).Select(x => x.Key).ToList();
        MovedQuestions.UnionWith(changed.OfType<QuestionModel>().Select(x => x.Id));
        MovedResponses.UnionWith(changed.OfType<ResponseModel>().Select(x => x.Id));
        return changed;
    }

    /// <summary>
    /// The questions with those ids, or null when an id names none.
    /// </summary>
    private List<QuestionModel> QuestionsOf(IEnumerable<int> ids)
    {
        List<QuestionModel> questions = ids.Select(x => Question(x)).ToList();
        return questions.Contains(null) ? null : questions;
    }

    internal ErrorType? MoveQuestions(IEnumerable<int> ids, int parentId, int position)
    {
        List<QuestionModel> questions = QuestionsOf(ids);
        QuestionModel parent = Question(parentId);
        if (questions == null || (parent == null && parentId != -1))
            return ErrorType.InvalidQuestionId;
        return FlatTree.Move(Questions, questions, parent, position, QuestionModel.Level, QuestionModel.SetLevel);
    }

    internal ErrorType? IndentQuestions(IEnumerable<int> ids)
    {
        List<QuestionModel> questions = QuestionsOf(ids);
        return questions == null ? ErrorType.InvalidQuestionId : FlatTree.Indent(Questions, questions, QuestionModel.Level, QuestionModel.SetLevel);
    }

    internal ErrorType? UnindentQuestions(IEnumerable<int> ids)
    {
        List<QuestionModel> questions = QuestionsOf(ids);
        return questions == null ? ErrorType.InvalidQuestionId : FlatTree.Unindent(Questions, questions, QuestionModel.Level, QuestionModel.SetLevel);
    }

    /// <summary>
    /// Moves the routings, in the order given, to the routings of the start (type and question)
    /// from position on, counting those that stay, and renumbers the routings of every start they
    /// left or joined.
    /// </summary>
    internal ErrorType? MoveRoutings(IEnumerable<int> ids, RoutingStartType startType, int startQuestionId, int position)
    {
        List<FiltreModel> moved = ids.Select(id => Filters.Find(x => !x.IsDeleted && x.Id == id)).ToList();
        if (moved.Contains(null))
            return ErrorType.InvalidRoutingId;
        if (startType == RoutingStartType.Question && Question(startQuestionId) == null)
            return ErrorType.InvalidQuestionId;
        List<FiltreModel> target = RoutingsOf(startType, startQuestionId).Except(moved).ToList();
        if ((uint)position > (uint)target.Count)
            return ErrorType.InvalidRoutingPosition;
        List<(RoutingStartType, int)> starts = moved.Select(x => (x.StartType, x.StartQuestionId)).Distinct().ToList();
        target.InsertRange(position, moved);
        foreach (FiltreModel routing in moved)
        {
            routing.StartType = startType;
            routing.StartQuestionId = startQuestionId;
        }
        foreach ((RoutingStartType Type, int QuestionId) start in starts)
            Renumber(RoutingsOf(start.Type, start.QuestionId));
        Renumber(target);
        return null;
    }

    private List<FiltreModel> RoutingsOf(RoutingStartType startType, int startQuestionId)
    {
        return Filters.Where(x => !x.IsDeleted && x.StartType == startType && x.StartQuestionId == startQuestionId).OrderBy(x => x.Position).ToList();
    }

    private static void Renumber(List<FiltreModel> routings)
    {
        for (int i = 0; i < routings.Count; i++)
            routings[i].Position = i;
    }

    private static ISurveyIntegrityError Fault(SurveyIntegrityErrorType type, SurveyIntegrityErrorSeverity severity, int id, string name, int parentId = -1, string parentName = null)
    {
        ISurveyIntegrityError error = new SurveyIntegrityError { Type = type, ObjectId = id, ObjectName = name, ObjectParentId = parentId, ObjectParentName = parentName };
        error.Severity = severity;
        return error;
    }

    /// <summary>
    /// The faults of the questions not deleted: shortcuts, captions in the default language,
    /// loops, responses, response counts and numeric limits, and links.
    /// </summary>
    internal List<ISurveyIntegrityError> CheckQuestions()
    {
        List<ISurveyIntegrityError> errors = new List<ISurveyIntegrityError>();
        List<QuestionModel> questions = Questions.Where(x => !x.IsValidated && !x.IsDeleted).ToList();
        if (questions.Count == 0)
            errors.Add(Fault(SurveyIntegrityErrorType.NoQuestion, SurveyIntegrityErrorSeverity.Critical, Id, Name));
        HashSet<string> shortcuts = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (QuestionModel question in questions)
        {
            string shortcut = ATL.AtlString.Get(question.Alias);
            if (shortcut.Length == 0)
                errors.Add(Fault(SurveyIntegrityErrorType.NoShortcut, SurveyIntegrityErrorSeverity.High, question.Id, shortcut));
            else if (!shortcuts.Add(shortcut))
                errors.Add(Fault(SurveyIntegrityErrorType.ShortcutAlreadyUsed, SurveyIntegrityErrorSeverity.High, question.Id, shortcut));
            else if (!Regex.IsMatch(shortcut, "^[A-Za-z_][A-Za-z0-9_]*$"))
                errors.Add(Fault(SurveyIntegrityErrorType.InvalidCharactersInShortcut, SurveyIntegrityErrorSeverity.Medium, question.Id, shortcut));
            if (question.IsAsked && NativeCaptions.Text(question.Captions, DefaultLanguageId).Length == 0)
                errors.Add(Fault(SurveyIntegrityErrorType.LongCaptionMissing, SurveyIntegrityErrorSeverity.Low, question.Id, shortcut));
            if (question.Type >= QuestionType.LoopGrid && question.Type <= QuestionType.LoopNumber && !FlatTree.Children(Questions, question, QuestionModel.Level).Any(x => !x.IsDeleted))
                errors.Add(Fault(SurveyIntegrityErrorType.LoopWithoutQuestion, SurveyIntegrityErrorSeverity.Medium, question.Id, shortcut));
            List<ResponseModel> responses = question.Responses.Where(x => !x.IsDeleted).ToList();
            if ((question.Type == QuestionType.Single || question.Type == QuestionType.Multiple) && responses.Count == 0)
                errors.Add(Fault(SurveyIntegrityErrorType.NoResponseDefined, SurveyIntegrityErrorSeverity.High, question.Id, shortcut));
            HashSet<string> entryCodes = new HashSet<string>();
            foreach (ResponseModel response in responses)
            {
                if (NativeCaptions.Text(response.Captions, DefaultLanguageId).Length == 0)
                    errors.Add(Fault(SurveyIntegrityErrorType.ResponseCaptionMissing, SurveyIntegrityErrorSeverity.Low, response.Id, response.EntryCode, question.Id, shortcut));
                if (response.EntryCode.Length > 0 && !entryCodes.Add(response.EntryCode))
                    errors.Add(Fault(SurveyIntegrityErrorType.EntryCodeAlreadyUsed, SurveyIntegrityErrorSeverity.Medium, response.Id, response.EntryCode, question.Id, shortcut));
            }
            if (question.QnbMax > 0 && question.QMinRep > question.QnbMax)
                errors.Add(Fault(SurveyIntegrityErrorType.MinimumResponseNumberSuperiorToMaximum, SurveyIntegrityErrorSeverity.Medium, question.Id, shortcut));
            if (question.MinPre != -999999.99 && question.MaxPre != -999999.99 && question.MinPre > question.MaxPre)
                errors.Add(Fault(SurveyIntegrityErrorType.MinimumAllowedResponseSuperiorToMaximum, SurveyIntegrityErrorSeverity.Medium, question.Id, shortcut));
            if (question.TypLia != 0)
                CheckLink(errors, question, shortcut);
        }
        return errors;
    }

    /// <summary>
    /// The linked question must exist and come before; following the links must not lead back.
    /// </summary>
    private void CheckLink(List<ISurveyIntegrityError> errors, QuestionModel question, string shortcut)
    {
        QuestionModel linked = Question(question.TypLiaVal);
        if (linked == null || linked.IsDeleted)
        {
            errors.Add(Fault(SurveyIntegrityErrorType.LinkQuestionMissing, SurveyIntegrityErrorSeverity.High, question.Id, shortcut, question.TypLiaVal));
            return;
        }
        if (Questions.IndexOf(linked) > Questions.IndexOf(question))
            errors.Add(Fault(SurveyIntegrityErrorType.LinkMustBeBefore, SurveyIntegrityErrorSeverity.Medium, question.Id, shortcut, linked.Id, ATL.AtlString.Get(linked.Alias)));
        HashSet<QuestionModel> seen = new HashSet<QuestionModel> { question };
        for (; linked != null && linked.TypLia != 0; linked = Question(linked.TypLiaVal))
        {
            if (!seen.Add(linked))
            {
                if (linked == question)
                    errors.Add(Fault(SurveyIntegrityErrorType.CircularLink, SurveyIntegrityErrorSeverity.High, question.Id, shortcut));
                return;
            }
        }
    }

    /// <summary>
    /// The faults of the routings not deleted: a question start or a question target without its
    /// question, no condition or condition type, no time to run, an action type out of the codes.
    /// </summary>
    internal List<ISurveyIntegrityError> CheckRoutings()
    {
        List<ISurveyIntegrityError> errors = new List<ISurveyIntegrityError>();
        foreach (FiltreModel routing in Filters.Where(x => !x.IsDeleted))
        {
            string name = ATL.AtlString.Get(routing.Name);
            QuestionModel start = Question(routing.StartQuestionId);
            if (routing.StartType == RoutingStartType.Question && (start == null || start.IsDeleted))
                errors.Add(Fault(SurveyIntegrityErrorType.RoutingStartQuestionUndefined, SurveyIntegrityErrorSeverity.High, routing.Id, name, routing.StartQuestionId));
            foreach ((RoutingTargetType Type, int Id) target in routing.Targets.Where(x => x.Type == RoutingTargetType.Question && (Question(x.Id) == null || Question(x.Id).IsDeleted)))
                errors.Add(Fault(SurveyIntegrityErrorType.RoutingTargetQuestionUndefined, SurveyIntegrityErrorSeverity.High, routing.Id, name, target.Id));
            if (routing.ConditionType == RoutingConditionType.Undefined)
                errors.Add(Fault(SurveyIntegrityErrorType.RoutingConditionHasNoType, SurveyIntegrityErrorSeverity.Medium, routing.Id, name));
            if (ATL.AtlString.Get(routing.Condition).Trim().Length == 0)
                errors.Add(Fault(SurveyIntegrityErrorType.RoutingConditionEmpty, SurveyIntegrityErrorSeverity.Medium, routing.Id, name));
            if (!routing.IsBefore && !routing.IsDuring && !routing.IsAfter)
                errors.Add(Fault(SurveyIntegrityErrorType.RoutingHasNoExecutionTime, SurveyIntegrityErrorSeverity.Medium, routing.Id, name));
            if (routing.ActionType < 1 || routing.ActionType > 24)
                errors.Add(Fault(SurveyIntegrityErrorType.RoutingTypeNotDefined, SurveyIntegrityErrorSeverity.High, routing.Id, name));
        }
        return errors;
    }
}
