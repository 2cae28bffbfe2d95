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
        /// Shared by every instance in the process and not synchronised, so concurrent access must
        /// be serialised by the callers.
        /// </summary>
        private static Dictionary<string, CacheInfo> SurveysCache
            = new Dictionary<string, CacheInfo>();

        private IContext context;

        private LanguageCollection languages;

        private ScenarioCollection scenarios;

        private CategoryCollection categories;

        private ResourceCollection resources;

        private QuestionCollection questions;

        private RoutingCollection routings;

        private ElementCollection elements;

        private MediaCollection medias;

        private ControlCollection controls;

        private PageTemplateCollection pageTemplates;

        private bool isLoaded = false;

        /// <summary>
        /// The history of the survey's saves (Survey.Templates.cs), which its revisions read.
        /// </summary>
        private List<Action> history;

        private Dictionary<int, Dictionary<string, List<Action>>> usersSessionsHistory;

        public static void ClearSurveysCache()
        {
            SurveysCache.Clear();
        }

        // Finalisation
        private unsafe void Finalise()
        {
            {
                if (questionnaire != null)
                {
                    Module1.NTFreq(questionnaire);

                    questionnaire = null;
                }
            }
        }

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
                return Module1.rough__questionnaireGetId(questionnaire);
            }
        }

        public virtual unsafe int CreatedBy
        {
            get
            {
                return Module1.rough__questionnaireGetCreatedBy(questionnaire);
            }
        }

        public virtual unsafe int UpdatedBy
        {
            get
            {
                return Module1.rough__questionnaireGetUpdatedBy(questionnaire);
            }
        }

        public virtual unsafe int DeletedBy
        {
            get
            {
                return Module1.rough__questionnaireGetDeletedBy(questionnaire);
            }
        }

        //Common Accesseurs

        public virtual unsafe IError LastError
        {
            get
            {
                string text = ATL.AtlString.Get(Model.Error);
                return text.Length == 0 ? null : new Error { Type = Model.ErrorType, ExtraDescription = text };
            }
        }

        public virtual bool IsLoaded()
        {
            return isLoaded;
        }

        public virtual unsafe bool IsDeleted()
        {
            return Module1.rough__questionnaireIsDeleted(questionnaire);
        }

        /// <summary>
        /// The loaded flag is cleared before the native reload. A failed reload therefore leaves
        /// the survey marked as not loaded rather than keeping its earlier state.
        /// </summary>
        public virtual unsafe bool Reload()
        {
            isLoaded = false;
            if (!Module1.rough__questionnaireReload(questionnaire, true, true, true, true, false, Persistent_.Database, Persistent_.LoadModeFlags_.LMF_Default, true))
                return false;

            isLoaded = true;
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
                return Module1.rough__questionnaireGetPortalId(questionnaire);
            }
            set
            {
                Module1.rough__questionnaireSetPortalId(questionnaire, value);
            }
        }

        public virtual unsafe int DefaultLanguageId
        {
            get
            {
                return Module1.rough__questionnaireGetDefaultLanguageId(questionnaire);
            }
            set
            {
                Module1.rough__questionnaireSetDefaultLanguageId(questionnaire, value);
            }
        }

        public virtual unsafe int DefaultPageTemplateId
        {
            get
            {
                return Module1.rough__questionnaireGetDefaultPagesTemplateId(questionnaire);
            }
        }

        /// <summary>
        /// Define a valid survey folder name based on it's technical name
        /// </summary>
        /// <param name="folderName">technicalName </param>
        /// <returns></returns>
        internal static string SanitizeFolderName(string folderName)
        {
            char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
            string legalName = "";

            for (int index = 0; index < folderName.Length; index = index + 1)
            {
                char c1 = folderName[index];

                if (Array.IndexOf<char>(invalidFileNameChars, c1) == -1)
                {
                    // Builds the name by concatenation, which copies the string for each kept
                    // character. This is only reasonable for short names.
                    legalName = legalName + c1;
                }
            }

            return legalName;
        }

        public virtual unsafe bool SaveAll()
        {
            RecordSave();
            return Module1.rough__questionnaireSave(questionnaire, Persistent_.Database);
        }

        // Collections Accesseurs
        public virtual ILanguageCollection Languages
        {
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
        /// Scans every question's answer options and returns the first one whose id equals the
        /// given id, or null if none matches. Entries that report as validated are skipped along
        /// with their options. The search is linear in the total number of options.
        /// </summary>
        public virtual unsafe IResponse FindResponse(int responseId)
        {
            int questionIndex, responseIndex;
            CQuestion* question;
            CModalite* response;
            int questionCount, responseCount;

            questionCount = Module1.rough__questionnaireQuestionCount(questionnaire);

            for (questionIndex = 0; questionIndex < questionCount; questionIndex = questionIndex + 1)
            {
                question = Module1.rough__questionnaireQuestion(questionnaire, questionIndex);

                if (!Module1.rough__questionIsValidated(question))
                {
                    responseCount = Module1.rough__questionResponseCount(question);

                    for (responseIndex = 0; responseIndex < responseCount; responseIndex = responseIndex + 1)
                    {
                        response = Module1.rough__questionResponse(question, responseIndex);

                        if (Module1.rough__responseGetId(response) == responseId)
                        {
                            return new Response(context, questionnaire, response);
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same scan as FindResponse, but it collects every match instead of stopping at the first
        /// one. An id that occurs under several questions yields several results. An empty id
        /// collection yields an empty list, and a null collection throws on the first option
        /// checked.
        /// </summary>
        public virtual unsafe IEnumerable<IResponse> FindResponses(ICollection<int> responsesIds)
        {
            int questionIndex, responseIndex;
            CQuestion* question;
            CModalite* response;
            int questionCount, responseCount;
            List<IResponse> foundResponses = new List<IResponse>();

            questionCount = Module1.rough__questionnaireQuestionCount(questionnaire);

            for (questionIndex = 0; questionIndex < questionCount; questionIndex = questionIndex + 1)
            {
                question = Module1.rough__questionnaireQuestion(questionnaire, questionIndex);

                if (!Module1.rough__questionIsValidated(question))
                {
                    responseCount = Module1.rough__questionResponseCount(question);

                    for (responseIndex = 0; responseIndex < responseCount; responseIndex = responseIndex + 1)
                    {
                        response = Module1.rough__questionResponse(question, responseIndex);

                        if (responsesIds.Contains(Module1.rough__responseGetId(response)))
                        {
                            foundResponses.Add(new Response(context, questionnaire, response));
                        }
                    }
                }
            }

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
            get
            {
                return questionnaire;
            }
        }

        // Oth Methode
        public virtual bool SaveToXMLFile(string filePath)
        {
            string xmlData = "";

            if (!SaveToXML(ref xmlData))
            {
                return false;
            }

            File.WriteAllText(filePath, xmlData);

            return true;
        }

        public virtual bool LoadFromXMLFile(string filePath)
        {
            // A missing or unreadable file throws rather than returning false.
            return LoadFromXML(File.ReadAllText(filePath));
        }

        public virtual unsafe IInterview CreateInterview()
        {
            return new Interview(context, questionnaire);
        }

        /// <summary>
        /// The attribute lets a corrupted-state exception raised while freeing native memory reach
        /// this frame instead of bypassing it.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both branches free the native questionnaire, once, and clear the pointer, so calling
            // Dispose again does nothing. Collections and iterators hold copies of the pointer and
            // are left dangling after this.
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
            Dispose(true);
            // The native memory has already been released here, so finalisation is suppressed for
            // this object.
            GC.SuppressFinalize(this);
        }

        // Sub Class
        public partial class LanguageCollection : ILanguageCollection
        {
            private unsafe CQuestionnaire* questionnaire;

            private IContext context;

            public unsafe LanguageCollection(IContext context_, CQuestionnaire* questionnaire_)
            {
                questionnaire = questionnaire_;

                context = context_;
            }

            public virtual unsafe int Count
            {
                get
                {
                    return Module1.rough__questionnaireLanguageCount(questionnaire);
                }
            }

            /// <summary>
            /// Linear search on the language id. It returns null when the id is absent.
            /// </summary>
            public virtual unsafe ILanguage this[int languageId]
            {
                get
                {
                    int index;
                    CLanguage* language;

                    int count;

                    count = Module1.rough__questionnaireLanguageCount(questionnaire);

                    for (index = 0; index < count; index = index + 1)
                    {
                        language = Module1.rough__questionnaireLanguage(questionnaire, index);

                        if (Module1.rough__languageGetId(language) == languageId)
                        {
                            return new Language(language);
                        }
                    }

                    return null;
                }
            }

            public virtual unsafe void Add(ILanguage language_)
            {
                // Only the concrete Language type is accepted. Any other implementation of the
                // interface throws an InvalidCastException.
                Language language = (Language)language_;
                Module1.rough__questionnaireInsertLanguage(questionnaire, language.language);
            }

            public unsafe IEnumerator<ILanguage> GetEnumerator()
            {
                return new LanguageIterator(questionnaire);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            public class LanguageIterator : ILanguageIterator
            {
                private unsafe CQuestionnaire* questionnaire;

                private int index;

                public unsafe LanguageIterator(CQuestionnaire* questionnaire_)
                {
                    questionnaire = questionnaire_;

                    index = -1;
                }

                private void Finalise()
                {
                }

                /// <summary>
                /// Valid only after MoveNext has returned true. Before that the index is -1 and is
                /// passed as is to the native call.
                /// </summary>
                public virtual unsafe ILanguage Current
                {
                    get
                    {
                        return new Language(Module1.rough__questionnaireLanguage(questionnaire, index));
                    }
                }

                object System.Collections.IEnumerator.Current
                {
                    get
                    {
                        return this.Current;
                    }
                }

                /// <summary>
                /// Language enumeration has no deletion filter, so every native language is
                /// yielded.
                /// </summary>
                public virtual unsafe bool MoveNext()
                {
                    index = index + 1;

                    if (index >= Module1.rough__questionnaireLanguageCount(questionnaire))
                    {
                        return false;
                    }

                    return true;
                }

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

        public partial class ScenarioCollection : IScenarioCollection
        {
            private unsafe CQuestionnaire* questionnaire;

            private IContext context;

            public unsafe ScenarioCollection(IContext context_, CQuestionnaire* questionnaire_)
            {
                questionnaire = questionnaire_;

                context = context_;
            }

            /// <summary>
            /// Counts only scenarios that are not deleted, which matches what the iterator yields.
            /// </summary>
            public virtual unsafe int Count
            {
                get
                {
                    int index, Count;
                    int c;

                    c = Module1.rough__questionnaireScenarioCount(questionnaire);

                    Count = 0;

                    for (index = 0; index < c; index = index + 1)
                    {
                        if (!Module1.rough__versionIsDeleted(Module1.rough__questionnaireVersion(questionnaire, index)))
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

                    count = Module1.rough__questionnaireScenarioCount(questionnaire);

                    for (index = 0; index < count; index = index + 1)
                    {
                        version = Module1.rough__questionnaireVersion(questionnaire, index);

                        if (Module1.rough__versionGetId(version) == id)
                        {
                            return new Scenario(context, questionnaire, version);
                        }
                    }

                    return null;
                }
            }

            public virtual bool Remove(string technicalName_)
            {
                return this[technicalName_].Delete();
            }

            public virtual bool Remove(int scenarioId_)
            {
                // Throws a NullReferenceException when no scenario matches, because the lookup
                // returns null.
                return this[scenarioId_].Delete();
            }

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

                public unsafe ScenarioIterator(IContext context_, CQuestionnaire* questionnaire_)
                {
                    questionnaire = questionnaire_;

                    context = context_;

                    index = -1;
                }

                private void Finalise()
                {
                }

                public virtual unsafe IScenario Current
                {
                    get
                    {
                        return new Scenario(context, questionnaire, Module1.rough__questionnaireVersion(questionnaire, index));
                    }
                }

                object System.Collections.IEnumerator.Current
                {
                    get
                    {
                        return this.Current;
                    }
                }

                /// <summary>
                /// Skips deleted versions. The count is read again on each call, so versions added
                /// during enumeration are reached.
                /// </summary>
                public virtual unsafe bool MoveNext()
                {
                    int c;

                    c = Module1.rough__questionnaireScenarioCount(questionnaire);

                    do
                    {
                        index = index + 1;
                    }
                    while (index < c && Module1.rough__versionIsDeleted(Module1.rough__questionnaireVersion(questionnaire, index)));

                    if (index >= c)
                    {
                        return false;
                    }

                    return true;
                }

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
            private unsafe CQuestionnaire* questionnaire;

            private IContext context;

            public unsafe CategoryCollection(IContext context_, CQuestionnaire* questionnaire_)
            {
                questionnaire = questionnaire_;

                context = context_;
            }

            public virtual unsafe int Count
            {
                get
                {
                    int index, Count;
                    int c;

                    c = Module1.rough__questionnaireCategoryCount(questionnaire);

                    Count = 0;

                    for (index = 0; index < c; index = index + 1)
                    {
                        if (!Module1.rough__questionClassIsDeleted(Module1.rough__questionnaireCategory(questionnaire, index)))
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
                get
                {
                    int index;
                    CQuestionClass* category;

                    int count;

                    count = Module1.rough__questionnaireCategoryCount(questionnaire);

                    for (index = 0; index < count; index = index + 1)
                    {
                        category = Module1.rough__questionnaireCategory(questionnaire, index);

                        if (Module1.rough__questionClassGetId(category) == id)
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
                // Throws when no category has this name, because the indexer returns null.
                return this[technicalName_].Delete();
            }

            public virtual bool Remove(int categoryId_)
            {
                return this[categoryId_].Delete();
            }

            public unsafe IEnumerator<ICategory> GetEnumerator()
            {
                return new CategoryIterator(context, questionnaire);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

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

                private void Finalise()
                {
                }

                public virtual unsafe ICategory Current
                {
                    get
                    {
                        return new Category(context, questionnaire, Module1.rough__questionnaireCategory(questionnaire, index));
                    }
                }

                object System.Collections.IEnumerator.Current
                {
                    get
                    {
                        return this.Current;
                    }
                }

                /// <summary>
                /// Skips deleted categories, which keeps enumeration in line with Count.
                /// </summary>
                public virtual unsafe bool MoveNext()
                {
                    int c;

                    c = Module1.rough__questionnaireCategoryCount(questionnaire);

                    do
                    {
                        index = index + 1;
                    }
                    while (index < c && Module1.rough__questionClassIsDeleted(Module1.rough__questionnaireCategory(questionnaire, index)));

                    if (index >= c)
                    {
                        return false;
                    }

                    return true;
                }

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
                get
                {
                    int index, Count;
                    CMediaResource* resource;
                    int mediaCount, defaultLanguageId;

                    mediaCount = Module1.rough__questionnaireMediaCount(questionnaire);

                    defaultLanguageId = Module1.rough__questionnaireGetDefaultLanguageId(questionnaire);

                    Count = 0;

                    for (index = 0; index < mediaCount; index = index + 1)
                    {
                        resource = Module1.rough__questionnaireMedia(questionnaire, index);

                        if (!Module1.rough__resourceIsDeleted(resource) &&
                            Module1.rough__resourceGetLanguageId(resource) == defaultLanguageId &&
                            Module1.rough__resourceGetBaseType(resource) == Module.Library.BaseTypeMedia_.BT_Resource)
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

                    mediaCount = Module1.rough__questionnaireMediaCount(questionnaire);

                    defaultLanguageId = Module1.rough__questionnaireGetDefaultLanguageId(questionnaire);

                    for (index = 0; index < mediaCount; index = index + 1)
                    {
                        resource = Module1.rough__questionnaireMedia(questionnaire, index);

                        if (Module1.rough__mediaResourceGetId(resource) == languageId &&
                            Module1.rough__resourceGetLanguageId(resource) == defaultLanguageId &&
                            Module1.rough__resourceGetBaseType(resource) == Module.Library.BaseTypeMedia_.BT_Resource)
                        {
                            return new Resource(context, questionnaire, resource);
                        }
                    }

                    return null;
                }
            }

            public virtual bool Remove(string technicalName_)
            {
                return this[technicalName_].Delete();
            }

            public virtual bool Remove(int resourceId_)
            {
                return this[resourceId_].Delete();
            }

            public unsafe IEnumerator<IResource> GetEnumerator()
            {
                return new ResourceIterator(context, questionnaire);
            }

            public virtual IEnumerator GetEnumeratorBase()
            {
                return GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumeratorBase();
            }

            public class ResourceIterator : IResourceIterator
            {
                private unsafe CQuestionnaire* questionnaire;

                private IContext context;

                private int index;

                public unsafe ResourceIterator(IContext context_, CQuestionnaire* questionnaire_)
                {
                    questionnaire = questionnaire_;

                    context = context_;

                    index = -1;
                }

                private void Finalise()
                {
                }

                public virtual unsafe IResource Current
                {
                    get
                    {
                        return new Resource(context, questionnaire, Module1.rough__questionnaireMedia(questionnaire, index));
                    }
                }

                object System.Collections.IEnumerator.Current
                {
                    get
                    {
                        return this.Current;
                    }
                }

                /// <summary>
                /// Advances to the next resource that is not deleted, is in the questionnaire's
                /// default language and is neither a control nor a page template. Both the media
                /// count and the default language are read again on every call, so a change made
                /// during enumeration is picked up at the next step.
                /// </summary>
                public virtual unsafe bool MoveNext()
                {
                    CMediaResource* resource;
                    int mediaCount;
                    int defaultLanguageId;

                    mediaCount = Module1.rough__questionnaireMediaCount(questionnaire);

                    defaultLanguageId = Module1.rough__questionnaireGetDefaultLanguageId(questionnaire);

                    do
                    {
                        index = index + 1;

                        // Returns before reading past the end, because the loop condition below
                        // reads the resource it fetches.
                        if (index >= mediaCount)
                        {
                            return false;
                        }

                        resource = Module1.rough__questionnaireMedia(questionnaire, index);
                    }
                    // This filter skips controls and page templates, as Count does.
                    while (index < mediaCount && (Module1.rough__resourceIsDeleted(resource)
                        || Module1.rough__resourceGetLanguageId(resource) != defaultLanguageId
                        || Module1.rough__resourceGetBaseType(resource) == Module.Library.BaseTypeMedia_.BT_Control
                        || Module1.rough__resourceGetBaseType(resource) == Module.Library.BaseTypeMedia_.BT_PageTemplate));

                    if (index >= mediaCount)
                    {
                        return false;
                    }

                    return true;
                }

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
            private unsafe CQuestionnaire* questionnaire;

            private IContext context;

            public unsafe QuestionCollection(IContext context_, CQuestionnaire* questionnaire_)
            {
                questionnaire = questionnaire_;

                context = context_;
            }

            /// <summary>
            /// Counts native entries the questionnaire flags as questions at each index. This test
            /// differs from the iterator's validated and position scan, so the two need not agree.
            /// </summary>
            public virtual unsafe int Count
            {
                get
                {
                    int index, Count;
                    int questionCount;

                    questionCount = Module1.rough__questionnaireQuestionCount(questionnaire);

                    Count = 0;

                    for (index = 0; index < questionCount; index = index + 1)
                    {
                        if (Module1.rough__questionnaireQuestionIsQuestion(questionnaire, index))
                        {
                            Count = Count + 1;
                        }
                    }

                    return Count;
                }
            }

            public virtual IQuestion Create(int parentId, int position)
            {
                return Create(parentId, position, "");
            }

            public virtual IQuestion Create(int parentId, string inlinedName_)
            {
                // A position of -1 is passed when only an inlined name is given.
                return Create(parentId, -1, inlinedName_);
            }

            public virtual IQuestion Create()
            {
                return Create("");
            }

            public virtual bool Remove(string technicalName_)
            {
                return this[technicalName_].Delete();

            }

            public virtual bool Remove(int questionId_)
            {
                // Throws when no question has this id, because the lookup result is used without a
                // null check.
                return this[questionId_].Delete();
            }

            public unsafe IEnumerator<IQuestion> GetEnumerator()
            {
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

                public unsafe QuestionIterator(IContext context_, CQuestionnaire* questionnaire_)
                {
                    questionnaire = questionnaire_;

                    context = context_;

                    index = -1;
                }

                private void Finalise()
                {
                }

                public virtual unsafe IQuestion Current
                {
                    get
                    {
                        return new Question(context, questionnaire, Module1.rough__questionnaireQuestion(questionnaire, index));
                    }
                }

                object System.Collections.IEnumerator.Current
                {
                    get
                    {
                        return this.Current;
                    }
                }

                /// <summary>
                /// Walks the flat native question list and yields only entries that are questions.
                /// A non-validated question is yielded as is. When the first entry is validated,
                /// that entry and every following entry that is validated or whose position is
                /// greater than its position are skipped, so a validated entry hides the run of
                /// entries nested under it. The outer loop repeats until a non-validated entry is
                /// reached or the list ends.
                /// </summary>
                public virtual unsafe bool MoveNext()
                {
                    int questionCount;
                    CQuestion* question;
                    bool isValidated;
                    short position;

                    questionCount = Module1.rough__questionnaireQuestionCount(questionnaire);

                    while (true)
                    {
                        index = index + 1;

                        if (index >= questionCount)
                        {
                            return false;
                        }

                        question = Module1.rough__questionnaireQuestion(questionnaire, index);
                        isValidated = Module1.rough__questionIsValidated(question);
                        position = Module1.rough__questionGetPosition(question);

                        // The same bound was already checked just above, so this branch cannot be
                        // taken. It is left as it stands.
                        if (index >= questionCount)
                        {
                            return false;
                        }

                        // This sequence is a trick to get questions of a questionnaire
                        // without having to implement a hierarchical model.
                        while (Module1.rough__questionIsValidated(question) ||
                            (isValidated == true && Module1.rough__questionGetPosition(question) > position))
                        {
                            index = index + 1;

                            // Past the end the question pointer is left unchanged, and the break
                            // below ends the scan before it is read again.
                            if (index < questionCount)
                            {
                                question = Module1.rough__questionnaireQuestion(questionnaire, index);
                            }

                            if (index >= questionCount)
                            {
                                break;
                            }
                        }

                        // Stops the scan on an entry that is not validated, or at the end. A
                        // validated entry that ends the skip run sends the scan back around the
                        // outer loop.
                        if (index >= questionCount || !Module1.rough__questionIsValidated(question))
                        {
                            break;
                        }
                    }

                    if (index >= questionCount)
                    {
                        return false;
                    }

                    return true;
                }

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
            private unsafe CQuestionnaire* questionnaire;

            private IContext context;

            public unsafe RoutingCollection(IContext context_, CQuestionnaire* questionnaire_)
            {
                questionnaire = questionnaire_;

                context = context_;
            }

            public virtual unsafe int Count
            {
                get
                {
                    int index, Count;
                    int c;

                    c = Module1.rough__questionnaireFilterCount(questionnaire);

                    Count = 0;

                    for (index = 0; index < c; index = index + 1)
                    {
                        if (!Module1.rough__filterIsDeleted(Module1.rough__questionnaireFilter(questionnaire, index)))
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

                    count = Module1.rough__questionnaireFilterCount(questionnaire);

                    for (index = 0; index < count; index = index + 1)
                    {
                        filter = Module1.rough__questionnaireFilter(questionnaire, index);

                        if (Module1.eiv(filter) == id)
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
                return this[technicalName_].Delete();
            }

            public virtual bool Remove(int routingId_)
            {
                return this[routingId_].Delete();
            }

            public unsafe IEnumerator<IRouting> GetEnumerator()
            {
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

                public unsafe RoutingIterator(IContext context_, CQuestionnaire* questionnaire_)
                {
                    questionnaire = questionnaire_;

                    context = context_;

                    index = -1;
                }

                private void Finalise()
                {
                }

                public virtual unsafe IRouting Current
                {
                    get
                    {
                        return new Routing(context, questionnaire, Module1.rough__questionnaireFilter(questionnaire, index));
                    }
                }

                object System.Collections.IEnumerator.Current
                {
                    get
                    {
                        return this.Current;
                    }
                }

                /// <summary>
                /// Skips deleted routings.
                /// </summary>
                public virtual unsafe bool MoveNext()
                {
                    int c;

                    c = Module1.rough__questionnaireFilterCount(questionnaire);

                    do
                    {
                        index = index + 1;
                    }
                    while (index < c && Module1.rough__filterIsDeleted(Module1.rough__questionnaireFilter(questionnaire, index)));

                    if (index >= c)
                    {
                        return false;
                    }

                    return true;
                }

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
            private unsafe CQuestionnaire* questionnaire;

            private IContext context;

            public unsafe ElementCollection(IContext context_, CQuestionnaire* questionnaire_)
            {
                questionnaire = questionnaire_;

                context = context_;
            }

            /// <summary>
            /// Counts only elements that are both not deleted and historised, which is the same
            /// filter the iterator applies.
            /// </summary>
            public virtual unsafe int Count
            {
                get
                {
                    int index, Count;
                    int c;

                    c = Module1.rough__questionnaireElementCount(questionnaire);

                    Count = 0;

                    for (index = 0; index < c; index = index + 1)
                    {
                        if (!Module1.rough__dOMElementIsDeleted(Module1.rough__questionnaireElement(questionnaire, index)) &&
                            Module1.rough__questionnaireIsHistorised(questionnaire, index))
                            Count = Count + 1;
                    }

                    return Count;
                }
            }

            /// <summary>
            /// Matches on the element's id and includes deleted and non-historised elements. It
            /// therefore may find items that enumeration never yields. It returns null when nothing
            /// matches.
            /// </summary>
            public virtual unsafe IElement this[int questionId]
            {
                get
                {
                    int index;
                    CDOMElement* delement;

                    int count;

                    count = Module1.rough__questionnaireElementCount(questionnaire);

                    for (index = 0; index < count; index = index + 1)
                    {
                        delement = Module1.rough__questionnaireElement(questionnaire, index);

                        if (Module1.rough__dOMElementGetOdtiId(delement) == questionId)
                        {
                            return new Element(context, questionnaire, delement);
                        }
                    }

                    return null;
                }
            }

            public virtual unsafe IElement GetById(int id)
            {
                int index;
                CDOMElement* delement;

                int count;

                count = Module1.rough__questionnaireElementCount(questionnaire);

                for (index = 0; index < count; index = index + 1)
                {
                    delement = Module1.rough__questionnaireElement(questionnaire, index);

                    if (Module1.rough__dOMElementGetOdtiId(delement) == id)
                    {
                        return new Element(context, questionnaire, delement);
                    }
                }

                return null;
            }

            /// <summary>
            /// Maps the public element type onto the native one. Any value not listed falls back to
            /// Undefined, so an unknown type looks up the first undefined element. Only the first
            /// element of the matching type is returned, or null if there is none.
            /// </summary>
            public virtual unsafe IElement GetByType(ElementType type)
            {
                int index;
                CDOMElement* delement;
                int elementCount;
                CDOMElement.Type elementType;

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

                elementCount = Module1.rough__questionnaireElementCount(questionnaire);

                for (index = 0; index < elementCount; index = index + 1)
                {
                    delement = Module1.rough__questionnaireElement(questionnaire, index);

                    if (Module1.rough__dOMElementGetType(delement) == elementType)
                    {
                        return new Element(context, questionnaire, delement);
                    }
                }

                return null;
            }

            public virtual bool Remove(int questionId_)
            {
                return this[questionId_].Delete();
            }

            /// <summary>
            /// Each call returns a fresh iterator starting before the first element, so separate
            /// enumerations do not share position.
            /// </summary>
            public unsafe IEnumerator<IElement> GetEnumerator()
            {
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
                        return new Element(context, questionnaire, Module1.rough__questionnaireElement(questionnaire, index));
                    }
                }

                object System.Collections.IEnumerator.Current
                {
                    get
                    {
                        return this.Current;
                    }
                }

                /// <summary>
                /// Skips elements that are deleted or that the questionnaire does not report as
                /// historised at that index, matching the filter used by Count.
                /// </summary>
                public virtual unsafe bool MoveNext()
                {
                    int c;
                    // Starts as null so that it is never read uninitialised. The short-circuit on
                    // index < c means it is dereferenced only after being fetched for the current
                    // index.
                    CDOMElement* element = null;

                    c = Module1.rough__questionnaireElementCount(questionnaire);

                    do
                    {
                        index = index + 1;

                        if (index < c)
                        {
                            element = Module1.rough__questionnaireElement(questionnaire, index);
                        }
                    }
                    while (index < c && (!Module1.rough__questionnaireIsHistorised(questionnaire, index) || 
                           Module1.rough__dOMElementIsDeleted(element)));

                    if (index >= c)
                    {
                        return false;
                    }

                    return true;
                }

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
            private unsafe CQuestionnaire* questionnaire;

            private IContext context;

            public unsafe MediaCollection(IContext context_, CQuestionnaire* questionnaire_)
            {
                questionnaire = questionnaire_;

                context = context_;
            }

            public virtual unsafe int Count
            {
                get
                {
                    int index, Count;
                    int c;

                    c = Module1.rough__questionnaireOESCount(questionnaire);

                    Count = 0;

                    for (index = 0; index < c; index = index + 1)
                    {
                        if (!Module1.rough__oDElementIsDeleted(Module1.rough__questionnaireOES(questionnaire, index)))
                            Count = Count + 1;
                    }

                    return Count;
                }
            }

            /// <summary>
            /// Matches on the media element's id and includes deleted entries. It returns null when
            /// nothing matches.
            /// </summary>
            public virtual unsafe IMedia this[int questionId]
            {
                get
                {
                    int index;
                    CMedia* odelement;

                    int count;

                    count = Module1.rough__questionnaireOESCount(questionnaire);

                    for (index = 0; index < count; index = index + 1)
                    {
                        odelement = Module1.rough__questionnaireOES(questionnaire, index);

                        if (Module1.rough__oDElementGetOdtiId(odelement) == questionId)
                        {
                            return new Media(context,questionnaire, odelement);
                        }
                    }

                    return null;
                }
            }

            public virtual bool Remove(int odtiId_)
            {
                return this[odtiId_].Delete();
            }

            public unsafe IEnumerator<IMedia> GetEnumerator()
            {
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

                public unsafe MediaIterator(IContext context_, CQuestionnaire* questionnaire_)
                {
                    questionnaire = questionnaire_;

                    context = context_;

                    index = -1;
                }

                private void Finalise()
                {
                }

                public virtual unsafe IMedia Current
                {
                    get
                    {
                        return new Media(context, questionnaire, Module1.rough__questionnaireOES(questionnaire, index));
                    }
                }

                object System.Collections.IEnumerator.Current
                {
                    get
                    {
                        return this.Current;
                    }
                }

                /// <summary>
                /// Skips deleted media, matching Count.
                /// </summary>
                public virtual unsafe bool MoveNext()
                {
                    int c;

                    c = Module1.rough__questionnaireOESCount(questionnaire);

                    do
                    {
                        index = index + 1;
                    }
                    while (index < c && Module1.rough__oDElementIsDeleted(Module1.rough__questionnaireOES(questionnaire, index)));

                    if (index >= c)
                    {
                        return false;
                    }

                    return true;
                }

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
            private unsafe CQuestionnaire* questionnaire;

            private IContext context;

            public unsafe ControlCollection(IContext context_, CQuestionnaire* questionnaire_)
            {
                questionnaire = questionnaire_;

                context = context_;
            }

            public virtual unsafe int Count
            {
                get
                {
                    int index, Count;
                    CMediaResource* resource;

                    int mediaCount;

                    mediaCount = Module1.rough__questionnaireMediaCount(questionnaire);

                    Count = 0;

                    for (index = 0; index < mediaCount; index = index + 1)
                    {
                        resource = Module1.rough__questionnaireMedia(questionnaire, index);

                        if (!Module1.rough__resourceIsDeleted(resource) &&
                            Module1.rough__resourceGetBaseType(resource) == Module.Library.BaseTypeMedia_.BT_Control)
                        {
                            Count = Count + 1;
                        }
                    }

                    return Count;
                }
            }

            /// <summary>
            /// Matches the resource id among controls only. Deleted controls are not excluded.
            /// </summary>
            public virtual unsafe IControl this[int controlId]
            {
                get
                {
                    int index;
                    CMediaResource* resource;

                    int mediaCount;

                    mediaCount = Module1.rough__questionnaireMediaCount(questionnaire);

                    for (index = 0; index < mediaCount; index = index + 1)
                    {
                        resource = Module1.rough__questionnaireMedia(questionnaire, index);

                        if (Module1.rough__resourceGetId(resource) == controlId &&
                            Module1.rough__resourceGetBaseType(resource) == Module.Library.BaseTypeMedia_.BT_Control)
                        {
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
                return this[technicalName_].Delete();
            }

            public virtual bool Remove(int controlId)
            {
                return this[controlId].Delete();
            }

            public unsafe IEnumerator<IControl> GetEnumerator()
            {
                return new ControlIterator(context, questionnaire);
            }

            public virtual IEnumerator GetEnumeratorBase()
            {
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

                public unsafe ControlIterator(IContext context_, CQuestionnaire* questionnaire_)
                {
                    questionnaire = questionnaire_;

                    context = context_;

                    index = -1;
                }

                private void Finalise()
                {
                }

                public virtual unsafe IControl Current
                {
                    get
                    {
                        return new Control(context, Module1.rough__questionnaireMedia(questionnaire, index));
                    }
                }

                object System.Collections.IEnumerator.Current
                {
                    get
                    {
                        return this.Current;
                    }
                }

                /// <summary>
                /// Advances to the next resource that is not deleted and whose base type is
                /// control. The index check inside the condition duplicates the return just above
                /// it.
                /// </summary>
                public virtual unsafe bool MoveNext()
                {
                    int mediaCount;
                    CMediaResource* resource;

                    mediaCount = Module1.rough__questionnaireMediaCount(questionnaire);

                    while (true)
                    {
                        index = index + 1;

                        if (index >= mediaCount)
                        {
                            return false;
                        }

                        resource = Module1.rough__questionnaireMedia(questionnaire, index);

                        if (index >= mediaCount ||
                            (!Module1.rough__resourceIsDeleted(resource) &&
                             Module1.rough__resourceGetBaseType(resource) == Module.Library.BaseTypeMedia_.BT_Control))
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
            private unsafe CQuestionnaire* questionnaire;

            private IContext context;

            public unsafe PageTemplateCollection(IContext context_, CQuestionnaire* questionnaire_)
            {
                questionnaire = questionnaire_;

                context = context_;
            }

            public virtual unsafe int Count
            {
                get
                {
                    int index, Count;
                    CMediaResource* resource;

                    int mediaCount;

                    mediaCount = Module1.rough__questionnaireMediaCount(questionnaire);

                    Count = 0;

                    for (index = 0; index < mediaCount; index = index + 1)
                    {
                        resource = Module1.rough__questionnaireMedia(questionnaire, index);

                        if (!Module1.rough__resourceIsDeleted(resource) &&
                            Module1.rough__resourceGetBaseType(resource) == Module.Library.BaseTypeMedia_.BT_PageTemplate)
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
                return this[technicalName_].Delete();
            }

            /// <summary>
            /// Throws when no page template matches, because the indexer result is not checked for
            /// null.
            /// </summary>
            public virtual bool Remove(int PageTemplateId)
            {
                return this[PageTemplateId].Delete();
            }

            public unsafe IEnumerator<IPageTemplate> GetEnumerator()
            {
                return new PageTemplateIterator(context, questionnaire);
            }

            public virtual IEnumerator GetEnumeratorBase()
            {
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

                public unsafe PageTemplateIterator(IContext context_, CQuestionnaire* questionnaire_)
                {
                    questionnaire = questionnaire_;

                    context = context_;

                    index = -1;
                }

                private void Finalise()
                {
                }

                public virtual unsafe IPageTemplate Current
                {
                    get
                    {
                        return new PageTemplate(context, Module1.rough__questionnaireMedia(questionnaire, index));
                    }
                }

                object System.Collections.IEnumerator.Current
                {
                    get
                    {
                        return this.Current;
                    }
                }

                /// <summary>
                /// Advances to the next resource that is not deleted and whose base type is page
                /// template. It shares the native media list with resources and controls, and only
                /// the base type separates them.
                /// </summary>
                public virtual unsafe bool MoveNext()
                {
                    int mediaCount;
                    CMediaResource* resource;

                    mediaCount = Module1.rough__questionnaireMediaCount(questionnaire);

                    while (true)
                    {
                        index = index + 1;

                        if (index >= mediaCount)
                        {
                            return false;
                        }

                        resource = Module1.rough__questionnaireMedia(questionnaire, index);

                        if (index >= mediaCount ||
                            (!Module1.rough__resourceIsDeleted(resource) &&
                             Module1.rough__resourceGetBaseType(resource) == Module.Library.BaseTypeMedia_.BT_PageTemplate))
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

    }
}
