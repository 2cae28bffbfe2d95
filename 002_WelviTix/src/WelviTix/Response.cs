using System;
using System.Collections.Generic;

namespace WelviTix
{
    /// <summary>
    /// A response of a question.
    /// </summary>
    internal partial class Response : IResponse
    {
        private IContext context;

        private unsafe CQuestionnaire* questionnaire;

        internal unsafe CModalite* response;

        public unsafe Response(IContext context, CQuestionnaire* questionnaire, CModalite* response)
        {
            this.context = context;
            this.questionnaire = questionnaire;
            this.response = response;
        }

        public virtual int QuestionId
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual int ParentId
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual int Position
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual IResponse PrevSibling
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual IResponse NextSibling
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual IResponse FirstChild
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual IResponse LastChild
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual ResponseType Type
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual ResponseBaseType BaseType
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual ResponseRotationBehaviour RotationBehaviour
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual string EntryCode
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual double? Factor
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual bool IsExclusive
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual bool IsSelectable
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual bool IsExcludedFromTranslation
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual int ResourceId
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual bool IsSemiOpen
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual int SemiOpenQuestionId
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual string UserData
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual string GetMainCaption()
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual void SetMainCaption(string caption)
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual IDictionary<int, string> GetMainCaptions()
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual IMethodResult SetMainCaptions(IDictionary<int, string> mainCaptions)
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual ICollection<int> GetScenarios()
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual bool AddToScenario(int scenarioId)
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual bool RemoveFromScenario(int scenarioId)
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
