using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class PageTemplate
    {
        string IPageTemplate.Config
        {
            get { return Config; }
            set { throw new NotImplementedException("issue 7"); }
        }

        bool IPageTemplate.IsSystem
        {
            get { throw new NotImplementedException("issue 7"); }
            set { throw new NotImplementedException("issue 7"); }
        }

        bool IPageTemplate.LoadFromDirectory(string directory)
        {
            throw new NotImplementedException("issue 7");
        }

        bool IPageTemplate.LoadFromFileAndExtract(string srcPath, string dstDirectory)
        {
            throw new NotImplementedException("issue 7");
        }

        IMethodResult IPageTemplate.LoadFromMemory(byte[] data)
        {
            throw new NotImplementedException("issue 7");
        }

        bool IPageTemplate.LoadFromMemoryAndExtract(string directory)
        {
            throw new NotImplementedException("issue 7");
        }

        string IPageTemplate.Name
        {
            get { return Name; }
            set { throw new NotImplementedException("issue 7"); }
        }

        IPageRender IPageTemplate.RenderForQuestion(ISurvey survey, IInterview interview, string question, string ouptutId, IDictionary<string, string> properties)
        {
            throw new NotImplementedException("issue 7");
        }

        DateTime IRecordEntity.CreatedAt
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        bool IRecordEntity.Delete()
        {
            throw new NotImplementedException("issue 7");
        }

        DateTime IRecordEntity.DeletedAt
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        bool IRecordEntity.Reload()
        {
            throw new NotImplementedException("issue 7");
        }

        bool IRecordEntity.Restore()
        {
            throw new NotImplementedException("issue 7");
        }

        bool IRecordEntity.Save()
        {
            throw new NotImplementedException("issue 7");
        }

        DateTime IRecordEntity.UpdatedAt
        {
            get { throw new NotImplementedException("issue 7"); }
        }
    }
}
