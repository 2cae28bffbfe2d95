using System;

namespace WelviTix
{
    /// <summary>
    /// The record members of an entity kept inside the survey document. The document is the
    /// survey's one stored record: saving the entity stamps it and saves the whole document, and
    /// deleting it is a flag that Restore clears.
    /// </summary>
    internal abstract class RecordEntity
    {
        protected IContext context;

        protected unsafe CQuestionnaire* questionnaire;

        internal readonly RecordModel Record;

        protected unsafe RecordEntity(IContext context, CQuestionnaire* questionnaire, void* block)
        {
            this.context = context;
            this.questionnaire = questionnaire;
            Record = NativeModel.Of<RecordModel>(block);
        }

        protected unsafe QuestionnaireModel Survey
        {
            get { return NativeModel.Of<QuestionnaireModel>(questionnaire); }
        }

        public virtual int Id
        {
            get { return Record.Id; }
        }

        public virtual int CreatedBy
        {
            get { return Record.CreatedBy; }
        }

        public virtual DateTime CreatedAt
        {
            get { return Record.CreatedAt; }
        }

        public virtual int UpdatedBy
        {
            get { return Record.UpdatedBy; }
        }

        public virtual DateTime UpdatedAt
        {
            get { return Record.UpdatedAt; }
        }

        public virtual int DeletedBy
        {
            get { return Record.DeletedBy; }
        }

        public virtual DateTime DeletedAt
        {
            get { return Record.DeletedAt; }
        }

        /// <summary>
        /// The error of the document's last load or save.
        /// </summary>
        public virtual unsafe IError LastError
        {
            get
            {
                string text = ATL.AtlString.Get(Survey.Error);
                return text.Length == 0 ? null : new Error { Type = Survey.ErrorType, ExtraDescription = text };
            }
        }

        public virtual bool IsDeleted()
        {
            return Record.IsDeleted;
        }

        /// <summary>
        /// The entity lives in its survey's document, which holds it as loaded.
        /// </summary>
        public virtual bool IsLoaded()
        {
            return true;
        }

        public virtual unsafe bool Save()
        {
            Record.Stamp(context.UserId);
            return Module1.CQuestionnaire__Save(questionnaire, Persistent_.Database);
        }

        /// <summary>
        /// As for a question, nothing is re-read for one entity of the document.
        /// </summary>
        public virtual bool Reload()
        {
            return false;
        }

        public virtual bool Delete()
        {
            Record.IsDeleted = true;
            return Save();
        }

        public virtual bool Restore()
        {
            Record.IsDeleted = false;
            return Save();
        }
    }
}
