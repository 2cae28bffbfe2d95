using System.Collections.Generic;

namespace WelviTix
{
    /// <summary>
    /// A survey template: a survey document stored with kind 1, which surveys are generated from.
    /// </summary>
    internal class SurveyTemplate : Survey, ISurveyTemplate
    {
        public SurveyTemplate(IContext context) : base(context, 1)
        {
        }

        public static ISurveyTemplate GetSurveyTemplate(IContext context, int id)
        {
            return Read(new SurveyTemplate(context), id);
        }

        public static ISurveyInformation GetSurveyTemplateInformation(IContext context, int id)
        {
            return GetSurveyTemplate(context, id);
        }

        public static IDictionary<int, ISurveyInformation> GetSurveyTemplatesInformation(IContext context, IEnumerable<int> ids)
        {
            return Map(ids, id => GetSurveyTemplateInformation(context, id));
        }

        public static IDictionary<int, ISurveyInformation> GetAllSurveyTemplatesInformation(IContext context)
        {
            return GetSurveyTemplatesInformation(context, Stored(1));
        }

        public static IDictionary<int, ISurveyTemplate> GetAllSurveyTemplates(IContext context)
        {
            return Map(Stored(1), id => GetSurveyTemplate(context, id));
        }

        /// <summary>
        /// A new survey, not stored, made from the template as it is.
        /// </summary>
        public virtual ISurvey GenerateSurvey()
        {
            return GenerateSurveyDynamicaly(new IDynamicSetting[0]);
        }

        /// <summary>
        /// A new survey, not stored, made from the template with the settings applied; the
        /// template is left as it was.
        /// </summary>
        public virtual ISurvey GenerateSurveyDynamicaly(IEnumerable<IDynamicSetting> settings)
        {
            Survey survey = Derive(0, false);
            survey.Merge(settings);
            return survey;
        }
    }
}
