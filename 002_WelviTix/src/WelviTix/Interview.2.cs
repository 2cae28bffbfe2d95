using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class Interview
    {
        string IInterview.Interpret(string text)
        {
            throw new NotImplementedException("issue 11");
        }

        bool IInterview.Load()
        {
            throw new NotImplementedException("issue 11");
        }

        IInterviewMethodResult IInterview.MoveOn(IDictionary<string, string> parameters)
        {
            throw new NotImplementedException("issue 11");
        }

        string IInterview.ResourcesFolderUrl
        {
            get { throw new NotImplementedException("issue 11"); }
            set { throw new NotImplementedException("issue 11"); }
        }

        bool IInterview.Save()
        {
            throw new NotImplementedException("issue 11");
        }

        int IInterview.Seed
        {
            get { throw new NotImplementedException("issue 11"); }
        }
    }
}
