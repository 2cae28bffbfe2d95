/*
 * Exposes one response of a survey question over its native record, with the record members coming
 * from RecordEntity. Tree navigation is not stored. Parent, position, siblings and children are
 * worked out on each read from the owning question's flat response list and each response's level,
 * through FlatTree. Other settings read and write the model directly. Captions go through
 * NativeCaptions keyed by language id, and scenario membership is kept by the survey document.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelviTix
{
    /// <summary>
    /// A response of a question. The responses of a question are a tree kept in list order, whose
    /// levels are the hierarchy codes.
    /// </summary>
    internal partial class Response : RecordEntity, IResponse
    {
        internal unsafe CModalite* response;

        /// <summary>
        /// The native pointer is handed to RecordEntity as the record block and is also kept,
        /// typed, in the response field.
        /// </summary>
        public unsafe Response(IContext context, CQuestionnaire* questionnaire, CModalite* response) : base(context, questionnaire, response)
        {
            this.response = response;
        }

        private ResponseModel Model
        {
            // The record built from the response's block is read as a ResponseModel; the cast
            // throws if the model is of any other type.
            get { return (ResponseModel)Record; }
        }

        private List<ResponseModel> List
        {
            // Every navigation property reads the question's current list on each call, so it
            // reflects moves and insertions made since this wrapper was built.
            get { return Model.Question.Responses; }
        }

        private unsafe IResponse Wrap(ResponseModel model)
        {
            // A null model gives null; otherwise each call builds a new wrapper, so two reads of
            // the same sibling give different objects over the same record.
            return model == null ? null : new Response(context, questionnaire, (CModalite*)model.Block);
        }

        public virtual int QuestionId
        {
            get { return Model.Question.Id; }
        }

        /// <summary>
        /// -1 for a response at the top level.
        /// </summary>
        public virtual int ParentId
        {
            get
            {
                // FlatTree finds the parent from list order and levels; a null parent means the
                // response is at the top level.
                ResponseModel parent = FlatTree.Parent(List, Model, ResponseModel.Level);
                return parent == null ? -1 : parent.Id;
            }
        }

        public virtual int Position
        {
            // Computed by FlatTree from list order and levels each time it is read, not stored on
            // the record.
            get { return FlatTree.Position(List, Model, ResponseModel.Level); }
        }

        public virtual IResponse PrevSibling
        {
            // An offset of -1 asks for the previous sibling and 1 for the next; Wrap turns a
            // missing sibling into null.
            get { return Wrap(FlatTree.Sibling(List, Model, ResponseModel.Level, -1)); }
        }

        public virtual IResponse NextSibling
        {
            get { return Wrap(FlatTree.Sibling(List, Model, ResponseModel.Level, 1)); }
        }

        public virtual IResponse FirstChild
        {
            // Children come in list order, so the first and last child are the ends of that
            // sequence; a response with no children gives null.
            get { return Wrap(FlatTree.Children(List, Model, ResponseModel.Level).FirstOrDefault()); }
        }

        public virtual IResponse LastChild
        {
            get { return Wrap(FlatTree.Children(List, Model, ResponseModel.Level).LastOrDefault()); }
        }

        public virtual ResponseType Type
        {
            get { return Model.Type; }
            set { Model.Type = value; }
        }

        public virtual ResponseBaseType BaseType
        {
            get { return Model.BaseType; }
            set { Model.BaseType = value; }
        }

        public virtual ResponseRotationBehaviour RotationBehaviour
        {
            get { return Model.RotationBehaviour; }
            set { Model.RotationBehaviour = value; }
        }

        public virtual string EntryCode
        {
            get { return Model.EntryCode; }
            set { Model.EntryCode = value; }
        }

        public virtual double? Factor
        {
            get { return Model.Factor; }
            set { Model.Factor = value; }
        }

        public virtual bool IsExclusive
        {
            get { return Model.IsExclusive; }
            set { Model.IsExclusive = value; }
        }

        public virtual bool IsSelectable
        {
            get { return Model.IsSelectable; }
            set { Model.IsSelectable = value; }
        }

        public virtual bool IsExcludedFromTranslation
        {
            get { return Model.IsExcludedFromTranslation; }
            set { Model.IsExcludedFromTranslation = value; }
        }

        public virtual int ResourceId
        {
            get { return Model.ResourceId; }
            set { Model.ResourceId = value; }
        }

        public virtual bool IsSemiOpen
        {
            get { return Model.IsSemiOpen; }
            set { Model.IsSemiOpen = value; }
        }

        public virtual int SemiOpenQuestionId
        {
            get { return Model.SemiOpenQuestionId; }
            set { Model.SemiOpenQuestionId = value; }
        }

        public virtual string UserData
        {
            get { return Model.UserData; }
            set { Model.UserData = value; }
        }

        /// <summary>
        /// The caption in the context's language.
        /// </summary>
        public virtual string GetMainCaption()
        {
            // Reads the caption for context.LanguageId, so the same response gives different text
            // under a context with another language.
            return NativeCaptions.Text(Model.Captions, context.LanguageId);
        }

        public virtual void SetMainCaption(string caption)
        {
            NativeCaptions.Set(Model.Captions, context.LanguageId, caption);
        }

        public virtual IDictionary<int, string> GetMainCaptions()
        {
            return NativeCaptions.ToDictionary(Model.Captions);
        }

        public virtual IMethodResult SetMainCaptions(IDictionary<int, string> mainCaptions)
        {
            // The whole map is passed to NativeCaptions in one call, and a new MethodResult is
            // returned whatever that call did.
            NativeCaptions.Set(Model.Captions, mainCaptions);
            return new MethodResult();
        }

        public virtual ICollection<int> GetScenarios()
        {
            // Membership is looked up in the survey document by the Response entity type and this
            // id, not held on the record.
            return Survey.ScenariosOf(ScenarioEntityType.Response, Id);
        }

        public virtual bool AddToScenario(int scenarioId)
        {
            // Adding and removing share SetInScenario and differ only in the final flag.
            return Survey.SetInScenario(scenarioId, ScenarioEntityType.Response, Id, true);
        }

        public virtual bool RemoveFromScenario(int scenarioId)
        {
            return Survey.SetInScenario(scenarioId, ScenarioEntityType.Response, Id, false);
        }
    }
}
