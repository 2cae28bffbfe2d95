/*
 * Forwards survey, survey template and questions template operations by name to the engine classes
 * Survey, SurveyTemplate and QuestionsTemplate. Create methods pass the context to a constructor.
 * Lookups, existence checks and information queries call static engine methods through
 * ImplementationAssembly, which casts each result to the requested interface. Methods whose engine
 * name is overloaded pass an explicit Type[] so that one overload is chosen; the rest rely on a
 * name-only lookup. Each call goes through reflection and writes a timing line to Trace.
 */
using WelviTix;
using System;
using System.Collections.Generic;

namespace WelviTix
{
    public static class SurveyFactory
    {
        /// <summary>
        /// Uses the Survey constructor that takes the context; returns null if the engine has no
        /// Survey class.
        /// </summary>
        public static ISurvey Create(IContext context)
        {
            return ImplementationAssembly.CreateObject<ISurvey>("Survey", context);
        }

        /// <summary>
        /// Template objects are built the same way, from SurveyTemplate and QuestionsTemplate.
        /// </summary>
        public static ISurveyTemplate CreateSurveyTemplate(IContext context)
        {
            return ImplementationAssembly.CreateObject<ISurveyTemplate>("SurveyTemplate", context);
        }
        
        public static IQuestionsTemplate CreateQuestionsTemplate(IContext context)
        {
            return ImplementationAssembly.CreateObject<IQuestionsTemplate>("QuestionsTemplate", context);
        }

        /// <summary>
        /// Get calls the engine's GetAnySurvey, not GetSurvey, and selects its (IContext, int)
        /// overload explicitly.
        /// </summary>
        public static ISurvey Get(IContext context, int id)
        {
            return ImplementationAssembly.InvokeStaticMethod<ISurvey>("Survey", "GetAnySurvey",
                new Type[] { typeof(IContext), typeof(int) },
                context, id);
        }

        /// <summary>
        /// GetSurvey exists in the engine with and without a components argument, so each wrapper
        /// names its exact parameter types; a name-only lookup would throw AmbiguousMatchException.
        /// </summary>
        public static ISurvey GetSurvey(IContext context, int id)
        {
            return ImplementationAssembly.InvokeStaticMethod<ISurvey>("Survey", "GetSurvey",
                new Type[] { typeof(IContext), typeof(int) },
                 context, id);
        }

        /// <summary>
        /// Passes context, id and components in that order, matching the Type[] list.
        /// </summary>
        public static ISurvey GetSurvey(IContext context, int id, IEnumerable<SurveyComponent> surveyComponents)
        {
            return ImplementationAssembly.InvokeStaticMethod<ISurvey>("Survey", "GetSurvey",
                new Type[] { typeof(IContext), typeof(int), typeof(IEnumerable<SurveyComponent>) },
                 context, id, surveyComponents);
        }

        /// <summary>
        /// The two-argument portal lookup goes through the general Invoke path with an explicit
        /// signature.
        /// </summary>
        public static ISurvey GetSurveyByPortalId(IContext context, int id)
        {
            return ImplementationAssembly.InvokeStaticMethod<ISurvey>("Survey", "GetSurveyByPortalId",
                new Type[] { typeof(IContext), typeof(int) },
                context, id);
        }

        /// <summary>
        /// The three-argument portal lookup instead uses
        /// ImplementationAssembly.GetSurveyByPortalId, which binds a typed delegate, so engine
        /// exceptions reach the caller unwrapped.
        /// </summary>
        public static ISurvey GetSurveyByPortalId(IContext context, int id, IEnumerable<SurveyComponent> surveyComponents)
        {
            return ImplementationAssembly.GetSurveyByPortalId(context, id, surveyComponents);
        }

        /// <summary>
        /// The engine's boolean comes back boxed and is unboxed by the cast to bool; the lookup is
        /// by name only, so the engine must have a single CheckSurveyExist.
        /// </summary>
        public static bool CheckSurveyExist(IContext context, int id)
        {
            return ImplementationAssembly.InvokeStaticMethod<bool>("Survey", "CheckSurveyExist", context, id);
        }

        /// <summary>
        /// Batch form: passes all ids in one reflection call and returns the engine's map from int
        /// keys to flags.
        /// </summary>
        public static IDictionary<int, bool> CheckSurveysExist(IContext context, IEnumerable<int> ids)
        {
            return ImplementationAssembly.InvokeStaticMethod<IDictionary<int, bool>>("Survey", "CheckSurveysExist", context, ids);
        }
        
        /// <summary>
        /// Existence checks by portal id mirror the id-based pair, in single and batch form.
        /// </summary>
        public static bool CheckSurveyExistByPortalId(IContext context, int id)
        {
            return ImplementationAssembly.InvokeStaticMethod<bool>("Survey", "CheckSurveyExistByPortalId", context, id);
        }

        public static IDictionary<int, bool> CheckSurveysExistByPortalId(IContext context, IEnumerable<int> ids)
        {
            return ImplementationAssembly.InvokeStaticMethod<IDictionary<int, bool>>("Survey", "CheckSurveysExistByPortalId", context, ids);
        }
        
        /// <summary>
        /// Information queries come in single-id, id-list and all-surveys forms, each a single
        /// engine call; the ByPortalId variants take the same shapes.
        /// </summary>
        public static ISurveyInformation GetSurveyInformation(IContext context, int id)
        {
            return ImplementationAssembly.InvokeStaticMethod<ISurveyInformation>("Survey", "GetSurveyInformation", context, id);
        }

        public static IDictionary<int, ISurveyInformation> GetSurveysInformation(IContext context, IEnumerable<int> ids)
        {
            return ImplementationAssembly.InvokeStaticMethod<IDictionary<int, ISurveyInformation>>("Survey", "GetSurveysInformation", context, ids);
        }

        public static IDictionary<int, ISurveyInformation> GetAllSurveysInformation(IContext context)
        {
            return ImplementationAssembly.InvokeStaticMethod<IDictionary<int, ISurveyInformation>>("Survey", "GetAllSurveysInformation", context);
        }

        public static ISurveyInformation GetSurveyInformationByPortalId(IContext context, int id)
        {
            return ImplementationAssembly.InvokeStaticMethod<ISurveyInformation>("Survey", "GetSurveyInformationByPortalId", context, id);
        }

        public static IDictionary<int, ISurveyInformation> GetSurveysInformationByPortalId(IContext context, IEnumerable<int> ids)
        {
            return ImplementationAssembly.InvokeStaticMethod<IDictionary<int, ISurveyInformation>>("Survey", "GetSurveysInformationByPortalId", context, ids);
        }

        /// <summary>
        /// Named WithPortalId rather than ByPortalId, and takes only the context.
        /// </summary>
        public static IDictionary<int, ISurveyInformation> GetAllSurveysInformationWithPortalId(IContext context)
        {
            return ImplementationAssembly.InvokeStaticMethod<IDictionary<int, ISurveyInformation>>("Survey", "GetAllSurveysInformationWithPortalId", context);
        }

        /// <summary>
        /// Template lookups and information queries forward to the SurveyTemplate and
        /// QuestionsTemplate engine classes, mirroring the survey ones but without portal variants.
        /// </summary>
        public static ISurveyTemplate GetSurveyTemplate(IContext context, int id)
        {
            return ImplementationAssembly.InvokeStaticMethod<ISurveyTemplate>("SurveyTemplate", "GetSurveyTemplate", context, id);
        }

        public static ISurveyInformation GetSurveyTemplateInformation(IContext context, int id)
        {
            return ImplementationAssembly.InvokeStaticMethod<ISurveyInformation>("SurveyTemplate", "GetSurveyTemplateInformation", context, id);
        }
        
        public static IDictionary<int, ISurveyInformation> GetSurveyTemplatesInformation(IContext context, IEnumerable<int> ids)
        {
            return ImplementationAssembly.InvokeStaticMethod<IDictionary<int, ISurveyInformation>>("SurveyTemplate", "GetSurveyTemplatesInformation", context, ids);
        }

        public static IDictionary<int, ISurveyInformation> GetAllSurveyTemplatesInformation(IContext context)
        {
            return ImplementationAssembly.InvokeStaticMethod<IDictionary<int, ISurveyInformation>>("SurveyTemplate", "GetAllSurveyTemplatesInformation", context);
        }

        public static IQuestionsTemplate GetQuestionsTemplate(IContext context, int id)
        {
            return ImplementationAssembly.InvokeStaticMethod<IQuestionsTemplate>("QuestionsTemplate", "GetQuestionsTemplate", context, id);
        }

        public static ISurveyInformation GetQuestionsTemplateInformation(IContext context, int id)
        {
            return ImplementationAssembly.InvokeStaticMethod<ISurveyInformation>("QuestionsTemplate", "GetQuestionsTemplateInformation", context, id);
        }
        
        public static IDictionary<int, ISurveyInformation> GetQuestionsTemplatesInformation(IContext context, IEnumerable<int> ids)
        {
            return ImplementationAssembly.InvokeStaticMethod<IDictionary<int, ISurveyInformation>>("QuestionsTemplate", "GetQuestionsTemplatesInformation", context, ids);
        }

        public static IDictionary<int, ISurveyInformation> GetAllQuestionsTemplatesInformation(IContext context)
        {
            return ImplementationAssembly.InvokeStaticMethod<IDictionary<int, ISurveyInformation>>("QuestionsTemplate", "GetAllQuestionsTemplatesInformation", context);
        }

        /// <summary>
        /// The maps come from the engine's GetAll methods, keyed by int.
        /// </summary>
        public static IDictionary<int, ISurveyTemplate> GetSurveyTemplatesMap(IContext ctx)
        {
            return ImplementationAssembly.InvokeStaticMethod<IDictionary<int, ISurveyTemplate>>("SurveyTemplate", "GetAllSurveyTemplates", ctx);
        }

        public static IDictionary<int, IQuestionsTemplate> GetQuestionsTemplatesMap(IContext ctx)
        {
            return ImplementationAssembly.InvokeStaticMethod<IDictionary<int, IQuestionsTemplate>>("QuestionsTemplate", "GetAllQuestionsTemplates", ctx);
        }

        /// <summary>
        /// The ISurvey type argument only types the discarded result of ClearSurveysCache.
        /// </summary>
        public static void ClearCache()
        {
            ImplementationAssembly.InvokeStaticMethod<ISurvey>("Survey", "ClearSurveysCache");
        }
    }
}
