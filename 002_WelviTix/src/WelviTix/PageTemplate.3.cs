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

        public virtual bool IsSystem
        {
            get { throw new NotImplementedException("issue 7"); }
            set { throw new NotImplementedException("issue 7"); }
        }

        public virtual bool LoadFromDirectory(string directory)
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual bool LoadFromFileAndExtract(string srcPath, string dstDirectory)
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual IMethodResult LoadFromMemory(byte[] data)
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual bool LoadFromMemoryAndExtract(string directory)
        {
            throw new NotImplementedException("issue 7");
        }

        string IPageTemplate.Name
        {
            get { return Name; }
            set { throw new NotImplementedException("issue 7"); }
        }

        public virtual IPageRender RenderForQuestion(ISurvey survey, IInterview interview, string question, string ouptutId, IDictionary<string, string> properties)
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual DateTime CreatedAt
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual bool Delete()
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual DateTime DeletedAt
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual bool Reload()
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual bool Restore()
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual bool Save()
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual DateTime UpdatedAt
        {
            get { throw new NotImplementedException("issue 7"); }
        }
    }
}
