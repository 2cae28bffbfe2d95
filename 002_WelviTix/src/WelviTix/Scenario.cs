using System;
using System.Collections.Generic;

namespace WelviTix
{
    /// <summary>
    /// A scenario of the survey (a native "version").
    /// </summary>
    internal partial class Scenario : IScenario
    {
        private IContext context;

        private unsafe CQuestionnaire* questionnaire;

        internal unsafe CVersion* version;

        public unsafe Scenario(IContext context, CQuestionnaire* questionnaire, CVersion* version)
        {
            this.context = context;
            this.questionnaire = questionnaire;
            this.version = version;
        }

        public virtual string Name
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual string Description
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual IMethodResult SetName(string name)
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual bool AddEntity(ScenarioEntityType type, int id)
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual bool RemoveEntity(ScenarioEntityType type, int id)
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual IEnumerable<IScenarioEntity> GetEntities()
        {
            throw new NotImplementedException("issue 8");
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
