/*
 * Reads stored survey documents of kind 2 as questions templates. Each single read goes through
 * Survey's Read on a new template instance. The bulk readers use Stored(2) to get the ids and Map
 * to key each result by its id.
 */
using System.Collections.Generic;

namespace WelviTix
{
    /// <summary>
    /// A questions template: a survey document stored with kind 2, which a survey inserts
    /// (Survey.InsertFromQuestionsTemplate).
    /// </summary>
    internal class QuestionsTemplate : Survey, IQuestionsTemplate
    {
        /// <summary>
        /// Passes kind 2 to Survey, so the instance reads and writes documents of that kind.
        /// </summary>
        public QuestionsTemplate(IContext context) : base(context, 2)
        {
        }

        public static IQuestionsTemplate GetQuestionsTemplate(IContext context, int id)
        {
            return Read(new QuestionsTemplate(context), id);
        }

        public static ISurveyInformation GetQuestionsTemplateInformation(IContext context, int id)
        {
            return GetQuestionsTemplate(context, id);
        }

        public static IDictionary<int, ISurveyInformation> GetQuestionsTemplatesInformation(IContext context, IEnumerable<int> ids)
        {
            return Map(ids, id => GetQuestionsTemplateInformation(context, id));
        }

        public static IDictionary<int, ISurveyInformation> GetAllQuestionsTemplatesInformation(IContext context)
        {
            // Stored(2) gives every stored id of kind 2, and Map reads each one by its id.
            return GetQuestionsTemplatesInformation(context, Stored(2));
        }

        public static IDictionary<int, IQuestionsTemplate> GetAllQuestionsTemplates(IContext context)
        {
            return Map(Stored(2), id => GetQuestionsTemplate(context, id));
        }
    }
}
