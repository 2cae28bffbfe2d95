using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class Question
    {
        public virtual bool SaveMovedResponsesPositions(ref IEnumerable<IResponse> modifiedEntities)
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual bool AddToScenario(int scenarioId)
        {
            throw new NotImplementedException("issue 8");
        }

        string IQuestion.AnalyseCaption
        {
            get { return AnalyseCaption; }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual QuestionAnonymisationType AnonymisationType
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual IElement ContainerElement
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        public virtual IElement ControlElement
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        public virtual QuestionDateTimeType DateTimeType
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual IQuestion FirstChild
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual IDictionary<int, string> GetAnalyseCaptions()
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual IDictionary<int, string> GetMainCaptions()
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual IEnumerable<ILinkedResponse> GetRecursiveLinkedResponses()
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual IEnumerable<ILinkedResponse> GetRecursiveLinkedResponses(int VisibilitySourceQuestionId)
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual ICollection<int> GetScenarios()
        {
            throw new NotImplementedException("issue 8");
        }

        string IQuestion.IVRNumber
        {
            get { return IVRNumber; }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual IQuestionImportationSettings ImportationSettings
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual bool IndentResponses(IEnumerable<int> responseIds, out IModifiedEntities modifiedEntities)
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual bool IsFirstInPage
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        public virtual bool IsLastInPage
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        public virtual bool IsReachable()
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual IQuestion LastChild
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

        public virtual DateTime MaxDateTimeValue
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual string MaxVisibleResponses
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual DateTime MinDateTimeValue
        {
            get { throw new NotImplementedException("issue 8"); }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual bool MoveResponses(IEnumerable<int> responseIds, int targetParentId, int targetPosition, out IModifiedEntities modifiedEntities)
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual IQuestion NextSibling
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        string IQuestion.NoResponseEntry
        {
            get { return NoResponseEntry; }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual IElement PageElement
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        public virtual IQuestion Parent
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual int ParentId
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        string IQuestion.Pattern
        {
            get { return Pattern; }
            set { throw new NotImplementedException("issue 8"); }
        }

        public virtual int Position
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual IQuestion PrevSibling
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual bool RemoveFromScenario(int scenarioId)
        {
            throw new NotImplementedException("issue 8");
        }

        QuestionRotationType IQuestion.RotationType
        {
            get { throw new NotImplementedException("issue 8"); }
            set { RotationType = value; }
        }

        public virtual IMethodResult SaveResponses(IEnumerable<IResponse> responses)
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual IMethodResult SetAnalyseCaptions(IDictionary<int, string> analyseCaptions)
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual IMethodResult SetMainCaptions(IDictionary<int, string> mainCaptions)
        {
            throw new NotImplementedException("issue 8");
        }

        string IQuestion.Shortcut
        {
            get { return Shortcut; }
            set { throw new NotImplementedException("issue 8"); }
        }


        public virtual bool UnindentResponses(IEnumerable<int> responseIds, out IModifiedEntities modifiedEntities)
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

        public virtual DateTime CreatedAt
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual DateTime DeletedAt
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        public virtual bool Save()
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual DateTime UpdatedAt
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

            public virtual int Count
            {
                get { throw new NotImplementedException("issue 8"); }
            }

            public virtual ICategory Create(string name)
            {
                throw new NotImplementedException("issue 8");
            }

            public virtual bool Remove(int id)
            {
                throw new NotImplementedException("issue 8");
            }

            public virtual bool Remove(string name)
            {
                throw new NotImplementedException("issue 8");
            }

            public virtual ICategory this[string name]
            {
                get { throw new NotImplementedException("issue 8"); }
            }

            public virtual ICategory Create()
            {
                throw new NotImplementedException("issue 8");
            }

            public virtual ICategory this[int id]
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

            public virtual ILinkedResponse Create(int responseId, LinkedResponseVisibility visibility)
            {
                throw new NotImplementedException("issue 8");
            }

            public virtual bool Remove(int LinkedResponseId)
            {
                throw new NotImplementedException("issue 8");
            }
        }

        partial class ResponseCollection
        {
            public virtual IResponse Create(int parentId, int position, string entryCode)
            {
                throw new NotImplementedException("issue 8");
            }

            public virtual IResponse Create(string entryCode)
            {
                throw new NotImplementedException("issue 8");
            }
        }
    }
}
