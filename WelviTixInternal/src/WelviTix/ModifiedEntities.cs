/*
 * Groups the questions, elements and responses affected by a change as three independently
 * settable sequences.
 */
namespace WelviTix
{
    using System.Collections.Generic;
    internal partial class ModifiedEntities : IModifiedEntities
    {
        /// <summary>
        /// Keeps the given sequences by reference without copying them; null arguments stay null.
        /// </summary>
        public ModifiedEntities(IEnumerable<IQuestion> questions, IEnumerable<IElement> elements, IEnumerable<IResponse> responses)
        {
            this.Questions = questions;
            this.Elements = elements;
            this.Responses = responses;
        }
        /// <summary>
        /// Gives three empty lists, so callers can enumerate every property without a null check
        /// after this constructor.
        /// </summary>
        public ModifiedEntities()
        {
            List<IQuestion> blankQuestions = new List<IQuestion>();
            List<IElement> blankElements = new List<IElement>();
            List<IResponse> blankResponses = new List<IResponse>();
            this.Questions = blankQuestions;
            this.Elements = blankElements;
            this.Responses = blankResponses;
        }        
        public virtual IEnumerable<IQuestion> Questions 
        {
            get 
            {
                return Questions_;
            }
            set 
            {
                Questions_ = value;
            }
        }
        public virtual IEnumerable<IElement> Elements 
        {
            get 
            {
                return Elements_;
            }
            set 
            {
                Elements_ = value;
            }
        }
        public virtual IEnumerable<IResponse> Responses 
        {
            get 
            {
                return Responses_;
            }
            set
            {
                Responses_ = value;
            }
        }
        /// <summary>
        /// Both constructors overwrite these null initializers; null appears only if a setter or
        /// the first constructor stores it.
        /// </summary>
        private IEnumerable<IQuestion> Questions_ = null;
        private IEnumerable<IElement> Elements_ = null;
        private IEnumerable<IResponse> Responses_ = null;
    }
}
