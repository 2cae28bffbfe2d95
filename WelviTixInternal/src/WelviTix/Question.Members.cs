/*
 * Implements the API's question members over a native question block. Each member looks up the
 * question's model and its survey's model from the native pointers, then reads or writes fields
 * there. Models it finds are wrapped back into API objects such as Question, Element, Response and
 * Category. Moves in the question and response trees go through FlatTree, using each model's
 * Level. Response edits run through EditResponses, which snapshots the survey's shape so it can
 * report what changed. Edits stay in memory until Save, SaveResponses or
 * SaveMovedResponsesPositions saves the whole survey document through Persistent_.Database, the
 * connection that InitDatabaseConnection opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelviTix
{
    /// <summary>
    /// The questions of a survey are a tree kept in list order, whose levels are the native
    /// positions (see FlatTree).
    /// </summary>
    partial class Question
    {
        /// <summary>
        /// The link kinds of the native codes: 6 to 8 are the "always" forms of 2 to 4, and 5 is
        /// not used.
        /// </summary>
        private static readonly QuestionLinkType[] LinkTypes = { QuestionLinkType.None, QuestionLinkType.All, QuestionLinkType.Selected, QuestionLinkType.NoneSelected,
            QuestionLinkType.RecursivelySelected, QuestionLinkType.None, QuestionLinkType.Selected, QuestionLinkType.NoneSelected, QuestionLinkType.RecursivelySelected };

        /// <summary>
        /// Indexed by Model.TypRotate, so codes 0 to 4 read as None, Circular, Inverted,
        /// Alphabetical and Random; a code outside that range throws IndexOutOfRangeException on
        /// read.
        /// </summary>
        private static readonly QuestionRotationType[] RotationTypes = { QuestionRotationType.None, QuestionRotationType.Circular, QuestionRotationType.Inverted,
            QuestionRotationType.Alphabetical, QuestionRotationType.Random };

        /// <summary>
        /// Looked up through NativeModel.Of from the question pointer on every access, so every
        /// member below reads and writes the same native-backed model.
        /// </summary>
        internal unsafe QuestionModel Model
        {
            get { return NativeModel.Of<QuestionModel>(question); }
        }

        private unsafe QuestionnaireModel Survey
        {
            get { return NativeModel.Of<QuestionnaireModel>(questionnaire); }
        }

        /// <summary>
        /// The survey's questions in list order; FlatTree reads parent, children, siblings and
        /// position from this list and each question's Level.
        /// </summary>
        private List<QuestionModel> List
        {
            get { return Survey.Questions; }
        }

        /// <summary>
        /// Gives null for a null model, so navigation members such as FirstChild or Parent return
        /// null at the edge of the tree.
        /// </summary>
        private unsafe IQuestion Wrap(QuestionModel model)
        {
            return model == null ? null : new Question(context, questionnaire, (CQuestion*)model.Block);
        }

        private unsafe IElement WrapElement(DOMElementModel element)
        {
            return element == null ? null : new Element(context, questionnaire, (CDOMElement*)element.Block);
        }

        /// <summary>
        /// Runs a structure edit of the question's responses: false, with nothing changed, when an
        /// id names none of them or the edit fails.
        /// </summary>
        private unsafe bool EditResponses(IEnumerable<int> responseIds, Func<List<ResponseModel>, ErrorType?> edit, out IModifiedEntities modifiedEntities)
        {
            // The shape is taken before anything is looked up, so Changed(before) can report
            // exactly what this edit moved or re-levelled.
            Dictionary<NativeModel, object> before = Survey.Shape();
            // Find gives null for an id with no matching response, and the null check below relies
            // on that; the ids keep their given order.
            List<ResponseModel> responses = responseIds.Select(id => Model.Responses.Find(x => x.Id == id)).ToList();
            // Set before any check so the out parameter always holds an empty set on the false
            // paths.
            modifiedEntities = new ModifiedEntities();
            // The || short-circuits, so the edit never runs when an id is unknown; with an empty
            // id list the edit still runs, on an empty list.
            if (responses.Contains(null) || edit(responses) != null)
                return false;
            modifiedEntities = ModifiedEntities.Of(context, questionnaire, Survey.Changed(before));
            return true;
        }

        /// <summary>
        /// Stamps the question's responses moved since their positions were last saved, gives them
        /// back and saves the document.
        /// </summary>
        public virtual unsafe bool SaveMovedResponsesPositions(ref IEnumerable<IResponse> modifiedEntities)
        {
            // The predicate removes each of this question's response ids from MovedResponses as it
            // matches, so those marks are cleared even if the save below fails; marks for other
            // questions' responses stay.
            List<ResponseModel> moved = Model.Responses.FindAll(x => Survey.MovedResponses.Remove(x.Id));
            foreach (ResponseModel response in moved)
                response.Stamp(context.UserId);
            // Builds new Response wrappers for the stamped responses, in the order they appear in
            // the question's response list.
            modifiedEntities = moved.Select(x => (IResponse)new Response(context, questionnaire, (CModalite*)x.Block)).ToList();
            // Saves the whole survey document, not only these responses, so any other pending
            // edits of the survey are saved too.
            return Module1.CQuestionnaire__Save(questionnaire, Persistent_.Database);
        }

        public virtual bool AddToScenario(int scenarioId)
        {
            // Shares SetInScenario with RemoveFromScenario; the flag true adds the question to the
            // scenario and false removes it.
            return Survey.SetInScenario(scenarioId, ScenarioEntityType.Question, Id, true);
        }

        string IQuestion.AnalyseCaption
        {
            get { return AnalyseCaption; }
            // Writes only the caption of the context's language; captions in other languages are
            // left alone.
            set { NativeCaptions.Set(Model.AnalyseCaptions, context.LanguageId, value); }
        }

        public virtual QuestionAnonymisationType AnonymisationType
        {
            get { return Model.AnonymisationType; }
            set { Model.AnonymisationType = value; }
        }

        public virtual IElement ContainerElement
        {
            // The section element that holds the question, where ControlElement below asks for its
            // shape element instead.
            get { return WrapElement(Survey.ElementOf(Model, CDOMElement.Type.Section)); }
        }

        public virtual IElement ControlElement
        {
            get { return WrapElement(Survey.ElementOf(Model, CDOMElement.Type.Shape)); }
        }

        public virtual QuestionDateTimeType DateTimeType
        {
            get { return Model.DateTimeType; }
            set { Model.DateTimeType = value; }
        }

        public virtual IQuestion FirstChild
        {
            // FirstOrDefault gives null for a question with no children, and Wrap passes that null
            // on.
            get { return Wrap(FlatTree.Children(List, Model, QuestionModel.Level).FirstOrDefault()); }
        }

        public virtual IDictionary<int, string> GetAnalyseCaptions()
        {
            return NativeCaptions.ToDictionary(Model.AnalyseCaptions);
        }

        public virtual IDictionary<int, string> GetMainCaptions()
        {
            return NativeCaptions.ToDictionary(Model.Captions);
        }

        public virtual IEnumerable<ILinkedResponse> GetRecursiveLinkedResponses()
        {
            return GetRecursiveLinkedResponses(Id);
        }

        /// <summary>
        /// The linked responses of the question and, along LinkedQuestionId, of the questions it
        /// is linked to, each response once and as the nearest question gives it; the question
        /// VisibilitySourceQuestionId gives the visibility of those it links too.
        /// </summary>
        public virtual unsafe IEnumerable<ILinkedResponse> GetRecursiveLinkedResponses(int VisibilitySourceQuestionId)
        {
            Dictionary<int, LinkedResponse> found = new Dictionary<int, LinkedResponse>();
            HashSet<QuestionModel> seen = new HashSet<QuestionModel>();
            // Follows TypLiaVal from question to question. The seen set stops the walk at a cycle,
            // and a TypLiaVal naming no question ends it.
            for (QuestionModel linked = Model; linked != null && seen.Add(linked); linked = Survey.Question(linked.TypLiaVal))
            {
                foreach ((int ResponseId, LinkedResponseVisibility Visibility) entry in linked.LinkedResponses.Entries)
                    found.TryAdd(entry.ResponseId, new LinkedResponse((CQuestion*)linked.Block, entry.ResponseId, entry.Visibility));
            }
            QuestionModel source = Survey.Question(VisibilitySourceQuestionId);
            // A source id that names no question gives an empty sequence here, so the walked
            // results are returned unchanged.
            foreach ((int ResponseId, LinkedResponseVisibility Visibility) entry in source == null ? Enumerable.Empty<(int, LinkedResponseVisibility)>() : source.LinkedResponses.Entries)
            {
                // The source only overrides responses the walk already found; any response it
                // lists beyond those is not added.
                if (found.ContainsKey(entry.ResponseId))
                    found[entry.ResponseId] = new LinkedResponse((CQuestion*)source.Block, entry.ResponseId, entry.Visibility);
            }
            return found.Values.ToList<ILinkedResponse>();
        }

        public virtual ICollection<int> GetScenarios()
        {
            return Survey.ScenariosOf(ScenarioEntityType.Question, Id);
        }

        unsafe string IQuestion.IVRNumber
        {
            get { return IVRNumber; }
            set { ATL.AtlString.Set(Model.IVR, value); }
        }

        public virtual IQuestionImportationSettings ImportationSettings
        {
            get { return new QuestionImportationSettings(this); }
        }

        public virtual bool IndentResponses(IEnumerable<int> responseIds, out IModifiedEntities modifiedEntities)
        {
            // Indentation runs through EditResponses, so an unknown id or a failing
            // FlatTree.Indent returns false with no change reported.
            return EditResponses(responseIds, x => FlatTree.Indent(Model.Responses, x, ResponseModel.Level, ResponseModel.SetLevel), out modifiedEntities);
        }

        public virtual bool IsFirstInPage
        {
            get
            {
                DOMElementModel page = Survey.PageOf(Model);
                // Compares the question's model with the first question of its page; a question on
                // no page is never first.
                return page != null && Survey.PageQuestions(page).First() == Model;
            }
        }

        public virtual bool IsLastInPage
        {
            get
            {
                DOMElementModel page = Survey.PageOf(Model);
                return page != null && Survey.PageQuestions(page).Last() == Model;
            }
        }

        /// <summary>
        /// Whether an interview can ask the question: neither it nor a question above it is
        /// deleted, and a page holds it when it is one that is asked.
        /// </summary>
        public virtual bool IsReachable()
        {
            // Walks up through the parents, so a deleted ancestor makes the question unreachable
            // even when the question itself is not deleted.
            for (QuestionModel x = Model; x != null; x = FlatTree.Parent(List, x, QuestionModel.Level))
            {
                if (x.IsDeleted)
                    return false;
            }
            // A question that is not asked needs no page; one that is asked is reachable only when
            // some page holds it.
            return !Model.IsAsked || Survey.PageOf(Model) != null;
        }

        public virtual IQuestion LastChild
        {
            get { return Wrap(FlatTree.Children(List, Model, QuestionModel.Level).LastOrDefault()); }
        }

        QuestionLinkType IQuestion.LinkType
        {
            // Native codes 2 and 6 both read as Selected here, so reading the type does not tell
            // which native code is stored.
            get { return LinkTypes[Model.TypLia]; }
            // Goes through the class's own LinkType setter rather than writing TypLia directly.
            set { LinkType = value; }
        }

        string IQuestion.MainCaption
        {
            get { return MainCaption; }
            // Writes only the caption of the context's language.
            set { NativeCaptions.Set(Model.Captions, context.LanguageId, value); }
        }

        public virtual DateTime MaxDateTimeValue
        {
            get { return Model.MaxDateTimeValue; }
            set { Model.MaxDateTimeValue = value; }
        }

        public virtual string MaxVisibleResponses
        {
            get { return Model.MaxVisibleResponses; }
            set { Model.MaxVisibleResponses = value; }
        }

        public virtual DateTime MinDateTimeValue
        {
            get { return Model.MinDateTimeValue; }
            set { Model.MinDateTimeValue = value; }
        }

        /// <summary>
        /// The responses go, in list order, under the response targetParentId (-1: the top level)
        /// from targetPosition on, counting the children that stay.
        /// </summary>
        public virtual bool MoveResponses(IEnumerable<int> responseIds, int targetParentId, int targetPosition, out IModifiedEntities modifiedEntities)
        {
            // Find gives null when no response has targetParentId; that is allowed only for -1,
            // which means the top level.
            ResponseModel parent = Model.Responses.Find(x => x.Id == targetParentId);
            // By the rule above, if a parent has children a, b and c and a is moved to position 1,
            // the result is b, a, c, because the position counts only b and c.
            return EditResponses(responseIds, x => parent == null && targetParentId != -1 ? ErrorType.InvalidQuestionId
                : FlatTree.Move(Model.Responses, x, parent, targetPosition, ResponseModel.Level, ResponseModel.SetLevel), out modifiedEntities);
        }

        public virtual IQuestion NextSibling
        {
            // FlatTree.Sibling takes an offset: +1 here for the next sibling and -1 in
            // PrevSibling. Wrap turns a missing sibling into null.
            get { return Wrap(FlatTree.Sibling(List, Model, QuestionModel.Level, 1)); }
        }

        unsafe string IQuestion.NoResponseEntry
        {
            get { return NoResponseEntry; }
            // The no-response text is stored in the model's ObsLibRep string.
            set { ATL.AtlString.Set(Model.ObsLibRep, value); }
        }

        public virtual IElement PageElement
        {
            // Null when no page holds the question, the same case in which IsReachable fails for
            // an asked question.
            get { return WrapElement(Survey.PageOf(Model)); }
        }

        public virtual IQuestion Parent
        {
            get { return Wrap(FlatTree.Parent(List, Model, QuestionModel.Level)); }
        }

        /// <summary>
        /// -1 for a question at the top level.
        /// </summary>
        public virtual int ParentId
        {
            get
            {
                QuestionModel parent = FlatTree.Parent(List, Model, QuestionModel.Level);
                return parent == null ? -1 : parent.Id;
            }
        }

        unsafe string IQuestion.Pattern
        {
            get { return Pattern; }
            // The pattern is stored in the model's LiForm string.
            set { ATL.AtlString.Set(Model.LiForm, value); }
        }

        public virtual int Position
        {
            // The position is as FlatTree counts it among the questions at this question's level
            // in the survey list.
            get { return FlatTree.Position(List, Model, QuestionModel.Level); }
        }

        public virtual IQuestion PrevSibling
        {
            get { return Wrap(FlatTree.Sibling(List, Model, QuestionModel.Level, -1)); }
        }

        public virtual bool RemoveFromScenario(int scenarioId)
        {
            return Survey.SetInScenario(scenarioId, ScenarioEntityType.Question, Id, false);
        }

        QuestionRotationType IQuestion.RotationType
        {
            get { return RotationTypes[Model.TypRotate]; }
            set { RotationType = value; }
        }

        /// <summary>
        /// Stamps the responses and saves the survey document, which holds them, once.
        /// </summary>
        public virtual unsafe IMethodResult SaveResponses(IEnumerable<IResponse> responses)
        {
            // Each item must be a Response, or the cast throws InvalidCastException. Stamps are
            // set in memory, and the single save below writes them all.
            foreach (IResponse response in responses)
                ((Response)response).Record.Stamp(context.UserId);
            // The survey is saved even when the list of responses is empty.
            return new MethodResult { Success = Module1.CQuestionnaire__Save(questionnaire, Persistent_.Database) };
        }

        public virtual IMethodResult SetAnalyseCaptions(IDictionary<int, string> analyseCaptions)
        {
            // The dictionary sets captions for several languages at once, where the AnalyseCaption
            // setter writes only the context's language; the result is always a default
            // MethodResult.
            NativeCaptions.Set(Model.AnalyseCaptions, analyseCaptions);
            return new MethodResult();
        }

        public virtual IMethodResult SetMainCaptions(IDictionary<int, string> mainCaptions)
        {
            NativeCaptions.Set(Model.Captions, mainCaptions);
            return new MethodResult();
        }

        unsafe string IQuestion.Shortcut
        {
            get { return Shortcut; }
            // The shortcut is stored in the model's Alias string.
            set { ATL.AtlString.Set(Model.Alias, value); }
        }


        public virtual bool UnindentResponses(IEnumerable<int> responseIds, out IModifiedEntities modifiedEntities)
        {
            // Like IndentResponses, this returns false with nothing changed when an id is unknown
            // or the edit fails.
            return EditResponses(responseIds, x => FlatTree.Unindent(Model.Responses, x, ResponseModel.Level, ResponseModel.SetLevel), out modifiedEntities);
        }

        unsafe string IQuestion.UserData
        {
            get { return UserData; }
            set { ATL.AtlString.Set(Model.UserData, value); }
        }

        QuestionVisibilityType IQuestion.Visibility
        {
            get { return Model.Visibility; }
            // Goes through the class's own Visibility setter, while the getter reads the model
            // directly.
            set { Visibility = value; }
        }

        public virtual DateTime CreatedAt
        {
            get { return Model.CreatedAt; }
        }

        public virtual DateTime DeletedAt
        {
            get { return Model.DeletedAt; }
        }

        /// <summary>
        /// The survey document is the stored record: saving the question stamps it and saves the
        /// whole document.
        /// </summary>
        public virtual unsafe bool Save()
        {
            // The stamp uses the context's user id and stays in memory until the document save
            // just after it.
            Model.Stamp(context.UserId);
            return Module1.CQuestionnaire__Save(questionnaire, Persistent_.Database);
        }

        public virtual DateTime UpdatedAt
        {
            get { return Model.UpdatedAt; }
        }

        ICategoryRefCollection IQuestion.Categories
        {
            get { return categories; }
        }

        /// <summary>
        /// Null is the native unset marker, so through the API a limit of 0 is kept.
        /// </summary>
        unsafe double? IQuestion.MaxValue
        {
            // The native value is read twice, and the marker value comes back as null. A real
            // limit stored as exactly the marker would also read back as null.
            get { return CQuestion.getMaxPre(question) == -999999.99 ? (double?)null : CQuestion.getMaxPre(question); }
            // A null limit is written as the marker, so setting null and reading it back gives
            // null.
            set { CQuestion.setMaxPre(question, value ?? -999999.99); }
        }

        unsafe double? IQuestion.MinValue
        {
            get { return CQuestion.getMinPre(question) == -999999.99 ? (double?)null : CQuestion.getMinPre(question); }
            set { CQuestion.setMinPre(question, value ?? -999999.99); }
        }

        /// <summary>
        /// The question's importation fields: the type and the closed matching type are its
        /// ImportationType and ClosedImportationType (whose native codes are the members' values),
        /// the field name its ImportationString and the data source its ImportationBase.
        /// </summary>
        private class QuestionImportationSettings : IQuestionImportationSettings
        {
            /// <summary>
            /// The only field: every property reads and writes through the owner's live model, so
            /// each wrapper from ImportationSettings shows current values.
            /// </summary>
            private readonly Question owner;

            internal QuestionImportationSettings(Question owner)
            {
                this.owner = owner;
            }

            public QuestionImportationType Type
            {
                get { return (QuestionImportationType)owner.Model.TypImport; }
                // Goes through the owner's ImportationType setter, while the getter casts the
                // model's TypImport code directly.
                set { owner.ImportationType = value; }
            }

            public unsafe string FieldName
            {
                get { return owner.ImportationString; }
                set { ATL.AtlString.Set(owner.Model.LiImport, value); }
            }

            public QuestionImportationClosedMatchingType ClosedMatchingType
            {
                get { return (QuestionImportationClosedMatchingType)owner.Model.TypEntree; }
                // Casts between the two enums by numeric value, which relies on their members
                // sharing native codes.
                set { owner.ClosedImportationType = (QuestionClosedImportationType)value; }
            }

            public bool IsInvisibleWhenImported
            {
                get { return owner.Model.IsInvisibleWhenImported; }
                set { owner.Model.IsInvisibleWhenImported = value; }
            }

            public unsafe string DatabaseDSN
            {
                get { return owner.ImportationBase; }
                set { ATL.AtlString.Set(owner.Model.Base, value); }
            }

            public string SqlQuery
            {
                get { return owner.Model.SqlQuery; }
                set { owner.Model.SqlQuery = value; }
            }

            public QuestionImportationPanelUpdateType PanelUpdateType
            {
                get { return owner.Model.PanelUpdateType; }
                set { owner.Model.PanelUpdateType = value; }
            }
        }

        /// <summary>
        /// The question's references to the survey's categories, kept by id; it counts and lists
        /// only those whose category is there and not deleted.
        /// </summary>
        partial class CategoryCollection : ICategoryRefCollection
        {
            private unsafe QuestionnaireModel Survey
            {
                get { return NativeModel.Of<QuestionnaireModel>(questionnaire); }
            }

            private unsafe List<int> Ids
            {
                get { return NativeModel.Of<QuestionModel>(question).Categories; }
            }

            private static unsafe List<int> Listed(CQuestionnaire* questionnaire, CQuestion* question)
            {
                QuestionnaireModel survey = NativeModel.Of<QuestionnaireModel>(questionnaire);
                // Filters the raw id list every time it is called, so a category deleted later
                // drops out of Count and iteration with no change to the stored ids.
                return NativeModel.Of<QuestionModel>(question).Categories.FindAll(id => survey.Category(id) != null && !survey.Category(id).IsDeleted);
            }

            private static unsafe ICategory Wrap(IContext context, CQuestionnaire* questionnaire, QuestionClassModel category)
            {
                return category == null ? null : new Category(context, questionnaire, (CQuestionClass*)category.Block);
            }

            partial class CategoryIterator
            {
                public unsafe ICategory Current
                {
                    // Recomputes the filtered list on each read and indexes it with the iterator's
                    // position, so a deletion between MoveNext and Current shifts which category
                    // is returned.
                    get { return Wrap(context, questionnaire, NativeModel.Of<QuestionnaireModel>(questionnaire).Category(Listed(questionnaire, question)[index])); }
                }

                public unsafe bool MoveNext()
                {
                    // Advances before the comparison, so the bound is the filtered count at the
                    // moment of this call.
                    index = index + 1;
                    return index < Listed(questionnaire, question).Count;
                }
            }

            public virtual unsafe int Count
            {
                // Counts only listed categories that exist and are not deleted; the raw Ids list
                // can hold more.
                get { return Listed(questionnaire, question).Count; }
            }

            /// <summary>
            /// Creates a category of the survey and puts the question in it.
            /// </summary>
            public virtual unsafe ICategory Create(string name)
            {
                // Creates the category in the survey and adds its id to this question's list.
                QuestionClassModel category = Survey.AddCategory(name);
                Ids.Add(category.Id);
                return Wrap(context, questionnaire, category);
            }

            /// <summary>
            /// Puts the question in a category of the survey; an unknown category, or one it is in
            /// already, is left alone.
            /// </summary>
            public virtual void Add(int id)
            {
                if (Survey.Category(id) != null && !Ids.Contains(id))
                    Ids.Add(id);
            }

            public virtual void Add(string name)
            {
                // A name that matches no category is ignored.
                QuestionClassModel category = Survey.Category(name);
                if (category != null)
                    Add(category.Id);
            }

            public virtual bool Remove(int id)
            {
                // Works on the raw id list, so it returns false only when the id is not stored for
                // this question.
                return Ids.Remove(id);
            }

            public virtual bool Remove(string name)
            {
                QuestionClassModel category = Survey.Category(name);
                // Returns false both when the name matches no category and when the question is
                // not in that category.
                return category != null && Ids.Remove(category.Id);
            }

            public virtual unsafe ICategory this[string name]
            {
                get
                {
                    QuestionClassModel category = Survey.Category(name);
                    // Returns null unless the named category exists and its id is stored for this
                    // question.
                    return Wrap(context, questionnaire, category != null && Ids.Contains(category.Id) ? category : null);
                }
            }

            public virtual ICategory Create()
            {
                // Creates a category with an empty name through Create(string).
                return Create("");
            }

            public virtual unsafe ICategory this[int id]
            {
                // Checks only that the id is stored for the question; unlike Count, it does not
                // check whether the category is deleted.
                get { return Wrap(context, questionnaire, Ids.Contains(id) ? Survey.Category(id) : null); }
            }
        }

        partial class LinkedResponseCollection
        {
            private unsafe List<(int ResponseId, LinkedResponseVisibility Visibility)> Entries
            {
                // The live list in the question's model, so Create and Remove change it directly.
                get { return NativeModel.Of<QuestionModel>(question).LinkedResponses.Entries; }
            }

            /// <summary>
            /// The iterator's cell holds the index of the current entry; the first MoveNext
            /// allocates it, before the first entry.
            /// </summary>
            partial class LinkedResponseIterator
            {
                public unsafe ILinkedResponse Current
                {
                    get
                    {
                        (int ResponseId, LinkedResponseVisibility Visibility) entry = NativeModel.Of<QuestionModel>(question).LinkedResponses.Entries[(int)(nint)it->_Ptr];
                        return new LinkedResponse(question, entry.ResponseId, entry.Visibility);
                    }
                }

                public unsafe bool MoveNext()
                {
                    if (it == null)
                    {
                        it = (std.ListIterator*)Module1.@new(4u);
                        // Starts at -1 so that the first increment below points at entry 0.
                        it->_Ptr = (void*)-1;
                    }
                    it->_Ptr = (void*)((nint)it->_Ptr + 1);
                    // The bound is the size of the native list of valid linked modalities for the
                    // question.
                    return (nint)it->_Ptr < CQuestion.getValidLinkedModalities(question)->size();
                }
            }

            /// <summary>
            /// A response linked already gets the new visibility.
            /// </summary>
            public virtual unsafe ILinkedResponse Create(int responseId, LinkedResponseVisibility visibility)
            {
                // Removing first keeps each response id in the list only once. For example, with
                // entries (3, A) and (5, B), Create(3, C) leaves (5, B) then (3, C).
                Remove(responseId);
                Entries.Add((responseId, visibility));
                return new LinkedResponse(question, responseId, visibility);
            }

            public virtual bool Remove(int LinkedResponseId)
            {
                // RemoveAll drops every entry for that response id, and the method returns true if
                // at least one was removed.
                return Entries.RemoveAll(x => x.ResponseId == LinkedResponseId) > 0;
            }
        }

        partial class ResponseCollection
        {
            /// <summary>
            /// Creates a response as the child at position (out of range: the last) of the response
            /// parentId (none: the top level).
            /// </summary>
            public virtual unsafe IResponse Create(int parentId, int position, string entryCode)
            {
                // The survey model inserts the response into the question's tree, and parentId and
                // position pick the place as the summary above describes.
                ResponseModel response = NativeModel.Of<QuestionnaireModel>(questionnaire).InsertResponse(NativeModel.Of<QuestionModel>(question), parentId, position);
                // The entry code is set after insertion, on the model that InsertResponse returns.
                response.EntryCode = entryCode;
                return new Response(context, questionnaire, (CModalite*)response.Block);
            }

            public virtual IResponse Create(string entryCode)
            {
                // Passes -1 for both the parent and the position, so the response goes last at the
                // top level.
                return Create(-1, -1, entryCode);
            }
        }
    }
}
