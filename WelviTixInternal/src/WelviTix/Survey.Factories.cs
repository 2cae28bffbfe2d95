/*
 * Survey objects are built over a fresh native questionnaire, and stored surveys are found by id
 * or by portal id through CQuestionnaire__FindStored. GetAnySurvey loads fully and caches per
 * context and id, whereas the component overload loads partly and bypasses the cache. The
 * existence and information lookups funnel several ids through Map. WriteExchange and ReadExchange
 * pack the survey XML into a zip entry, and the partial resource methods add or unpack the files
 * beside it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace WelviTix
{
    partial class Survey
    {
        /// <summary>
        /// The entry of the exchange format's zip that holds the survey XML; the survey's resource
        /// files sit beside it.
        /// </summary>
        private const string ExchangeXmlEntry = "survey.xml";

        /// <summary>
        /// The new model's Block becomes questionnaire before any collection is built, so all the
        /// collections share that document and context.
        /// </summary>
        public unsafe Survey(IContext context)
        {
            questionnaire = (CQuestionnaire*)new QuestionnaireModel { Context = context }.Block;
            this.context = context;
            languages = new LanguageCollection(context, questionnaire);
            scenarios = new ScenarioCollection(context, questionnaire);
            categories = new CategoryCollection(context, questionnaire);
            resources = new ResourceCollection(context, questionnaire);
            questions = new QuestionCollection(context, questionnaire);
            routings = new RoutingCollection(context, questionnaire);
            elements = new ElementCollection(context, questionnaire);
            medias = new MediaCollection(context, questionnaire);
            controls = new ControlCollection(context, questionnaire);
            pageTemplates = new PageTemplateCollection(context, questionnaire);
        }

        private unsafe QuestionnaireModel Model
        {
            get { return NativeModel.Of<QuestionnaireModel>(questionnaire); }
        }

        /// <summary>
        /// The stored questionnaire with that id, whatever its kind, fully loaded and cached for
        /// the context; null when there is none.
        /// </summary>
        public static ISurvey GetAnySurvey(IContext context, int id)
        {
            // The context is part of the key: the survey stamps its user on what it saves.
            string key = context.UserId + "/" + context.SessionId + "/" + context.LanguageId + "/" + id;
            // On a miss the survey is built, given the id and reloaded. A failed load is disposed
            // and returns null without being cached, so a later call tries again. A hit returns
            // the same instance for the same key.
            CacheInfo cached;
            if (!SurveysCache.TryGetValue(key, out cached))
            {
                Survey survey = new Survey(context);
                survey.Model.Id = id;
                survey.Reload();
                if (!survey.IsLoaded())
                {
                    survey.Dispose();
                    return null;
                }
                SurveysCache[key] = cached = new CacheInfo { Survey = survey };
            }
            return cached.Survey;
        }

        public static ISurvey GetSurvey(IContext context, int id)
        {
            // GetAnySurvey does not check existence itself, so this overload asks FindStored first
            // and returns null on no match.
            return CheckSurveyExist(context, id) ? GetAnySurvey(context, id) : null;
        }

        /// <summary>
        /// Loads only the components named, and leaves the cache alone.
        /// </summary>
        public static unsafe ISurvey GetSurvey(IContext context, int id, IEnumerable<SurveyComponent> surveyComponents)
        {
            if (!CheckSurveyExist(context, id))
                return null;
            Survey survey = new Survey(context);
            survey.Model.Id = id;
            // Each component flag is true only if that component was requested. The reload's
            // result is kept in isLoaded, and the survey is returned either way.
            survey.isLoaded = Module1.CQuestionnaire__Reload(survey.questionnaire, surveyComponents.Contains(SurveyComponent.Responses), surveyComponents.Contains(SurveyComponent.Routings),
                surveyComponents.Contains(SurveyComponent.Screens), surveyComponents.Contains(SurveyComponent.Resources), false, Persistent_.Database, Persistent_.LoadModeFlags_.LMF_Default, true);
            return survey;
        }

        public static ISurvey GetSurveyByPortalId(IContext context, int portalId)
        {
            // With no match SurveyIdOfPortal gives -1, which then goes through GetSurvey's
            // existence check.
            return GetSurvey(context, SurveyIdOfPortal(portalId));
        }

        public static ISurvey GetSurveyByPortalId(IContext context, int portalId, IEnumerable<SurveyComponent> surveyComponents)
        {
            return GetSurvey(context, SurveyIdOfPortal(portalId), surveyComponents);
        }

        public static bool CheckSurveyExist(IContext context, int id)
        {
            // A survey exists when FindStored's match on "Id" is not empty.
            return Module1.CQuestionnaire__FindStored(Persistent_.Database, 0, "Id", id).Count > 0;
        }

        public static IDictionary<int, bool> CheckSurveysExist(IContext context, IEnumerable<int> ids)
        {
            // Repeated ids give one key in the map.
            return Map(ids, id => CheckSurveyExist(context, id));
        }

        public static bool CheckSurveyExistByPortalId(IContext context, int portalId)
        {
            // A portal counts as existing when the lookup yields an id other than -1.
            return SurveyIdOfPortal(portalId) != -1;
        }

        public static IDictionary<int, bool> CheckSurveysExistByPortalId(IContext context, IEnumerable<int> portalIds)
        {
            return Map(portalIds, portalId => CheckSurveyExistByPortalId(context, portalId));
        }

        /// <summary>
        /// The survey's own fields, read without its components.
        /// </summary>
        public static ISurveyInformation GetSurveyInformation(IContext context, int id)
        {
            // An empty component list leaves every load flag false, so only the survey's own
            // fields are read. The result is null when the survey does not exist.
            return GetSurvey(context, id, new SurveyComponent[0]);
        }

        public static IDictionary<int, ISurveyInformation> GetSurveysInformation(IContext context, IEnumerable<int> ids)
        {
            return Map(ids, id => GetSurveyInformation(context, id));
        }

        public static IDictionary<int, ISurveyInformation> GetAllSurveysInformation(IContext context)
        {
            // FindStored's result is read as survey id to portal id: its keys are used here, and
            // its values in GetAllSurveysInformationWithPortalId.
            return GetSurveysInformation(context, Module1.CQuestionnaire__FindStored(Persistent_.Database, 0).Keys);
        }

        public static ISurveyInformation GetSurveyInformationByPortalId(IContext context, int portalId)
        {
            return GetSurveyInformation(context, SurveyIdOfPortal(portalId));
        }

        public static IDictionary<int, ISurveyInformation> GetSurveysInformationByPortalId(IContext context, IEnumerable<int> portalIds)
        {
            return Map(portalIds, portalId => GetSurveyInformationByPortalId(context, portalId));
        }

        /// <summary>
        /// Keyed by portal id, like the other portal lookups; -1 is no portal id.
        /// </summary>
        public static IDictionary<int, ISurveyInformation> GetAllSurveysInformationWithPortalId(IContext context)
        {
            // Portal ids of -1 are dropped. Surveys that share a portal id yield one entry, for
            // the survey SurveyIdOfPortal picks.
            return GetSurveysInformationByPortalId(context, Module1.CQuestionnaire__FindStored(Persistent_.Database, 0).Values.Where(portalId => portalId != -1));
        }

        /// <summary>
        /// The first survey with that portal id, or -1.
        /// </summary>
        private static int SurveyIdOfPortal(int portalId)
        {
            // This is the first key of the match, or -1 when the match is empty.
            return Module1.CQuestionnaire__FindStored(Persistent_.Database, 0, "PortalId", portalId).Keys.DefaultIfEmpty(-1).First();
        }

        /// <summary>
        /// One entry per requested id, keyed by it.
        /// </summary>
        internal static IDictionary<int, T> Map<T>(IEnumerable<int> ids, Func<int, T> get)
        {
            // The indexer assignment means a repeated id overwrites its entry rather than throwing
            // as Add would, though get still runs once for each occurrence.
            Dictionary<int, T> map = new Dictionary<int, T>();
            foreach (int id in ids)
                map[id] = get(id);
            return map;
        }

        /// <summary>
        /// The media issue adds the survey's resource files to the exchange zip and takes them out
        /// again, from and to resourcePath.
        /// </summary>
        partial void WriteExchangeResources(ZipArchive zip, string resourcePath);

        /// <summary>
        /// ReadExchange calls this after the XML has loaded, so files are unpacked only from a zip
        /// whose survey loaded.
        /// </summary>
        partial void ReadExchangeResources(ZipArchive zip, string resourcePath);

        private bool WriteExchange(Stream stream, string resourcePath)
        {
            // The XML is built first, so a failing SaveToXML returns false before any zip is
            // written to the stream.
            string xml = "";
            if (!SaveToXML(ref xml))
                return false;
            // leaveOpen keeps the stream usable after the zip is disposed, which is what writes
            // the archive's directory. SaveToExchangeFormat reads the MemoryStream only after
            // that.
            using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                // The using closes the XML entry before WriteExchangeResources opens further
                // entries.
                using (StreamWriter writer = new StreamWriter(zip.CreateEntry(ExchangeXmlEntry).Open()))
                    writer.Write(xml);
                WriteExchangeResources(zip, resourcePath);
            }
            return true;
        }

        /// <summary>
        /// False for a zip without the survey XML.
        /// </summary>
        private bool ReadExchange(Stream stream, string resourcePath)
        {
            // Without leaveOpen, disposing the zip also closes the stream given to it.
            using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Read))
            {
                ZipArchiveEntry entry = zip.GetEntry(ExchangeXmlEntry);
                if (entry == null)
                    return false;
                using (StreamReader reader = new StreamReader(entry.Open()))
                {
                    // A failed load returns before any resource files are extracted.
                    if (!LoadFromXML(reader.ReadToEnd()))
                        return false;
                }
                // Resource files are extracted only after the XML has loaded.
                ReadExchangeResources(zip, resourcePath);
            }
            return true;
        }
    }
}
