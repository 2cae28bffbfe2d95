using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class Routing
    {
        DateTime IRecordEntity.CreatedAt
        {
            get { throw new NotImplementedException("issue 10"); }
        }

        bool IRecordEntity.Delete()
        {
            throw new NotImplementedException("issue 10");
        }

        DateTime IRecordEntity.DeletedAt
        {
            get { throw new NotImplementedException("issue 10"); }
        }

        bool IRecordEntity.Restore()
        {
            throw new NotImplementedException("issue 10");
        }

        bool IRecordEntity.Save()
        {
            throw new NotImplementedException("issue 10");
        }

        DateTime IRecordEntity.UpdatedAt
        {
            get { throw new NotImplementedException("issue 10"); }
        }

        RoutingActionType IRouting.ActionType
        {
            get { throw new NotImplementedException("issue 10"); }
            set { throw new NotImplementedException("issue 10"); }
        }

        bool IRouting.AddToScenario(int scenarioId)
        {
            throw new NotImplementedException("issue 10");
        }

        bool IRouting.Compile()
        {
            throw new NotImplementedException("issue 10");
        }

        IMethodResult IRouting.CompileEx()
        {
            throw new NotImplementedException("issue 10");
        }

        RoutingConditionType IRouting.ConditionType
        {
            get { throw new NotImplementedException("issue 10"); }
            set { throw new NotImplementedException("issue 10"); }
        }

        IMethodResultWithData<IDictionary<int, string>> IRouting.GetMailFieldTranslations(RoutingCaptionType fieldType)
        {
            throw new NotImplementedException("issue 10");
        }

        IMethodResultWithData<IDictionary<int, string>> IRouting.GetMessages()
        {
            throw new NotImplementedException("issue 10");
        }

        ICollection<int> IRouting.GetScenarios()
        {
            throw new NotImplementedException("issue 10");
        }

        bool IRouting.IsOnError
        {
            get { throw new NotImplementedException("issue 10"); }
            set { throw new NotImplementedException("issue 10"); }
        }

        bool IRouting.RemoveFromScenario(int scenarioId)
        {
            throw new NotImplementedException("issue 10");
        }

        IMethodResult IRouting.SetCondition(string condition)
        {
            throw new NotImplementedException("issue 10");
        }

        IMethodResult IRouting.SetMailFieldTranslations(IDictionary<int, string> mapLangIdToFieldTranslation, RoutingCaptionType fieldType)
        {
            throw new NotImplementedException("issue 10");
        }

        IMethodResult IRouting.SetMessages(IDictionary<int, string> messages)
        {
            throw new NotImplementedException("issue 10");
        }

        IMethodResult IRouting.SetName(string name)
        {
            throw new NotImplementedException("issue 10");
        }

        RoutingStartType IRouting.StartType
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

            int IRoutingTargetCollection.Count
            {
                get { throw new NotImplementedException("issue 10"); }
            }

            IRoutingTarget IRoutingTargetCollection.Create(RoutingTargetType type, int targetId)
            {
                throw new NotImplementedException("issue 10");
            }

            bool IRoutingTargetCollection.Remove(RoutingTargetType type, int targetId)
            {
                throw new NotImplementedException("issue 10");
            }

            bool IRoutingTargetCollection.RemoveAll()
            {
                throw new NotImplementedException("issue 10");
            }
        }
    }
}
