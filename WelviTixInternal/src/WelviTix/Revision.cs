/*
 * Wraps the survey's revision records, which live in the document's Revisions list, with
 * RecordEntity supplying the stamping, the saving and the delete flag. Update fills a revision
 * with comma-joined lists of the questions, responses and routings changed after a given time,
 * then saves the whole document. RevisionCollection creates revisions in memory, finds them by id,
 * and lists or counts only those not flagged deleted. Each access builds a fresh Revision wrapper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace WelviTix
{
    /// <summary>
    /// A revision of the survey, kept in its document (QuestionnaireModel.Revisions).
    /// </summary>
    internal class Revision : RecordEntity, IRevision
    {
        private readonly Survey survey;

        /// <summary>
        /// The survey's questionnaire pointer and the model's block go to RecordEntity, so saving a
        /// revision saves that survey's whole document.
        /// </summary>
        public unsafe Revision(IContext context, Survey survey, RevisionModel model) : base(context, survey.questionnaire, model.Block)
        {
            this.survey = survey;
        }

        private RevisionModel Model
        {
            get { return (RevisionModel)Record; }
        }

        public virtual string Description
        {
            get { return Model.Description; }
            set { Model.Description = value; }
        }

        public virtual string DesignVersion
        {
            get { return Model.DesignVersion; }
            set { Model.DesignVersion = value; }
        }

        public virtual string Author
        {
            get { return Model.Author; }
            set { Model.Author = value; }
        }

        public virtual string Questions
        {
            get { return Model.Questions; }
            set { Model.Questions = value; }
        }

        public virtual string Responses
        {
            get { return Model.Responses; }
            set { Model.Responses = value; }
        }

        public virtual string Routings
        {
            get { return Model.Routings; }
            set { Model.Routings = value; }
        }

        /// <summary>
        /// Fills the revision with what was updated after the last revision: the questions (by
        /// shortcut), responses (by id) and routings (by name), comma-separated, and as author the
        /// users whose saves the survey's history holds; then saves it.
        /// </summary>
        public virtual unsafe IMethodResult Update(DateTime lastRevisionTimeStamp)
        {
            // Only entities updated strictly after the timestamp count, so one updated exactly at
            // lastRevisionTimeStamp is left out. With Q1 and Q3 changed this gives "Q1,Q3", and it
            // gives an empty string when nothing changed.
            Model.Questions = string.Join(",", Survey.Questions.Where(x => x.UpdatedAt > lastRevisionTimeStamp).Select(x => ATL.AtlString.Get(x.Alias)));
            // The responses of all questions are pooled before filtering and are joined by id.
            Model.Responses = string.Join(",", Survey.Questions.SelectMany(x => x.Responses).Where(x => x.UpdatedAt > lastRevisionTimeStamp).Select(x => x.Id));
            Model.Routings = string.Join(",", Survey.Filters.Where(x => x.UpdatedAt > lastRevisionTimeStamp).Select(x => ATL.AtlString.Get(x.Name)));
            Model.Author = survey.Authors();
            // Save stamps the revision with the context user before the document is saved, and its
            // result becomes Success.
            return new MethodResult { Success = Save() };
        }
    }

    /// <summary>
    /// The survey's revisions that are not deleted; Remove deletes one.
    /// </summary>
    internal class RevisionCollection : IRevisionCollection
    {
        private readonly IContext context;

        private readonly Survey survey;

        public RevisionCollection(IContext context, Survey survey)
        {
            this.context = context;
            this.survey = survey;
        }

        private unsafe List<RevisionModel> Models
        {
            get { return NativeModel.Of<QuestionnaireModel>(survey.questionnaire).Revisions; }
        }

        public virtual int Count
        {
            // Deleted revisions stay in the list; they are only skipped here and in enumeration.
            get { return Models.Count(x => !x.IsDeleted); }
        }

        /// <summary>
        /// A new revision of the survey's version, by the context's user.
        /// </summary>
        public virtual IRevision Create()
        {
            // NextId picks the id from the whole list, deleted revisions included. The author
            // starts as the user id in text, which Update later replaces.
            RevisionModel model = new RevisionModel { Id = QuestionnaireModel.NextId(Models), DesignVersion = survey.Version, Author = context.UserId.ToString() };
            model.Stamp(context.UserId);
            // The revision joins the document list at once, so Count and enumeration include it,
            // but nothing is saved until Save or Update runs.
            Models.Add(model);
            return new Revision(context, survey, model);
        }

        public virtual IRevision this[int id]
        {
            get
            {
                // Find does not skip deleted revisions, so the indexer returns them too, unlike
                // Count and enumeration.
                RevisionModel model = Models.Find(x => x.Id == id);
                return model == null ? null : new Revision(context, survey, model);
            }
        }

        public virtual bool Remove(int id)
        {
            // Delete sets the flag and saves the whole document, so the revision stays in the list
            // but drops out of Count.
            return this[id].Delete();
        }

        public IEnumerator<IRevision> GetEnumerator()
        {
            // ToList takes a snapshot, so creating or removing revisions during the loop does not
            // disturb it.
            return Models.Where(x => !x.IsDeleted).Select(x => (IRevision)new Revision(context, survey, x)).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
