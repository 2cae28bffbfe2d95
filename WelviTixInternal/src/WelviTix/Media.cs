/*
 * Wraps one native media record of a survey, reading and writing its name, query and custom
 * properties and exposing its audit stamps. A media is not stored on its own: Save stamps the
 * record with the context's user and then saves the whole survey document. Delete and Restore flip
 * the deleted flag and then go through that same Save. Reload reads the media back, matched by id,
 * from the survey as stored in the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelviTix
{
    /// <summary>
    /// A media object of the survey.
    /// </summary>
    internal partial class Media : IMedia
    {
        /// <summary>
        /// Supplies the user id that Save, Delete and Restore stamp on the record.
        /// </summary>
        private IContext context;

        /// <summary>
        /// The survey that owns the media; saving it is what persists any change made here.
        /// </summary>
        private unsafe CQuestionnaire* questionnaire;

        /// <summary>
        /// The native record behind every property, reached through Model each time.
        /// </summary>
        internal unsafe CMedia* media;

        public unsafe Media(IContext context, CQuestionnaire* questionnaire, CMedia* media)
        {
            this.context = context;
            this.questionnaire = questionnaire;
            this.media = media;
        }

        private unsafe MediaModel Model
        {
            get { return NativeModel.Of<MediaModel>(media); }
        }

        public virtual bool IsSystem
        {
            get { return Model.IsSystem; }
        }

        public virtual unsafe string Name
        {
            get { return ATL.AtlString.Get(Model.Name); }
            set { ATL.AtlString.Set(Model.Name, value); }
        }

        public virtual unsafe string Query
        {
            get { return ATL.AtlString.Get(Model.Query); }
            set { ATL.AtlString.Set(Model.Query, value); }
        }

        public virtual unsafe string CustomProperties
        {
            get { return ATL.AtlString.Get(Model.CustomProperties); }
            set { ATL.AtlString.Set(Model.CustomProperties, value); }
        }

        public virtual int Id
        {
            get { return Model.Id; }
        }

        public virtual int CreatedBy
        {
            get { return Model.CreatedBy; }
        }

        public virtual DateTime CreatedAt
        {
            get { return Model.CreatedAt; }
        }

        public virtual int UpdatedBy
        {
            get { return Model.UpdatedBy; }
        }

        public virtual DateTime UpdatedAt
        {
            get { return Model.UpdatedAt; }
        }

        public virtual int DeletedBy
        {
            get { return Model.DeletedBy; }
        }

        public virtual DateTime DeletedAt
        {
            get { return Model.DeletedAt; }
        }

        /// <summary>
        /// Nothing here records errors.
        /// </summary>
        public virtual IError LastError
        {
            get { return null; }
        }

        public virtual bool IsDeleted()
        {
            return Model.IsDeleted;
        }

        public virtual bool IsLoaded()
        {
            return true;
        }

        /// <summary>
        /// A media is part of its survey's document: saving it saves the survey.
        /// </summary>
        public virtual unsafe bool Save()
        {
            // The stamp comes before the survey save so that the updated author and time are
            // written out with it.
            Model.Stamp(context.UserId, null);
            return Module1.CQuestionnaire__Save(questionnaire, Persistent_.Database);
        }

        /// <summary>
        /// Reads the media again from the stored survey; false when it is not stored there.
        /// </summary>
        public virtual unsafe bool Reload()
        {
            // Takes the first stored Medias entry whose Id attribute equals this media's id;
            // Stored reads the survey from the database, not from the document held in memory.
            System.Xml.Linq.XElement stored = NativeModel.Of<QuestionnaireModel>(questionnaire).Stored(Persistent_.Database, "Medias").FirstOrDefault(x => (int)x.Attribute("Id") == Id);
            if (stored == null)
                return false;
            Model.FromXml(stored);
            return true;
        }

        public virtual bool Delete()
        {
            // Delete and Restore differ only in the flag they pass to SetDeleted; both then save
            // the whole survey.
            Model.SetDeleted(true, context.UserId);
            return Save();
        }

        public virtual bool Restore()
        {
            Model.SetDeleted(false, context.UserId);
            return Save();
        }
    }
}
