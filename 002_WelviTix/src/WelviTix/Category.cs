using System;
using System.Collections.Generic;

namespace WelviTix
{
    /// <summary>
    /// A category of questions (a native question class).
    /// </summary>
    internal partial class Category : ICategory
    {
        private IContext context;

        private unsafe CQuestionnaire* questionnaire;

        internal unsafe CQuestionClass* category;

        public unsafe Category(IContext context, CQuestionnaire* questionnaire, CQuestionClass* category)
        {
            this.context = context;
            this.questionnaire = questionnaire;
            this.category = category;
        }

        public virtual string Name
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual int Id
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual int CreatedBy
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual DateTime CreatedAt
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual int UpdatedBy
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual DateTime UpdatedAt
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual int DeletedBy
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual DateTime DeletedAt
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual IError LastError
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual bool IsDeleted()
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual bool IsLoaded()
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual bool Save()
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual bool Reload()
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual bool Delete()
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual bool Restore()
        {
            throw new NotImplementedException("issue 8");
        }
    }
}
