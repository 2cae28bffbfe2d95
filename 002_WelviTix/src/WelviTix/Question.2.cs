using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class Question
    {
        bool IQuestion.AddToScenario(int scenarioId)
        {
            throw new NotImplementedException("issue 8");
        }

        string IQuestion.AnalyseCaption
        {
            get { return AnalyseCaption; }
            set { throw new NotImplementedException("issue 8"); }
        }

        QuestionAnonymisationType IQuestion.AnonymisationType
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        IElement IQuestion.ContainerElement
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        IElement IQuestion.ControlElement
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        QuestionDateTimeType IQuestion.DateTimeType
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        IQuestion IQuestion.FirstChild
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        IDictionary<int, string> IQuestion.GetAnalyseCaptions()
        {
            throw new NotImplementedException("issue 8");
        }

        IDictionary<int, string> IQuestion.GetMainCaptions()
        {
            throw new NotImplementedException("issue 8");
        }

        IEnumerable<ILinkedResponse> IQuestion.GetRecursiveLinkedResponses()
        {
            throw new NotImplementedException("issue 8");
        }

        IEnumerable<ILinkedResponse> IQuestion.GetRecursiveLinkedResponses(int VisibilitySourceQuestionId)
        {
            throw new NotImplementedException("issue 8");
        }

        ICollection<int> IQuestion.GetScenarios()
        {
            throw new NotImplementedException("issue 8");
        }

        string IQuestion.IVRNumber
        {
            get { return IVRNumber; }
            set { throw new NotImplementedException("issue 8"); }
        }

        IQuestionImportationSettings IQuestion.ImportationSettings
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        bool IQuestion.IndentResponses(IEnumerable<int> responseIds, out IModifiedEntities modifiedEntities)
        {
            throw new NotImplementedException("issue 9");
        }

        bool IQuestion.IsFirstInPage
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        bool IQuestion.IsLastInPage
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        bool IQuestion.IsReachable()
        {
            throw new NotImplementedException("issue 9");
        }

        IQuestion IQuestion.LastChild
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        QuestionLinkType IQuestion.LinkType
        {
            get { throw new NotImplementedException("issue 8"); }
            set { LinkType = value; }
        }

        string IQuestion.MainCaption
        {
            get { return MainCaption; }
            set { throw new NotImplementedException("issue 8"); }
        }

        DateTime IQuestion.MaxDateTimeValue
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        string IQuestion.MaxVisibleResponses
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        DateTime IQuestion.MinDateTimeValue
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        bool IQuestion.MoveResponses(IEnumerable<int> responseIds, int targetParentId, int targetPosition, out IModifiedEntities modifiedEntities)
        {
            throw new NotImplementedException("issue 9");
        }

        IQuestion IQuestion.NextSibling
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        string IQuestion.NoResponseEntry
        {
            get { return NoResponseEntry; }
            set { throw new NotImplementedException("issue 8"); }
        }

        IElement IQuestion.PageElement
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        IQuestion IQuestion.Parent
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        int IQuestion.ParentId
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        string IQuestion.Pattern
        {
            get { return Pattern; }
            set { throw new NotImplementedException("issue 8"); }
        }

        int IQuestion.Position
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        IQuestion IQuestion.PrevSibling
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        bool IQuestion.RemoveFromScenario(int scenarioId)
        {
            throw new NotImplementedException("issue 8");
        }

        QuestionRotationType IQuestion.RotationType
        {
            get { throw new NotImplementedException("issue 8"); }
            set { RotationType = value; }
        }

        IMethodResult IQuestion.SaveResponses(IEnumerable<IResponse> responses)
        {
            throw new NotImplementedException("issue 8");
        }

        IMethodResult IQuestion.SetAnalyseCaptions(IDictionary<int, string> analyseCaptions)
        {
            throw new NotImplementedException("issue 8");
        }

        IMethodResult IQuestion.SetMainCaptions(IDictionary<int, string> mainCaptions)
        {
            throw new NotImplementedException("issue 8");
        }

        string IQuestion.Shortcut
        {
            get { return Shortcut; }
            set { throw new NotImplementedException("issue 8"); }
        }

        QuestionType IQuestion.Type
        {
            get { throw new NotImplementedException("issue 8"); }
            set { Type = value; }
        }

        bool IQuestion.UnindentResponses(IEnumerable<int> responseIds, out IModifiedEntities modifiedEntities)
        {
            throw new NotImplementedException("issue 9");
        }

        string IQuestion.UserData
        {
            get { return UserData; }
            set { throw new NotImplementedException("issue 8"); }
        }

        QuestionVisibilityType IQuestion.Visibility
        {
            get { throw new NotImplementedException("issue 8"); }
            set { Visibility = value; }
        }

        DateTime IRecordEntity.CreatedAt
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        DateTime IRecordEntity.DeletedAt
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        bool IRecordEntity.Save()
        {
            throw new NotImplementedException("issue 8");
        }

        DateTime IRecordEntity.UpdatedAt
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        ICategoryRefCollection IQuestion.Categories
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        double? IQuestion.MaxValue
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        double? IQuestion.MinValue
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        partial class CategoryCollection
        {
            partial class CategoryIterator
            {
                public ICategory Current
                {
                    get { throw new NotImplementedException("issue 8"); }
                }

                public bool MoveNext()
                {
                    throw new NotImplementedException("issue 8");
                }
            }

            int ICategoryCollection.Count
            {
                get { throw new NotImplementedException("issue 8"); }
            }

            ICategory ICategoryCollection.Create(string name)
            {
                throw new NotImplementedException("issue 8");
            }

            bool ICategoryCollection.Remove(int id)
            {
                throw new NotImplementedException("issue 8");
            }

            bool ICategoryCollection.Remove(string name)
            {
                throw new NotImplementedException("issue 8");
            }

            ICategory ICategoryCollection.this[string name]
            {
                get { throw new NotImplementedException("issue 8"); }
            }

            ICategory IRecordEntitiesOwner<ICategory>.Create()
            {
                throw new NotImplementedException("issue 8");
            }

            ICategory IRecordEntitiesOwner<ICategory>.this[int id]
            {
                get { throw new NotImplementedException("issue 8"); }
            }
        }

        partial class LinkedResponseCollection
        {
            partial class LinkedResponseIterator
            {
                public ILinkedResponse Current
                {
                    get { throw new NotImplementedException("issue 8"); }
                }

                public bool MoveNext()
                {
                    throw new NotImplementedException("issue 8");
                }
            }

            ILinkedResponse ILinkedResponseCollection.Create(int responseId, LinkedResponseVisibility visibility)
            {
                throw new NotImplementedException("issue 8");
            }

            bool ILinkedResponseCollection.Remove(int LinkedResponseId)
            {
                throw new NotImplementedException("issue 8");
            }
        }

        partial class ResponseCollection
        {
            IResponse IResponseCollection.Create(int parentId, int position, string entryCode)
            {
                throw new NotImplementedException("issue 8");
            }

            IResponse IResponseCollection.Create(string entryCode)
            {
                throw new NotImplementedException("issue 8");
            }
        }
    }
}
