/*
 * Wraps one native questionnaire object, held as a CQuestionnaire pointer. Scalar property reads,
 * reload and save go straight to the matching Module1 function on that pointer, so no values are
 * cached on the managed side. Each nested collection class keeps its own copy of the pointer and
 * the context. Each presents one native list as a filtered view, for example without deleted
 * entries or limited to one media base type or language, and builds a fresh wrapper on each
 * indexer or Current access. Their iterators start at -1 and re-read the native count on every
 * MoveNext. Dispose frees the native questionnaire through NTFreq, and Reload reloads it in place
 * and drops the recorded histories.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.ExceptionServices;

namespace WelviTix
{
    internal partial class Survey : ISurvey, IDisposable
    {
        // Initialisation
        internal unsafe CQuestionnaire* questionnaire;

        /// <summary>
        /// Static, so one dictionary is shared by every Survey instance in the process. Entries are
        /// keyed by string, and ClearSurveysCache empties it for all instances at once.
        /// </summary>
        private static Dictionary<string, CacheInfo> SurveysCache
            = new Dictionary<string, CacheInfo>();

        /// <summary>
        /// Context passed on to the Interview and Response wrappers created by this class. Each
        /// nested collection receives its own context reference through its constructor.
        /// </summary>
        private IContext context;

        /// <summary>
        /// The collection fields are handed out unchanged by the matching properties, so every
        /// caller of a property shares the same collection instance.
        /// </summary>
        private LanguageCollection languages;

        private ScenarioCollection scenarios;

        private CategoryCollection categories;

        /// <summary>
        /// Resources, controls and page templates are three filtered views over the same native
        /// media list (GetMediaCount and GetMedia), told apart by base type.
        /// </summary>
        private ResourceCollection resources;

        private QuestionCollection questions;

        private RoutingCollection routings;

        private ElementCollection elements;

        /// <summary>
        /// Unlike the resource, control and page template views, medias read a separate native list
        /// through GetOESCount and GetOES.
        /// </summary>
        private MediaCollection medias;

        private ControlCollection controls;

        private PageTemplateCollection pageTemplates;

        /// <summary>
        /// Starts false and becomes true only after Reload's native call succeeds. Reload clears it
        /// first, so a failed reload leaves the survey reported as not loaded.
        /// </summary>
        private bool isLoaded = false;

        /// <summary>
        /// The history of the survey's saves (Survey.Templates.cs), which its revisions read.
        /// </summary>
        private List<Action> history;

        /// <summary>
        /// Nested map keyed first by an int and then by a string, each entry holding a list of
        /// actions. Reload sets it to null together with history.
        /// </summary>
        private Dictionary<int, Dictionary<string, List<Action>>> usersSessionsHistory;

        /// <summary>
        /// Only removes the entries from the shared dictionary. Surveys that already exist are
        /// neither disposed nor changed, and Dictionary.Clear does not dispose the removed values.
        /// </summary>
        public static void ClearSurveysCache()
        {
            SurveysCache.Clear();
        }

        // Finalisation
        private unsafe void Finalise()
        {
            {
                // The null check makes a second call harmless. Once the object is freed the
                // pointer is null, so NTFreq is not called again.
                if (questionnaire != null)
                {
                    Module1.NTFreq(questionnaire);

                    // Clearing the field keeps a later Dispose from freeing the same native object
                    // twice. The nested collections keep the copies of the pointer they received,
                    // and clearing this field does not change them.
                    questionnaire = null;
                }
            }
        }

        /// <summary>
        /// Performs the same steps as Finalise. Dispose(false) uses this method, so both dispose
        /// paths release the native object the same way.
        /// </summary>
        private unsafe void Finalise1()
        {
            {
                if (questionnaire != null)
                {
                    Module1.NTFreq(questionnaire);

                    questionnaire = null;
                }
            }
        }

        //Oth Accesseurs

        public virtual unsafe int Id
        {
            get
            {
                // Read from the native object on every access. Nothing is cached here, so the
                // value follows any change made to the native questionnaire.
                return Module1.CQuestionnaire__GetId(questionnaire);
            }
        }

        /// <summary>
        /// CreatedBy, UpdatedBy and DeletedBy each return an int straight from the native object on
        /// every read. This class does not interpret these values.
        /// </summary>
        public virtual unsafe int CreatedBy
        {
            get
            {
                return Module1.CQuestionnaire__GetCreatedBy(questionnaire);
            }
        }

        public virtual unsafe int UpdatedBy
        {
            get
            {
                return Module1.CQuestionnaire__GetUpdatedBy(questionnaire);
            }
        }

        public virtual unsafe int DeletedBy
        {
            get
            {
                return Module1.CQuestionnaire__GetDeletedBy(questionnaire);
            }
        }

        //Common Accesseurs

        public virtual unsafe IError LastError
        {
            get
            {
                // The error text and type come from Model. An empty text means no error.
                string text = ATL.AtlString.Get(Model.Error);
                // Builds a new Error object on every read instead of keeping one. Callers should
                // test the result for null rather than inspecting an error type.
                return text.Length == 0 ? null : new Error { Type = Model.ErrorType, ExtraDescription = text };
            }
        }

        public virtual bool IsLoaded()
        {
            // Reports the managed flag, not the native state. The flag is set right after the
            // native reload succeeds and before ExtractResources runs, so it stays true even if
            // that extraction then fails.
            return isLoaded;
        }

        public virtual unsafe bool IsDeleted()
        {
            // Asks the native object directly, so the result does not depend on isLoaded or on
            // whether Reload has ever run.
            return Module1.CQuestionnaire__IsDeleted(questionnaire);
        }

        /// <summary>
        /// Reloads the native questionnaire in place from Persistent_.Database with LMF_Default.
        /// The questionnaire field is not reassigned, so existing collections and wrappers still
        /// hold a pointer to the reloaded object.
        /// </summary>
        public virtual unsafe bool Reload()
        {
            // Cleared before the native call so that a failed reload leaves the survey reported as
            // not loaded.
            isLoaded = false;
            // On failure the method returns at once. history and usersSessionsHistory are kept,
            // and no resources are extracted.
            if (!Module1.CQuestionnaire__Reload(questionnaire, true, true, true, true, false, Persistent_.Database, Persistent_.LoadModeFlags_.LMF_Default, true))
                return false;

            isLoaded = true;
            // Both histories are dropped only after a successful reload, so entries recorded
            // before it are not carried over. Later code that reads them must cope with null.
            history = null;
            usersSessionsHistory = null;
            // The method's result is the result of the extraction, not of the reload.
            return ExtractResources();
        }

        //Link Accesseurs
        public virtual unsafe int PortalId
        {
            get
            {
                // The getter and setter both go to the native object. Setting the value does not
                // save anything, because saving is done separately by SaveAll.
                return Module1.CQuestionnaire__GetPortalId(questionnaire);
            }
            set
            {
                Module1.CQuestionnaire__SetPortalId(questionnaire, value);
            }
        }

        public virtual unsafe int DefaultLanguageId
        {
            get
            {
                // A change here also changes which media ResourceCollection counts, finds and
                // enumerates, because those members read the default language id again on every
                // call.
                return Module1.CQuestionnaire__GetDefaultLanguageId(questionnaire);
            }
            set
            {
                Module1.CQuestionnaire__SetDefaultLanguageId(questionnaire, value);
            }
        }

        public virtual unsafe int DefaultPageTemplateId
        {
            get
            {
                // Read-only on this class. The value comes from the native pages-template getter.
                return Module1.CQuestionnaire__GetDefaultPagesTemplateId(questionnaire);
            }
        }

        /// <summary>
        /// Define a valid survey folder name based on it's technical name
        /// </summary>
        /// <param name="folderName">technicalName </param>
        /// <returns></returns>
        internal static string SanitizeFolderName(string folderName)
        {
            // The invalid set comes from the platform. On Windows it includes characters such as /
            // \ : * ? " < > |, while elsewhere it may contain only '/' and the null character, so
            // the same name can come out differently on different systems.
            char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
            // Starts empty, so an input made only of invalid characters, or an empty input, yields
            // an empty string.
            string legalName = "";

            // A null folderName throws NullReferenceException when Length is read. Each character
            // is kept or dropped, never replaced: "Wave 1/2: Q&A" becomes "Wave 12 Q&A" on
            // Windows.
            for (int index = 0; index < folderName.Length; index = index + 1)
            {
                char c1 = folderName[index];

                // IndexOf returns -1 when the character is absent from the invalid set, and only
                // such characters are appended, in their original order.
                if (Array.IndexOf<char>(invalidFileNameChars, c1) == -1)
                {
                    legalName = legalName + c1;
                }
            }

            return legalName;
        }

        public virtual unsafe bool SaveAll()
        {
            // RecordSave runs before the native save and runs whatever that save's outcome. The
            // method returns only the native save's result.
            RecordSave();
            // Writes the native questionnaire to Persistent_.Database, the same target Reload
            // reads from.
            return Module1.CQuestionnaire__Save(questionnaire, Persistent_.Database);
        }

        // Collections Accesseurs
        public virtual ILanguageCollection Languages
        {
            // Each collection getter returns the stored instance, not a new one, so changes made
            // through one reference are visible through every other.
            get
            {
                return languages;
            }
        }

        public virtual IScenarioCollection Scenarios
        {
            get
            {
                return scenarios;
            }
        }

        /// <summary>
        /// Typed as ICategoryCollection2 rather than a base category interface.
        /// </summary>
        public virtual ICategoryCollection2 Categories
        {
            get
            {
                return categories;
            }
        }

        public virtual IResourceCollection Resources
        {
            get
            {
                return resources;
            }
        }

        public virtual IQuestionCollection Questions
        {
            get
            {
                return questions;
            }
        }

        /// <summary>
        /// Scans linearly in question order, then in response order, and returns a wrapper for the
        /// first response whose id matches. The cost grows with the total number of responses in
        /// the questionnaire.
        /// </summary>
        public virtual unsafe IResponse FindResponse(int responseId)
        {
            int questionIndex, responseIndex;
            CQuestion* question;
            CModalite* response;
            int questionCount, responseCount;

            // The question count is read once before the scan, so questions added during the scan
            // are not visited.
            questionCount = Module1.CQuestionnaire__GetQuestionCount(questionnaire);

            for (questionIndex = 0; questionIndex < questionCount; questionIndex = questionIndex + 1)
            {
                question = Module1.CQuestionnaire__GetQuestion(questionnaire, questionIndex);

                // Questions for which CQuestion__IsValidated returns true are skipped with all
                // their responses. A response that belongs to such a question is never found here,
                // and the method returns null for it.
                if (!Module1.CQuestion__IsValidated(question))
                {
                    responseCount = Module1.CQuestion__GetResponseCount(question);

                    for (responseIndex = 0; responseIndex < responseCount; responseIndex = responseIndex + 1)
                    {
                        response = Module1.CQuestion__GetResponse(question, responseIndex);

                        // Ids are compared exactly. If two responses share an id, the one in the
                        // earlier question, or earlier in the same question, is returned.
                        if (Module1.CModalite__GetId(response) == responseId)
                        {
                            // A new Response is built on each successful call, sharing this
                            // survey's context and native pointer.
                            return new Response(context, questionnaire, response);
                        }
                    }
                }
            }

            // Also reached for a questionnaire with no questions, or when every question is
            // skipped by the validation test.
            return null;
        }

        /// <summary>
        /// Applies the same scan and the same skip rule as FindResponse, but collects every match
        /// instead of stopping at the first.
        /// </summary>
        public virtual unsafe IEnumerable<IResponse> FindResponses(ICollection<int> responsesIds)
        {
            int questionIndex, responseIndex;
            CQuestion* question;
            CModalite* response;
            int questionCount, responseCount;
            // Always allocated, so the result is an empty list rather than null when nothing
            // matches.
            List<IResponse> foundResponses = new List<IResponse>();

            questionCount = Module1.CQuestionnaire__GetQuestionCount(questionnaire);

            for (questionIndex = 0; questionIndex < questionCount; questionIndex = questionIndex + 1)
            {
                question = Module1.CQuestionnaire__GetQuestion(questionnaire, questionIndex);

                if (!Module1.CQuestion__IsValidated(question))
                {
                    responseCount = Module1.CQuestion__GetResponseCount(question);

                    for (responseIndex = 0; responseIndex < responseCount; responseIndex = responseIndex + 1)
                    {
                        response = Module1.CQuestion__GetResponse(question, responseIndex);

                        // Contains is called once per response, so a HashSet of ids keeps the scan
                        // near linear, while a List makes the cost grow with ids times responses.
                        // Duplicate ids in the input add no duplicate results.
                        if (responsesIds.Contains(Module1.CModalite__GetId(response)))
                        {
                            // Results follow questionnaire order, not the order of the requested
                            // ids. Each match gets its own new Response wrapper.
                            foundResponses.Add(new Response(context, questionnaire, response));
                        }
                    }
                }
            }

            // A null id collection throws only when the first response is checked. With no
            // reachable responses the empty list is returned without touching it.
            return foundResponses;
        }

        public virtual IRoutingCollection Routings
        {
            get
            {
                return routings;
            }
        }

        public virtual IElementCollection Elements
        {
            get
            {
                return elements;
            }
        }

        public virtual IMediaCollection Medias
        {
            get
            {
                return medias;
            }
        }

        public virtual IControlCollection Controls
        {
            get
            {
                return controls;
            }
        }

        public virtual IPageTemplateCollection PageTemplates
        {
            get
            {
                return pageTemplates;
            }
        }

        internal unsafe CQuestionnaire* Questionnaire
        {
            // Hands the raw native pointer to other code in the assembly. After Dispose it returns
            // null.
            get
            {
                return questionnaire;
            }
        }

        // Oth Methode
        public virtual bool SaveToXMLFile(string filePath)
        {
            string xmlData = "";

            // SaveToXML fills xmlData through ref. The file is written only after that succeeds,
            // so a failure leaves any existing file unchanged.
            if (!SaveToXML(ref xmlData))
            {
                return false;
            }

            // WriteAllText creates or overwrites the whole file as UTF-8 without a byte order
            // mark. I/O errors such as a missing directory throw instead of producing false.
            File.WriteAllText(filePath, xmlData);

            return true;
        }

        public virtual bool LoadFromXMLFile(string filePath)
        {
            // Reads the whole file into memory first. A missing file throws FileNotFoundException
            // rather than returning false, and ReadAllText detects a byte order mark to choose the
            // encoding.
            return LoadFromXML(File.ReadAllText(filePath));
        }

        public virtual unsafe IInterview CreateInterview()
        {
            // Each call creates a separate Interview over the same native questionnaire and
            // context.
            return new Interview(context, questionnaire);
        }

        /// <summary>
        /// The attribute affects only catch blocks inside this method. There are none here, so any
        /// exception from NTFreq still reaches the caller.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both branches release the native questionnaire; the disposing flag only selects
            // Finalise or Finalise1.
            if (disposing)
            {
                Finalise();
            }
            else
            {
                Finalise1();
            }
        }

        public void Dispose()
        {
            // Repeated calls do nothing further, because Finalise skips a null pointer.
            Dispose(true);
            // Tells the runtime not to run a finalizer for this object once it has been disposed.
            GC.SuppressFinalize(this);
        }

        // Sub Class
        public partial class LanguageCollection : ILanguageCollection
        {
            /// <summary>
            /// Copy of the Survey's pointer taken at construction. It is not updated if the Survey
            /// later clears its own field.
            /// </summary>
            private unsafe CQuestionnaire* questionnaire;

            private IContext context;

            public unsafe LanguageCollection(IContext context_, CQuestionnaire* questionnaire_)
            {
                questionnaire = questionnaire_;

                context = context_;
            }

            /// <summary>
            /// Counts every native language entry with no deleted filter, unlike most of the other
            /// collections in this class.
            /// </summary>
            public virtual unsafe int Count
            {
                get
                {
                    return Module1.CQuestionnaire__GetLanguageCount(questionnaire);
                }
            }

            /// <summary>
            /// The int is matched against each language's id, not used as a position. The first
            /// match is wrapped in a new Language; otherwise the result is null.
            /// </summary>
            public virtual unsafe ILanguage this[int languageId]
            {
                get
                {
                    int index;
                    CLanguage* language;

                    int count;

                    // The count is read again on each lookup, so languages inserted through Add
                    // are found at once.
                    count = Module1.CQuestionnaire__GetLanguageCount(questionnaire);

                    for (index = 0; index < count; index = index + 1)
                    {
                        language = Module1.CQuestionnaire__GetLanguage(questionnaire, index);

                        if (Module1.CLanguage__GetId(language) == languageId)
                        {
                            return new Language(language);
                        }
                    }

                    return null;
                }
            }

            /// <summary>
            /// Only the concrete Language class is accepted. Any other ILanguage implementation
            /// throws InvalidCastException, and null throws NullReferenceException when its
            /// language field is read.
            /// </summary>
            public virtual unsafe void Add(ILanguage language_)
            {
                Language language = (Language)language_;
                // The native insert receives the same native pointer that the Language wrapper
                // holds.
                Module1.CQuestionnaire__InsertLanguage(questionnaire, language.language);
            }

            /// <summary>
            /// Each call returns a new iterator positioned before the first language, so nested or
            /// repeated foreach loops do not interfere.
            /// </summary>
            public unsafe IEnumerator<ILanguage> GetEnumerator()
            {
                return new LanguageIterator(questionnaire);
            }

            /// <summary>
            /// The non-generic enumerator is the generic one, so both enumeration styles see the
            /// same sequence.
            /// </summary>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            public class LanguageIterator : ILanguageIterator
            {
                private unsafe CQuestionnaire* questionnaire;

                /// <summary>
                /// Position in the native language list. It stays at the last value MoveNext set
                /// until Reset.
                /// </summary>
                private int index;

                public unsafe LanguageIterator(CQuestionnaire* questionnaire_)
                {
                    questionnaire = questionnaire_;

                    // -1 means before the first entry, as IEnumerator requires. Current is only
                    // meaningful after MoveNext has returned true.
                    index = -1;
                }

                /// <summary>
                /// Empty because the iterator owns no native memory, so Dispose has nothing to
                /// free.
                /// </summary>
                private void Finalise()
                {
                }

                public virtual unsafe ILanguage Current
                {
                    get
                    {
                        // Reads the entry at the current index on each access and builds a new
                        // Language. A language inserted during enumeration can shift what a given
                        // index returns.
                        return new Language(Module1.CQuestionnaire__GetLanguage(questionnaire, index));
                    }
                }

                object System.Collections.IEnumerator.Current
                {
                    get
                    {
                        return this.Current;
                    }
                }

                public virtual unsafe bool MoveNext()
                {
                    // The count is re-read on every call. With 3 languages the calls yield indexes
                    // 0, 1 and 2, then return false once the index reaches 3.
                    index = index + 1;

                    if (index >= Module1.CQuestionnaire__GetLanguageCount(questionnaire))
                    {
                        return false;
                    }

                    return true;
                }

                /// <summary>
                /// Rewinds to -1 so that the next MoveNext starts again at index 0.
                /// </summary>
                public virtual void Reset()
                {
                    index = -1;
                }

                /// <summary>
                /// Only the disposing path calls the empty Finalise, so disposing an iterator
                /// leaves the native questionnaire untouched.
                /// </summary>
                protected virtual void Dispose(bool disposing)
                {
                    if (disposing)
                    {
                        Finalise();
                    }
                }

                public void Dispose()
                {
                    Dispose(true);
                    GC.SuppressFinalize(this);
                }
            }
        }

        public partial class ScenarioCollection : IScenarioCollection
        {
            /// <summary>
            /// Copy of the Survey's pointer taken at construction. Every method in this collection
            /// reads versions through it.
            /// </summary>
            private unsafe CQuestionnaire* questionnaire;

            private IContext context;

            public unsafe ScenarioCollection(IContext context_, CQuestionnaire* questionnaire_)
            {
                questionnaire = questionnaire_;

                context = context_;
            }

            /// <summary>
            /// Counts only versions that CVersion__IsDeleted reports as live. It can therefore be
            /// smaller than the number of ids the indexer can find.
            /// </summary>
            public virtual unsafe int Count
            {
                get
                {
                    int index, Count;
                    int c;

                    c = Module1.CQuestionnaire__GetVersionCount(questionnaire);

                    Count = 0;

                    // Walks the full native version list on every call, so the cost grows with the
                    // total number of versions, deleted ones included.
                    for (index = 0; index < c; index = index + 1)
                    {
                        if (!Module1.CVersion__IsDeleted(Module1.CQuestionnaire__GetVersion(questionnaire, index)))
                            Count = Count + 1;
                    }

                    return Count;
                }
            }

            /// <summary>
            /// The scenario with that id, deleted or not. It returns null when nothing matches.
            /// </summary>
            public virtual unsafe IScenario this[int id]
            {
                get
                {
                    int index;
                    CVersion* version;

                    int count;

                    count = Module1.CQuestionnaire__GetVersionCount(questionnaire);

                    for (index = 0; index < count; index = index + 1)
                    {
                        version = Module1.CQuestionnaire__GetVersion(questionnaire, index);

                        if (Module1.CVersion__GetId(version) == id)
                        {
                            return new Scenario(context, questionnaire, version);
                        }
                    }

                    return null;
                }
            }

            public virtual bool Remove(string technicalName_)
            {
                // The string indexer resolves the technical name, and the Delete result is
                // returned as is.
                return this[technicalName_].Delete();
            }

            public virtual bool Remove(int scenarioId_)
            {
                // Needs an existing id: the indexer returns null for an unknown one, and the
                // Delete call then throws NullReferenceException. Deleted scenarios are still
                // found, so Delete can run on one that is already deleted.
                return this[scenarioId_].Delete();
            }

            /// <summary>
            /// Each call returns a new iterator, which skips deleted versions.
            /// </summary>
            public unsafe IEnumerator<IScenario> GetEnumerator()
            {
                return new ScenarioIterator(context, questionnaire);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            public class ScenarioIterator : IScenarioIterator
            {
                private unsafe CQuestionnaire* questionnaire;

                private IContext context;

                private int index;

                /// <summary>
                /// Starts at -1, before the first version.
                /// </summary>
                public unsafe ScenarioIterator(IContext context_, CQuestionnaire* questionnaire_)
                {
                    questionnaire = questionnaire_;

                    context = context_;

                    index = -1;
                }

                /// <summary>
                /// Empty because the iterator owns no native memory.
                /// </summary>
                private void Finalise()
                {
                }

                public virtual unsafe IScenario Current
                {
                    get
                    {
                        // Builds a Scenario over the version at the current index, which MoveNext
                        // has already checked is not deleted.
                        return new Scenario(context, questionnaire, Module1.CQuestionnaire__GetVersion(questionnaire, index));
                    }
                }

                object System.Collections.IEnumerator.Current
                {
                    get
                    {
                        return this.Current;
                    }
                }

                public virtual unsafe bool MoveNext()
                {
                    int c;

                    // The count is re-read on each call, so versions added between calls are
                    // reached.
                    c = Module1.CQuestionnaire__GetVersionCount(questionnaire);

                    // The do-while advances at least one step, then moves past deleted versions.
                    // With versions live, deleted, live the calls stop at indexes 0 and 2 and then
                    // return false, which matches a Count of 2.
                    do
                    {
                        index = index + 1;
                    }
                    while (index < c && Module1.CVersion__IsDeleted(Module1.CQuestionnaire__GetVersion(questionnaire, index)));

                    // Once past the end the index stays at or beyond c, so further calls keep
                    // returning false until Reset, as long as no versions are added.
                    if (index >= c)
                    {
                        return false;
                    }

                    return true;
                }

                /// <summary>
                /// Returns to -1 so that enumeration restarts at the first live version.
                /// </summary>
                public virtual void Reset()
                {
                    index = -1;
                }

                protected virtual void Dispose(bool disposing)
                {
                    if (disposing)
                    {
                        Finalise();
                    }
                }

                public void Dispose()
                {
                    Dispose(true);
                    GC.SuppressFinalize(this);
                }
            }
        }

        public partial class CategoryCollection : ICategoryCollection2
        {
            /// <summary>
            /// Copy of the Survey's pointer, used to reach the native category list.
            /// </summary>
            private unsafe CQuestionnaire* questionnaire;

            private IContext context;

            public unsafe CategoryCollection(IContext context_, CQuestionnaire* questionnaire_)
            {
                questionnaire = questionnaire_;

                context = context_;
            }

            /// <summary>
            /// Counts only categories that CQuestionClass__IsDeleted reports as live, which is the
            /// same test the iterator applies.
            /// </summary>
            public virtual unsafe int Count
            {
                get
                {
                    int index, Count;
                    int c;

                    c = Module1.CQuestionnaire__GetCategoryCount(questionnaire);

                    Count = 0;

                    for (index = 0; index < c; index = index + 1)
                    {
                        // Each step makes two native calls: one to fetch the category and one to
                        // test it.
                        if (!Module1.CQuestionClass__IsDeleted(Module1.CQuestionnaire__GetCategory(questionnaire, index)))
                            Count = Count + 1;
                    }

                    return Count;
                }
            }

            /// <summary>
            /// Returns the category with that id, deleted or not, or null if none has it.
            /// </summary>
            public virtual unsafe ICategory this[int id]
            {
                // Matches on CQuestionClass__GetId, so a category is found by its id, not by its
                // position.
                get
                {
                    int index;
                    CQuestionClass* category;

                    int count;

                    count = Module1.CQuestionnaire__GetCategoryCount(questionnaire);

                    for (index = 0; index < count; index = index + 1)
                    {
                        category = Module1.CQuestionnaire__GetCategory(questionnaire, index);

                        if (Module1.CQuestionClass__GetId(category) == id)
                        {
                            return new Category(context, questionnaire, category);
                        }
                    }

                    return null;
                }
            }

            public virtual ICategory Create()
            {
                return Create("");
            }

            public virtual bool Remove(string technicalName_)
            {
                return this[technicalName_].Delete();
            }

            /// <summary>
            /// Needs an existing id: the indexer returns null for an unknown one, and the Delete
            /// call then throws NullReferenceException.
            /// </summary>
            public virtual bool Remove(int categoryId_)
            {
                return this[categoryId_].Delete();
            }

            /// <summary>
            /// Each call returns a new iterator that starts before the first category.
            /// </summary>
            public unsafe IEnumerator<ICategory> GetEnumerator()
            {
                return new CategoryIterator(context, questionnaire);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            /// <summary>
            /// Uses the same index-and-skip scheme as the other iterators, applied to the native
            /// category list.
            /// </summary>
            public class CategoryIterator : ICategoryIterator
            {
                private unsafe CQuestionnaire* questionnaire;

                private IContext context;

                private int index;

                public unsafe CategoryIterator(IContext context_, CQuestionnaire* questionnaire_)
                {
                    questionnaire = questionnaire_;

                    context = context_;

                    index = -1;
                }

                /// <summary>
                /// Empty because the iterator owns no native memory.
                /// </summary>
                private void Finalise()
                {
                }

                public virtual unsafe ICategory Current
                {
                    get
                    {
                        // A new Category is built on each read of Current, over the category at
                        // the current index.
                        return new Category(context, questionnaire, Module1.CQuestionnaire__GetCategory(questionnaire, index));
                    }
                }

                object System.Collections.IEnumerator.Current
                {
                    get
                    {
                        return this.Current;
                    }
                }

                public virtual unsafe bool MoveNext()
                {
                    int c;

                    // Re-read on each call, so the bound follows the live category list.
                    c = Module1.CQuestionnaire__GetCategoryCount(questionnaire);

                    // Advances at least once, then keeps moving while the category at the index is
                    // deleted. With categories deleted, live, the first call stops at index 1.
                    do
                    {
                        index = index + 1;
                    }
                    while (index < c && Module1.CQuestionClass__IsDeleted(Module1.CQuestionnaire__GetCategory(questionnaire, index)));

                    if (index >= c)
                    {
                        return false;
                    }

                    return true;
                }

                /// <summary>
                /// Returns to -1 so that the next MoveNext finds the first live category.
                /// </summary>
                public virtual void Reset()
                {
                    index = -1;
                }

                protected virtual void Dispose(bool disposing)
                {
                    if (disposing)
                    {
                        Finalise();
                    }
                }

                public void Dispose()
                {
                    Dispose(true);
                    GC.SuppressFinalize(this);
                }
            }
        }

        public partial class ResourceCollection : IResourceCollection
        {
            /// <summary>
            /// Copy of the Survey's pointer, used to reach the shared native media list.
            /// </summary>
            private unsafe CQuestionnaire* questionnaire;

            private IContext context;

            public unsafe ResourceCollection(IContext context_, CQuestionnaire* questionnaire_)
            {
                questionnaire = questionnaire_;

                context = context_;
            }

            /// <summary>
            /// Counts resources that are not deleted and are in the default language; controls and
            /// page templates are not resources.
            /// </summary>
            public virtual unsafe int Count
            {
                // All three tests must pass. With default language 1, a live resource in language
                // 1 counts, while the same resource in language 2, a deleted resource, or a
                // control in language 1 does not.
                get
                {
                    int index, Count;
                    CMediaResource* resource;
                    int mediaCount, defaultLanguageId;

                    mediaCount = Module1.CQuestionnaire__GetMediaCount(questionnaire);

                    // Read once per call, so a change to DefaultLanguageId takes effect on the
                    // next Count.
                    defaultLanguageId = Module1.CQuestionnaire__GetDefaultLanguageId(questionnaire);

                    Count = 0;

                    for (index = 0; index < mediaCount; index = index + 1)
                    {
                        resource = Module1.CQuestionnaire__GetMedia(questionnaire, index);

                        if (!Module1.CMediaResource__IsDeleted(resource) &&
                            Module1.CMediaResource__GetLanguageId(resource) == defaultLanguageId &&
                            Module1.CMediaResource__GetBaseType(resource) == Module.Library.BaseTypeMedia_.BT_Resource)
                        {
                            Count = Count + 1;
                        }
                    }

                    return Count;
                }
            }

            /// <summary>
            /// Despite the parameter name, this matches the resource id. Only resources in the
            /// questionnaire's default language are considered. Deleted resources are not
            /// excluded, and null is returned when nothing matches.
            /// </summary>
            public virtual unsafe IResource this[int languageId]
            {
                get
                {
                    int index;
                    CMediaResource* resource;

                    int mediaCount, defaultLanguageId;

                    // Walks the whole media list, which also holds controls and page templates,
                    // and relies on the base-type test to keep only resources.
                    mediaCount = Module1.CQuestionnaire__GetMediaCount(questionnaire);

                    defaultLanguageId = Module1.CQuestionnaire__GetDefaultLanguageId(questionnaire);

                    for (index = 0; index < mediaCount; index = index + 1)
                    {
                        resource = Module1.CQuestionnaire__GetMedia(questionnaire, index);

                        // The id comes from the resource-specific getter, GetIdForResources.
                        // ControlCollection reads a separate control id getter instead.
                        if (Module1.CMediaResource__GetIdForResources(resource) == languageId &&
                            Module1.CMediaResource__GetLanguageId(resource) == defaultLanguageId &&
                            Module1.CMediaResource__GetBaseType(resource) == Module.Library.BaseTypeMedia_.BT_Resource)
                        {
                            return new Resource(context, questionnaire, resource);
                        }
                    }

                    return null;
                }
            }

            /// <summary>
            /// The string indexer resolves the technical name, and the Delete result is returned as
            /// is.
            /// </summary>
            public virtual bool Remove(string technicalName_)
            {
                return this[technicalName_].Delete();
            }

            public virtual bool Remove(int resourceId_)
            {
                // Needs a resource with that id in the default language: otherwise the indexer
                // returns null and the Delete call throws NullReferenceException.
                return this[resourceId_].Delete();
            }

            /// <summary>
            /// Each call returns a new iterator over the shared media list.
            /// </summary>
            public unsafe IEnumerator<IResource> GetEnumerator()
            {
                return new ResourceIterator(context, questionnaire);
            }

            /// <summary>
            /// Virtual bridge for the non-generic interface. An override here changes what
            /// non-generic enumeration returns, while the generic GetEnumerator stays the same.
            /// </summary>
            public virtual IEnumerator GetEnumeratorBase()
            {
                return GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                // Goes through GetEnumeratorBase rather than calling GetEnumerator directly.
                return this.GetEnumeratorBase();
            }

            public class ResourceIterator : IResourceIterator
            {
                private unsafe CQuestionnaire* questionnaire;

                private IContext context;

                private int index;

                /// <summary>
                /// Starts at -1, before the first media entry.
                /// </summary>
                public unsafe ResourceIterator(IContext context_, CQuestionnaire* questionnaire_)
                {
                    questionnaire = questionnaire_;

                    context = context_;

                    index = -1;
                }

                /// <summary>
                /// Empty because the iterator owns no native memory.
                /// </summary>
                private void Finalise()
                {
                }

                public virtual unsafe IResource Current
                {
                    get
                    {
                        // Wraps the raw media entry at the current index in a new Resource on each
                        // read.
                        return new Resource(context, questionnaire, Module1.CQuestionnaire__GetMedia(questionnaire, index));
                    }
                }

                object System.Collections.IEnumerator.Current
                {
                    get
                    {
                        return this.Current;
                    }
                }

                public virtual unsafe bool MoveNext()
                {
                    CMediaResource* resource;
                    int mediaCount;
                    int defaultLanguageId;

                    // Both the count and the default language are re-read on each call, so changes
                    // made between calls take effect at the next step.
                    mediaCount = Module1.CQuestionnaire__GetMediaCount(questionnaire);

                    defaultLanguageId = Module1.CQuestionnaire__GetDefaultLanguageId(questionnaire);

                    do
                    {
                        index = index + 1;

                        // Reaching the end returns at once, so GetMedia is never called with an
                        // index past the last entry.
                        if (index >= mediaCount)
                        {
                            return false;
                        }

                        // Fetched only after the bounds check, so the filter below always tests a
                        // valid entry.
                        resource = Module1.CQuestionnaire__GetMedia(questionnaire, index);
                    }
                    // This filter skips controls and page templates, as Count does.
                    while (index < mediaCount && (Module1.CMediaResource__IsDeleted(resource)
                        || Module1.CMediaResource__GetLanguageId(resource) != defaultLanguageId
                        || Module1.CMediaResource__GetBaseType(resource) == Module.Library.BaseTypeMedia_.BT_Control
                        || Module1.CMediaResource__GetBaseType(resource) == Module.Library.BaseTypeMedia_.BT_PageTemplate));

                    if (index >= mediaCount)
                    {
                        return false;
                    }

                    return true;
                }

                /// <summary>
                /// Returns to -1 so that the filters are applied again from the first media entry.
                /// </summary>
                public virtual void Reset()
                {
                    index = -1;
                }

                protected virtual void Dispose(bool disposing)
                {
                    if (disposing)
                    {
                        Finalise();
                    }
                }

                public void Dispose()
                {
                    Dispose(true);
                    GC.SuppressFinalize(this);
                }
            }
        }

        public partial class QuestionCollection : IQuestionCollection
        {
            /// <summary>
            /// Copy of the Survey's pointer, used to reach the native question list.
            /// </summary>
            private unsafe CQuestionnaire* questionnaire;

            private IContext context;

            public unsafe QuestionCollection(IContext context_, CQuestionnaire* questionnaire_)
            {
                questionnaire = questionnaire_;

                context = context_;
            }

            /// <summary>
            /// Counts indexes for which CQuestionnaire__IsQuestionAt returns true. The iterator
            /// applies its own validated and position rules, so the two results are computed
            /// differently.
            /// </summary>
            public virtual unsafe int Count
            {
                get
                {
                    int index, Count;
                    int questionCount;

                    questionCount = Module1.CQuestionnaire__GetQuestionCount(questionnaire);

                    Count = 0;

                    for (index = 0; index < questionCount; index = index + 1)
                    {
                        if (Module1.CQuestionnaire__IsQuestionAt(questionnaire, index))
                        {
                            Count = Count + 1;
                        }
                    }

                    return Count;
                }
            }

            public virtual IQuestion Create(int parentId, int position)
            {
                // This overload and the one below both forward to the three-argument Create; this
                // one passes an empty name.
                return Create(parentId, position, "");
            }

            public virtual IQuestion Create(int parentId, string inlinedName_)
            {
                // Passes -1 as the position and keeps the caller's name.
                return Create(parentId, -1, inlinedName_);
            }

            public virtual IQuestion Create()
            {
                return Create("");
            }

            public virtual bool Remove(string technicalName_)
            {
                // The string indexer resolves the technical name, and the Delete result is
                // returned as is.
                return this[technicalName_].Delete();

            }

            public virtual bool Remove(int questionId_)
            {
                return this[questionId_].Delete();
            }

            public unsafe IEnumerator<IQuestion> GetEnumerator()
            {
                // Each call returns a new iterator, which applies the validated and position
                // skipping in MoveNext.
                return new QuestionIterator(context, questionnaire);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            public class QuestionIterator : IQuestionIterator
            {
                private unsafe CQuestionnaire* questionnaire;

                private IContext context;

                private int index;

                /// <summary>
                /// Starts at -1, before the first question.
                /// </summary>
                public unsafe QuestionIterator(IContext context_, CQuestionnaire* questionnaire_)
                {
                    questionnaire = questionnaire_;

                    context = context_;

                    index = -1;
                }

                /// <summary>
                /// Empty because the iterator owns no native memory.
                /// </summary>
                private void Finalise()
                {
                }

                public virtual unsafe IQuestion Current
                {
                    get
                    {
                        // Builds a new Question over the native question at the current index.
                        // After a successful MoveNext this is a question that
                        // CQuestion__IsValidated reports as false.
                        return new Question(context, questionnaire, Module1.CQuestionnaire__GetQuestion(questionnaire, index));
                    }
                }

                object System.Collections.IEnumerator.Current
                {
                    get
                    {
                        return this.Current;
                    }
                }

                public virtual unsafe bool MoveNext()
                {
                    int questionCount;
                    CQuestion* question;
                    bool isValidated;
                    short position;

                    // Read once per call and used as the bound for every step of the skip below.
                    questionCount = Module1.CQuestionnaire__GetQuestionCount(questionnaire);

                    while (true)
                    {
                        // Always advances at least one entry, so the previous Current is never
                        // returned again.
                        index = index + 1;

                        if (index >= questionCount)
                        {
                            return false;
                        }

                        question = Module1.CQuestionnaire__GetQuestion(questionnaire, index);
                        // The first question reached sets the mode: isValidated and position are
                        // taken from it and stay fixed during the skip below.
                        isValidated = Module1.CQuestion__IsValidated(question);
                        position = Module1.CQuestion__GetPosition(question);

                        if (index >= questionCount)
                        {
                            return false;
                        }

                        // This sequence is a trick to get questions of a questionnaire
                        // without having to implement a hierarchical model.
                        while (Module1.CQuestion__IsValidated(question) ||
                            (isValidated == true && Module1.CQuestion__GetPosition(question) > position))
                        {
                            // With positions 1, 2, 3, 1 and only the first question validated, the
                            // skip passes indexes 0, 1 and 2, because 2 and 3 exceed 1, and stops
                            // at index 3, which becomes Current. Later validated questions are
                            // skipped whatever their position. A question that is not validated on
                            // entry leaves the loop at once.
                            index = index + 1;

                            // The fetch is guarded so the native list is never read past its end;
                            // the check below then leaves the loop.
                            if (index < questionCount)
                            {
                                question = Module1.CQuestionnaire__GetQuestion(questionnaire, index);
                            }

                            if (index >= questionCount)
                            {
                                break;
                            }
                        }

                        // After the inner loop the question is either beyond the end or not
                        // validated, so control leaves the outer loop on its first pass.
                        if (index >= questionCount || !Module1.CQuestion__IsValidated(question))
                        {
                            break;
                        }
                    }

                    // False once the skip has run past the last question. Later calls keep
                    // returning false until Reset.
                    if (index >= questionCount)
                    {
                        return false;
                    }

                    return true;
                }

                /// <summary>
                /// Returns to -1 so that the skip logic restarts at the first question.
                /// </summary>
                public virtual void Reset()
                {
                    index = -1;
                }

                protected virtual void Dispose(bool disposing)
                {
                    if (disposing)
                    {
                        Finalise();
                    }
                }

                public void Dispose()
                {
                    Dispose(true);
                    GC.SuppressFinalize(this);
                }
            }
        }

        public partial class RoutingCollection : IRoutingCollection
        {
            /// <summary>
            /// Copy of the Survey's pointer, used to reach the native filter list.
            /// </summary>
            private unsafe CQuestionnaire* questionnaire;

            private IContext context;

            public unsafe RoutingCollection(IContext context_, CQuestionnaire* questionnaire_)
            {
                questionnaire = questionnaire_;

                context = context_;
            }

            /// <summary>
            /// Uses CFiltre__IsDeletedForRoutings, the same test the iterator uses, so Count equals
            /// the number of routings enumerated.
            /// </summary>
            public virtual unsafe int Count
            {
                get
                {
                    int index, Count;
                    int c;

                    c = Module1.CQuestionnaire__GetFilterCount(questionnaire);

                    Count = 0;

                    for (index = 0; index < c; index = index + 1)
                    {
                        if (!Module1.CFiltre__IsDeletedForRoutings(Module1.CQuestionnaire__GetFilter(questionnaire, index)))
                            Count = Count + 1;
                    }

                    return Count;
                }
            }

            /// <summary>
            /// Returns the routing with that id, including deleted ones, or null if there is none.
            /// </summary>
            public virtual unsafe IRouting this[int id]
            {
                get
                {
                    int index;
                    CFiltre* filter;

                    int count;

                    count = Module1.CQuestionnaire__GetFilterCount(questionnaire);

                    for (index = 0; index < count; index = index + 1)
                    {
                        filter = Module1.CQuestionnaire__GetFilter(questionnaire, index);

                        // Matches on CFiltre__GetId. Routings that the deleted test would hide
                        // from Count are still returned here.
                        if (Module1.CFiltre__GetId(filter) == id)
                        {
                            return new Routing(context, questionnaire, filter);
                        }
                    }

                    return null;
                }
            }

            public virtual IRouting Create()
            {
                return Create("");
            }

            public virtual bool Remove(string technicalName_)
            {
                // The string indexer resolves the technical name, and the Delete result is
                // returned as is.
                return this[technicalName_].Delete();
            }

            public virtual bool Remove(int routingId_)
            {
                // Needs an existing id: the indexer returns null for an unknown one, and the
                // Delete call then throws NullReferenceException.
                return this[routingId_].Delete();
            }

            public unsafe IEnumerator<IRouting> GetEnumerator()
            {
                // Each call returns a new iterator that starts before the first filter.
                return new RoutingIterator(context, questionnaire);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            public class RoutingIterator : IRoutingIterator
            {
                private unsafe CQuestionnaire* questionnaire;

                private IContext context;

                private int index;

                /// <summary>
                /// Starts at -1, before the first filter.
                /// </summary>
                public unsafe RoutingIterator(IContext context_, CQuestionnaire* questionnaire_)
                {
                    questionnaire = questionnaire_;

                    context = context_;

                    index = -1;
                }

                /// <summary>
                /// Empty because the iterator owns no native memory.
                /// </summary>
                private void Finalise()
                {
                }

                public virtual unsafe IRouting Current
                {
                    get
                    {
                        // Builds a new Routing over the filter at the current index on each read.
                        return new Routing(context, questionnaire, Module1.CQuestionnaire__GetFilter(questionnaire, index));
                    }
                }

                object System.Collections.IEnumerator.Current
                {
                    get
                    {
                        return this.Current;
                    }
                }

                public virtual unsafe bool MoveNext()
                {
                    int c;

                    c = Module1.CQuestionnaire__GetFilterCount(questionnaire);

                    // Advances at least once, then moves past filters that
                    // CFiltre__IsDeletedForRoutings flags. With filters live, flagged, flagged,
                    // live the calls stop at indexes 0 and 3.
                    do
                    {
                        index = index + 1;
                    }
                    while (index < c && Module1.CFiltre__IsDeletedForRoutings(Module1.CQuestionnaire__GetFilter(questionnaire, index)));

                    if (index >= c)
                    {
                        return false;
                    }

                    return true;
                }

                /// <summary>
                /// Returns to -1 so that enumeration restarts at the first unflagged filter.
                /// </summary>
                public virtual void Reset()
                {
                    index = -1;
                }

                protected virtual void Dispose(bool disposing)
                {
                    if (disposing)
                    {
                        Finalise();
                    }
                }

                public void Dispose()
                {
                    Dispose(true);
                    GC.SuppressFinalize(this);
                }
            }
        }

        public partial class ElementCollection : IElementCollection
        {
            /// <summary>
            /// Copy of the Survey's pointer, used to reach the native element list.
            /// </summary>
            private unsafe CQuestionnaire* questionnaire;

            private IContext context;

            public unsafe ElementCollection(IContext context_, CQuestionnaire* questionnaire_)
            {
                questionnaire = questionnaire_;

                context = context_;
            }

            /// <summary>
            /// An element counts only when it is not deleted and the questionnaire reports its
            /// index as historised. The iterator applies the same two tests, so Count matches
            /// enumeration.
            /// </summary>
            public virtual unsafe int Count
            {
                get
                {
                    int index, Count;
                    int c;

                    c = Module1.CQuestionnaire__GetElementCount(questionnaire);

                    Count = 0;

                    for (index = 0; index < c; index = index + 1)
                    {
                        // IsHistorised is asked of the questionnaire by index, not of the element,
                        // so it depends on the element's position in the list.
                        if (!Module1.CDOMElement__IsDeleted(Module1.CQuestionnaire__GetElement(questionnaire, index)) &&
                            Module1.CQuestionnaire__IsHistorised(questionnaire, index))
                            Count = Count + 1;
                    }

                    return Count;
                }
            }

            /// <summary>
            /// Compares each element's GetOdtiId value with the argument, deleted or not. GetById
            /// uses the same comparison and returns the same element.
            /// </summary>
            public virtual unsafe IElement this[int questionId]
            {
                get
                {
                    int index;
                    CDOMElement* delement;

                    int count;

                    count = Module1.CQuestionnaire__GetElementCount(questionnaire);

                    for (index = 0; index < count; index = index + 1)
                    {
                        delement = Module1.CQuestionnaire__GetElement(questionnaire, index);

                        if (Module1.CDOMElement__GetOdtiId(delement) == questionId)
                        {
                            return new Element(context, questionnaire, delement);
                        }
                    }

                    return null;
                }
            }

            /// <summary>
            /// Returns the first element in list order whose GetOdtiId equals id, or null. Deleted
            /// and non-historised elements are included.
            /// </summary>
            public virtual unsafe IElement GetById(int id)
            {
                int index;
                CDOMElement* delement;

                int count;

                count = Module1.CQuestionnaire__GetElementCount(questionnaire);

                for (index = 0; index < count; index = index + 1)
                {
                    delement = Module1.CQuestionnaire__GetElement(questionnaire, index);

                    if (Module1.CDOMElement__GetOdtiId(delement) == id)
                    {
                        return new Element(context, questionnaire, delement);
                    }
                }

                return null;
            }

            /// <summary>
            /// Maps the public ElementType onto a native element type, then returns the first
            /// element of that type.
            /// </summary>
            public virtual unsafe IElement GetByType(ElementType type)
            {
                int index;
                CDOMElement* delement;
                int elementCount;
                CDOMElement.Type elementType;

                // Page and any value not listed below both map to DET_Undefined, so they find the
                // same element. Caption looks for DET_Scenario and MergingPage for
                // DET_PageTemplate.
                if (type == ElementType.Page)
                {
                    elementType = CDOMElement.Type.DET_Undefined;
                }
                else if (type == ElementType.Container)
                {
                    elementType = CDOMElement.Type.DET_Survey;
                }
                else if (type == ElementType.Caption)
                {
                    elementType = CDOMElement.Type.DET_Scenario;
                }
                else if (type == ElementType.Question)
                {
                    elementType = CDOMElement.Type.DET_Question;
                }
                else if (type == ElementType.Control)
                {
                    elementType = CDOMElement.Type.DET_Control;
                }
                else if (type == ElementType.MergingPage)
                {
                    elementType = CDOMElement.Type.DET_PageTemplate;
                }
                else
                {
                    elementType = CDOMElement.Type.DET_Undefined;
                }

                // Read once, and the scan stops at the first match.
                elementCount = Module1.CQuestionnaire__GetElementCount(questionnaire);

                for (index = 0; index < elementCount; index = index + 1)
                {
                    delement = Module1.CQuestionnaire__GetElement(questionnaire, index);

                    // The deleted and historised tests used by Count and the iterator are not
                    // applied here. The result is null if no element has that type.
                    if (Module1.CDOMElement__GetType(delement) == elementType)
                    {
                        return new Element(context, questionnaire, delement);
                    }
                }

                return null;
            }

            public virtual bool Remove(int questionId_)
            {
                // Needs an existing id: the indexer returns null for an unknown one, and the
                // Delete call then throws NullReferenceException.
                return this[questionId_].Delete();
            }

            public unsafe IEnumerator<IElement> GetEnumerator()
            {
                // Each call returns a new iterator that skips deleted and non-historised elements.
                return new ElementIterator(context, questionnaire);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            public class ElementIterator : IElementIterator
            {
                private unsafe CQuestionnaire* questionnaire;

                private IContext context;

                private int index;

                /// <summary>
                /// Starts at -1, before the first element.
                /// </summary>
                public unsafe ElementIterator(IContext context_, CQuestionnaire* questionnaire_)
                {
                    questionnaire = questionnaire_;

                    context = context_;

                    index = -1;
                }

                private void Finalise()
                {
                }

                public virtual unsafe IElement Current
                {
                    get
                    {
                        // Builds a new Element over the element at the current index on each read.
                        return new Element(context, questionnaire, Module1.CQuestionnaire__GetElement(questionnaire, index));
                    }
                }

                object System.Collections.IEnumerator.Current
                {
                    get
                    {
                        return this.Current;
                    }
                }

                public virtual unsafe bool MoveNext()
                {
                    int c;
                    // Starts as null; the loop condition reads it only after it has been fetched
                    // at an in-range index.
                    CDOMElement* element = null;

                    c = Module1.CQuestionnaire__GetElementCount(questionnaire);

                    // Advances at least once and keeps going while the entry is not historised or
                    // is deleted.
                    do
                    {
                        index = index + 1;

                        if (index < c)
                        {
                            element = Module1.CQuestionnaire__GetElement(questionnaire, index);
                        }
                    }
                    // Short-circuit order matters. index < c is tested first so that neither
                    // native call sees an index past the end, and the historised test runs before
                    // element is used.
                    while (index < c && (!Module1.CQuestionnaire__IsHistorised(questionnaire, index) || 
                           Module1.CDOMElement__IsDeleted(element)));

                    // False once every remaining element has failed the filter.
                    if (index >= c)
                    {
                        return false;
                    }

                    return true;
                }

                /// <summary>
                /// Returns to -1 so that the next MoveNext starts again from the first element.
                /// </summary>
                public virtual void Reset()
                {
                    index = -1;
                }

                protected virtual void Dispose(bool disposing)
                {
                    if (disposing)
                    {
                        Finalise();
                    }
                }

                public void Dispose()
                {
                    Dispose(true);
                    GC.SuppressFinalize(this);
                }
            }
        }

        public partial class MediaCollection : IMediaCollection
        {
            /// <summary>
            /// Copy of the Survey's pointer, used to reach the native OES list.
            /// </summary>
            private unsafe CQuestionnaire* questionnaire;

            private IContext context;

            public unsafe MediaCollection(IContext context_, CQuestionnaire* questionnaire_)
            {
                questionnaire = questionnaire_;

                context = context_;
            }

            /// <summary>
            /// Counts entries in the OES list that CMedia__IsDeleted reports as live. Controls,
            /// resources and page templates are kept in the other media list and are not counted
            /// here.
            /// </summary>
            public virtual unsafe int Count
            {
                get
                {
                    int index, Count;
                    int c;

                    c = Module1.CQuestionnaire__GetOESCount(questionnaire);

                    Count = 0;

                    for (index = 0; index < c; index = index + 1)
                    {
                        if (!Module1.CMedia__IsDeleted(Module1.CQuestionnaire__GetOES(questionnaire, index)))
                            Count = Count + 1;
                    }

                    return Count;
                }
            }

            /// <summary>
            /// The argument is compared with CMedia__GetOdtiId of each OES entry, deleted ones
            /// included. The first match is wrapped in a new Media; otherwise the result is null.
            /// </summary>
            public virtual unsafe IMedia this[int questionId]
            {
                get
                {
                    int index;
                    CMedia* odelement;

                    int count;

                    count = Module1.CQuestionnaire__GetOESCount(questionnaire);

                    for (index = 0; index < count; index = index + 1)
                    {
                        odelement = Module1.CQuestionnaire__GetOES(questionnaire, index);

                        if (Module1.CMedia__GetOdtiId(odelement) == questionId)
                        {
                            return new Media(context,questionnaire, odelement);
                        }
                    }

                    return null;
                }
            }

            public virtual bool Remove(int odtiId_)
            {
                // Needs an existing id: the indexer returns null for an unknown one, and the
                // Delete call then throws NullReferenceException.
                return this[odtiId_].Delete();
            }

            public unsafe IEnumerator<IMedia> GetEnumerator()
            {
                // Each call returns a new iterator that skips deleted OES entries.
                return new MediaIterator(context, questionnaire);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            public class MediaIterator : IMediaIterator
            {
                private unsafe CQuestionnaire* questionnaire;

                private IContext context;

                private int index;

                /// <summary>
                /// Starts at -1, before the first OES entry.
                /// </summary>
                public unsafe MediaIterator(IContext context_, CQuestionnaire* questionnaire_)
                {
                    questionnaire = questionnaire_;

                    context = context_;

                    index = -1;
                }

                /// <summary>
                /// Empty because the iterator owns no native memory.
                /// </summary>
                private void Finalise()
                {
                }

                public virtual unsafe IMedia Current
                {
                    get
                    {
                        // Builds a new Media over the OES entry at the current index on each read.
                        return new Media(context, questionnaire, Module1.CQuestionnaire__GetOES(questionnaire, index));
                    }
                }

                object System.Collections.IEnumerator.Current
                {
                    get
                    {
                        return this.Current;
                    }
                }

                public virtual unsafe bool MoveNext()
                {
                    int c;

                    c = Module1.CQuestionnaire__GetOESCount(questionnaire);

                    // Advances at least once, then moves past deleted entries, with the count
                    // re-read on every call.
                    do
                    {
                        index = index + 1;
                    }
                    while (index < c && Module1.CMedia__IsDeleted(Module1.CQuestionnaire__GetOES(questionnaire, index)));

                    if (index >= c)
                    {
                        return false;
                    }

                    return true;
                }

                /// <summary>
                /// Returns to -1 so that enumeration restarts at the first live entry.
                /// </summary>
                public virtual void Reset()
                {
                    index = -1;
                }

                protected virtual void Dispose(bool disposing)
                {
                    if (disposing)
                    {
                        Finalise();
                    }
                }

                public void Dispose()
                {
                    Dispose(true);
                    GC.SuppressFinalize(this);
                }
            }

        }

        public partial class ControlCollection : IControlCollection
        {
            /// <summary>
            /// Copy of the Survey's pointer, used to reach the shared native media list.
            /// </summary>
            private unsafe CQuestionnaire* questionnaire;

            private IContext context;

            public unsafe ControlCollection(IContext context_, CQuestionnaire* questionnaire_)
            {
                questionnaire = questionnaire_;

                context = context_;
            }

            /// <summary>
            /// There is no language filter, unlike resources: a control in any language counts if
            /// it is not deleted.
            /// </summary>
            public virtual unsafe int Count
            {
                get
                {
                    int index, Count;
                    CMediaResource* resource;

                    int mediaCount;

                    mediaCount = Module1.CQuestionnaire__GetMediaCount(questionnaire);

                    Count = 0;

                    for (index = 0; index < mediaCount; index = index + 1)
                    {
                        resource = Module1.CQuestionnaire__GetMedia(questionnaire, index);

                        // Both the deleted test and the base-type test must pass; the iterator
                        // applies the same pair.
                        if (!Module1.CMediaResource__IsDeleted(resource) &&
                            Module1.CMediaResource__GetBaseType(resource) == Module.Library.BaseTypeMedia_.BT_Control)
                        {
                            Count = Count + 1;
                        }
                    }

                    return Count;
                }
            }

            /// <summary>
            /// Matches through GetIdForControls and requires the control base type. Deleted
            /// controls are still returned.
            /// </summary>
            public virtual unsafe IControl this[int controlId]
            {
                get
                {
                    int index;
                    CMediaResource* resource;

                    int mediaCount;

                    mediaCount = Module1.CQuestionnaire__GetMediaCount(questionnaire);

                    for (index = 0; index < mediaCount; index = index + 1)
                    {
                        resource = Module1.CQuestionnaire__GetMedia(questionnaire, index);

                        if (Module1.CMediaResource__GetIdForControls(resource) == controlId &&
                            Module1.CMediaResource__GetBaseType(resource) == Module.Library.BaseTypeMedia_.BT_Control)
                        {
                            // Control is built from the context and the media entry only; it
                            // receives no questionnaire pointer.
                            return new Control(context, resource);
                        }
                    }

                    return null;
                }
            }

            public virtual IControl Create()
            {
                return Create("");
            }

            public virtual bool Remove(string technicalName_)
            {
                // The string indexer resolves the technical name, and the Delete result is
                // returned as is.
                return this[technicalName_].Delete();
            }

            public virtual bool Remove(int controlId)
            {
                // Needs an existing control id: the indexer returns null for an unknown one, and
                // the Delete call then throws NullReferenceException.
                return this[controlId].Delete();
            }

            public unsafe IEnumerator<IControl> GetEnumerator()
            {
                return new ControlIterator(context, questionnaire);
            }

            public virtual IEnumerator GetEnumeratorBase()
            {
                // Virtual bridge for the non-generic interface, as in ResourceCollection. An
                // override here changes only non-generic enumeration.
                return GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumeratorBase();
            }

            public class ControlIterator : IControlIterator
            {
                private unsafe CQuestionnaire* questionnaire;

                private IContext context;

                private int index;

                /// <summary>
                /// Starts at -1, before the first media entry.
                /// </summary>
                public unsafe ControlIterator(IContext context_, CQuestionnaire* questionnaire_)
                {
                    questionnaire = questionnaire_;

                    context = context_;

                    index = -1;
                }

                /// <summary>
                /// Empty because the iterator owns no native memory.
                /// </summary>
                private void Finalise()
                {
                }

                public virtual unsafe IControl Current
                {
                    get
                    {
                        // Wraps the media entry at the current index in a new Control, without a
                        // questionnaire pointer.
                        return new Control(context, Module1.CQuestionnaire__GetMedia(questionnaire, index));
                    }
                }

                object System.Collections.IEnumerator.Current
                {
                    get
                    {
                        return this.Current;
                    }
                }

                public virtual unsafe bool MoveNext()
                {
                    int mediaCount;
                    CMediaResource* resource;

                    mediaCount = Module1.CQuestionnaire__GetMediaCount(questionnaire);

                    // Steps through the shared media list until it reaches a live control. With
                    // entries resource, control, deleted control, control the calls stop at
                    // indexes 1 and 3.
                    while (true)
                    {
                        index = index + 1;

                        // Reaching the end returns at once, so GetMedia is never called with an
                        // out-of-range index.
                        if (index >= mediaCount)
                        {
                            return false;
                        }

                        resource = Module1.CQuestionnaire__GetMedia(questionnaire, index);

                        // Live controls end the search. Resources and page templates are skipped
                        // whatever their language.
                        if (index >= mediaCount ||
                            (!Module1.CMediaResource__IsDeleted(resource) &&
                             Module1.CMediaResource__GetBaseType(resource) == Module.Library.BaseTypeMedia_.BT_Control))
                        {
                            break;
                        }
                    }

                    if (index >= mediaCount)
                    {
                        return false;
                    }

                    return true;
                }

                /// <summary>
                /// Returns to -1 so that the search restarts at the first media entry.
                /// </summary>
                public virtual void Reset()
                {
                    index = -1;
                }

                protected virtual void Dispose(bool disposing)
                {
                    if (disposing)
                    {
                        Finalise();
                    }
                }

                public void Dispose()
                {
                    Dispose(true);
                    GC.SuppressFinalize(this);
                }
            }
        }

        public partial class PageTemplateCollection : IPageTemplateCollection
        {
            /// <summary>
            /// Copy of the Survey's pointer, used to reach the shared native media list.
            /// </summary>
            private unsafe CQuestionnaire* questionnaire;

            private IContext context;

            public unsafe PageTemplateCollection(IContext context_, CQuestionnaire* questionnaire_)
            {
                questionnaire = questionnaire_;

                context = context_;
            }

            /// <summary>
            /// Applies the same rule as ControlCollection with the page template base type, and
            /// language is not checked.
            /// </summary>
            public virtual unsafe int Count
            {
                get
                {
                    int index, Count;
                    CMediaResource* resource;

                    int mediaCount;

                    mediaCount = Module1.CQuestionnaire__GetMediaCount(questionnaire);

                    Count = 0;

                    for (index = 0; index < mediaCount; index = index + 1)
                    {
                        resource = Module1.CQuestionnaire__GetMedia(questionnaire, index);

                        // The deleted test and the base-type test match the filter the iterator
                        // uses, so Count equals the number of templates enumerated.
                        if (!Module1.CMediaResource__IsDeleted(resource) &&
                            Module1.CMediaResource__GetBaseType(resource) == Module.Library.BaseTypeMedia_.BT_PageTemplate)
                        {
                            Count = Count + 1;
                        }
                    }

                    return Count;
                }
            }

            public virtual IPageTemplate Create()
            {
                return Create("");
            }

            public virtual bool Remove(string technicalName_)
            {
                // The string indexer resolves the technical name, and the Delete result is
                // returned as is.
                return this[technicalName_].Delete();
            }

            public virtual bool Remove(int PageTemplateId)
            {
                return this[PageTemplateId].Delete();
            }

            public unsafe IEnumerator<IPageTemplate> GetEnumerator()
            {
                // Each call returns a new iterator that yields only live page templates.
                return new PageTemplateIterator(context, questionnaire);
            }

            public virtual IEnumerator GetEnumeratorBase()
            {
                // Virtual bridge for the non-generic interface, as in the resource and control
                // collections.
                return GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumeratorBase();
            }

            public class PageTemplateIterator : IPageTemplateIterator
            {
                private unsafe CQuestionnaire* questionnaire;

                private IContext context;

                private int index;

                /// <summary>
                /// Starts at -1, before the first media entry.
                /// </summary>
                public unsafe PageTemplateIterator(IContext context_, CQuestionnaire* questionnaire_)
                {
                    questionnaire = questionnaire_;

                    context = context_;

                    index = -1;
                }

                /// <summary>
                /// Empty because the iterator owns no native memory.
                /// </summary>
                private void Finalise()
                {
                }

                public virtual unsafe IPageTemplate Current
                {
                    get
                    {
                        // PageTemplate, like Control, receives only the context and the media
                        // entry.
                        return new PageTemplate(context, Module1.CQuestionnaire__GetMedia(questionnaire, index));
                    }
                }

                object System.Collections.IEnumerator.Current
                {
                    get
                    {
                        return this.Current;
                    }
                }

                public virtual unsafe bool MoveNext()
                {
                    int mediaCount;
                    CMediaResource* resource;

                    mediaCount = Module1.CQuestionnaire__GetMediaCount(questionnaire);

                    // Steps through the shared media list until it reaches a live page template.
                    // Every other base type and every deleted entry is passed over.
                    while (true)
                    {
                        index = index + 1;

                        // Reaching the end returns at once, so the native list is never read past
                        // its last entry.
                        if (index >= mediaCount)
                        {
                            return false;
                        }

                        // Fetched only after the bounds check, so the filter below always tests a
                        // valid entry.
                        resource = Module1.CQuestionnaire__GetMedia(questionnaire, index);

                        if (index >= mediaCount ||
                            (!Module1.CMediaResource__IsDeleted(resource) &&
                             Module1.CMediaResource__GetBaseType(resource) == Module.Library.BaseTypeMedia_.BT_PageTemplate))
                        {
                            break;
                        }
                    }

                    if (index >= mediaCount)
                    {
                        return false;
                    }

                    return true;
                }

                /// <summary>
                /// Returns to -1 so that the search restarts at the first media entry.
                /// </summary>
                public virtual void Reset()
                {
                    index = -1;
                }

                /// <summary>
                /// Only the disposing path calls the empty Finalise, so disposing the iterator
                /// leaves the native list untouched.
                /// </summary>
                protected virtual void Dispose(bool disposing)
                {
                    if (disposing)
                    {
                        Finalise();
                    }
                }

                public void Dispose()
                {
                    Dispose(true);
                    GC.SuppressFinalize(this);
                }
            }
        }

    }
}
