using System;
using System.Collections.Generic;

namespace WelviTix
{
    /// <summary>
    /// A media object of the survey.
    /// </summary>
    internal partial class Media : IMedia
    {
        private IContext context;

        private unsafe CQuestionnaire* questionnaire;

        internal unsafe CMedia* media;

        public unsafe Media(IContext context, CQuestionnaire* questionnaire, CMedia* media)
        {
            this.context = context;
            this.questionnaire = questionnaire;
            this.media = media;
        }

        public virtual bool IsSystem
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual string Name
        {
            get { throw new NotImplementedException("issue 7"); }
            set { throw new NotImplementedException("issue 7"); }
        }

        public virtual string Query
        {
            get { throw new NotImplementedException("issue 7"); }
            set { throw new NotImplementedException("issue 7"); }
        }

        public virtual string CustomProperties
        {
            get { throw new NotImplementedException("issue 7"); }
            set { throw new NotImplementedException("issue 7"); }
        }

        public virtual int Id
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual int CreatedBy
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual DateTime CreatedAt
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual int UpdatedBy
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual DateTime UpdatedAt
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual int DeletedBy
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual DateTime DeletedAt
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual IError LastError
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual bool IsDeleted()
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual bool IsLoaded()
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual bool Save()
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual bool Reload()
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual bool Delete()
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual bool Restore()
        {
            throw new NotImplementedException("issue 7");
        }
    }
}
