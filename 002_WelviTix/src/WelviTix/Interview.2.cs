using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class Interview
    {
        /// <summary>
        /// Set when this interview built its own mask, which it then frees.
        /// </summary>
        private bool ownsMask;

        internal unsafe Interview(IContext context, CQuestionnaire* questionnaire)
            : this(context, questionnaire, Module1.CreateMasqueSaisie(questionnaire))
        {
            ownsMask = true;
        }

        internal unsafe void InternalDispose()
        {
            if (ownsMask && masqueSaisie != null)
                Module1.DeleteMasqueSaisie(masqueSaisie);
            masqueSaisie = null;
        }

        public virtual string Interpret(string text)
        {
            throw new NotImplementedException("issue 11");
        }

        public virtual bool Load()
        {
            throw new NotImplementedException("issue 11");
        }

        public virtual IInterviewMethodResult MoveOn(IDictionary<string, string> parameters)
        {
            throw new NotImplementedException("issue 11");
        }

        public virtual string ResourcesFolderUrl
        {
            get { throw new NotImplementedException("issue 11"); }
            set { throw new NotImplementedException("issue 11"); }
        }

        public virtual bool Save()
        {
            throw new NotImplementedException("issue 11");
        }

        public virtual int Seed
        {
            get { throw new NotImplementedException("issue 11"); }
        }
    }
}
