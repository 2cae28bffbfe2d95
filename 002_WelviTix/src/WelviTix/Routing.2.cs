using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class Routing
    {
        public virtual DateTime CreatedAt
        {
            get { throw new NotImplementedException("issue 10"); }
        }

        public virtual bool Delete()
        {
            throw new NotImplementedException("issue 10");
        }

        public virtual DateTime DeletedAt
        {
            get { throw new NotImplementedException("issue 10"); }
        }

        public virtual bool Restore()
        {
            throw new NotImplementedException("issue 10");
        }

        public virtual bool Save()
        {
            throw new NotImplementedException("issue 10");
        }

        public virtual DateTime UpdatedAt
        {
            get { throw new NotImplementedException("issue 10"); }
        }

        public virtual RoutingActionType ActionType
        {
            get { throw new NotImplementedException("issue 10"); }
            set { throw new NotImplementedException("issue 10"); }
        }

        public virtual bool AddToScenario(int scenarioId)
        {
            throw new NotImplementedException("issue 10");
        }

        public virtual bool Compile()
        {
            throw new NotImplementedException("issue 10");
        }

        public virtual IMethodResult CompileEx()
        {
            throw new NotImplementedException("issue 10");
        }

        public virtual RoutingConditionType ConditionType
        {
            get { throw new NotImplementedException("issue 10"); }
            set { throw new NotImplementedException("issue 10"); }
        }

        public virtual IMethodResultWithData<IDictionary<int, string>> GetMailFieldTranslations(RoutingCaptionType fieldType)
        {
            throw new NotImplementedException("issue 10");
        }

        public virtual IMethodResultWithData<IDictionary<int, string>> GetMessages()
        {
            throw new NotImplementedException("issue 10");
        }

        public virtual ICollection<int> GetScenarios()
        {
            throw new NotImplementedException("issue 10");
        }

        public virtual bool IsOnError
        {
            get { throw new NotImplementedException("issue 10"); }
            set { throw new NotImplementedException("issue 10"); }
        }

        public virtual bool RemoveFromScenario(int scenarioId)
        {
            throw new NotImplementedException("issue 10");
        }

        public virtual IMethodResult SetCondition(string condition)
        {
            throw new NotImplementedException("issue 10");
        }

        public virtual IMethodResult SetMailFieldTranslations(IDictionary<int, string> mapLangIdToFieldTranslation, RoutingCaptionType fieldType)
        {
            throw new NotImplementedException("issue 10");
        }

        public virtual IMethodResult SetMessages(IDictionary<int, string> messages)
        {
            throw new NotImplementedException("issue 10");
        }

        public virtual IMethodResult SetName(string name)
        {
            throw new NotImplementedException("issue 10");
        }

        public virtual RoutingStartType StartType
        {
            get { throw new NotImplementedException("issue 10"); }
        }

        partial class RoutingTargetCollection
        {
            partial class RoutingTargetIterator
            {
                public IRoutingTarget Current
                {
                    get { throw new NotImplementedException("issue 10"); }
                }

                public bool MoveNext()
                {
                    throw new NotImplementedException("issue 10");
                }
            }

            public virtual int Count
            {
                get { throw new NotImplementedException("issue 10"); }
            }

            public virtual IRoutingTarget Create(RoutingTargetType type, int targetId)
            {
                throw new NotImplementedException("issue 10");
            }

            public virtual bool Remove(RoutingTargetType type, int targetId)
            {
                throw new NotImplementedException("issue 10");
            }

            public virtual bool RemoveAll()
            {
                throw new NotImplementedException("issue 10");
            }
        }
    }
}
