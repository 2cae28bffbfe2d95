using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class QuotaQuestionCollection
    {
        /// <summary>
        /// Removes the question and the tree under it; the wrapper is disposed.
        /// </summary>
        public virtual unsafe bool Remove(IQuotaQuestion item)
        {
            QuotaQuestion question = item as QuotaQuestion;
            if (question == null || !_lstQuestions.Remove(question))
                return false;
            NativeModel.Of<QuotaLineModel>(_pQuestionSet).RemoveQuestion(NativeModel.Of<QuotaQuestionModel>(question.RawPointer));
            question.Dispose();
            return true;
        }

        /// <summary>
        /// When the quota has a survey, the question takes the survey question's shortcut, its type
        /// (Multiple and Numeric become the multiple-criteria types, any other Single), its
        /// importation settings and a line per response, and is null when the survey holds no such
        /// question; otherwise it is a Single question with no shortcut and no lines.
        /// </summary>
        public virtual unsafe IQuotaQuestion Create(int QuestionId)
        {
            IQuestion source = _Quota.Survey == null ? null : _Quota.Survey.Questions[QuestionId];
            if (_Quota.Survey != null && source == null)
                return null;
            QuestionType type = source == null ? QuestionType.Single : source.Type;
            QuotaQuestionModel m = NativeModel.Of<QuotaLineModel>(_pQuestionSet).AddQuestion(QuestionId,
                type == QuestionType.Multiple ? CQuotaConstants.QuotaQuestionType.MultipleUnlistedCriteria : type == QuestionType.Numeric ? CQuotaConstants.QuotaQuestionType.MultipleRangedCriteria : CQuotaConstants.QuotaQuestionType.Single,
                source == null ? "" : source.Shortcut);
            if (source != null)
            {
                ATL.AtlString.Set(m.Import, source.ImportationSettings.FieldName);
                m.ImportationType = (int)source.ImportationSettings.Type;
                m.ClosedImportationType = (int)source.ImportationSettings.ClosedMatchingType;
                foreach (IResponse response in source.Responses)
                    m.AddResponse(response.Id, response.GetMainCaption());
            }
            QuotaQuestion question = new QuotaQuestion(_Quota, m.Pointer);
            _lstQuestions.Add(question);
            return question;
        }
    }
}
