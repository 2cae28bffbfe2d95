using System;
using System.Collections.Generic;

namespace WelviTix
{
    /// <summary>
    /// A control: a media resource that renders a question.
    /// </summary>
    internal partial class Control : IControl
    {
        private IContext context;

        internal unsafe CMediaResource* resource;

        public Control(IContext context)
        {
            throw new NotImplementedException("issue 7");
        }

        public unsafe Control(IContext context, CMediaResource* resource)
        {
            this.context = context;
            this.resource = resource;
        }

        public virtual string Name
        {
            get { throw new NotImplementedException("issue 7"); }
            set { throw new NotImplementedException("issue 7"); }
        }

        public virtual string Config
        {
            get { throw new NotImplementedException("issue 7"); }
            set { throw new NotImplementedException("issue 7"); }
        }

        public virtual ICollection<byte> Data
        {
            get { throw new NotImplementedException("issue 7"); }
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

        public virtual IMethodResult LoadFromMemory(byte[] data)
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual bool LoadFromFileAndExtract(string srcPath, string dstDirectory)
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual bool LoadFromMemoryAndExtract(string directory)
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual IControlRender RenderForQuestion(ISurvey survey, IInterview interview, string question, string ouptutId, IDictionary<string, string> properties)
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual int Id
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual int CreatedBy
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual DateTime CreatedAt
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual int UpdatedBy
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual DateTime UpdatedAt
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual int DeletedBy
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual DateTime DeletedAt
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual IError LastError
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual bool IsDeleted()
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual bool IsLoaded()
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual bool Save()
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual bool Reload()
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual bool Delete()
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual bool Restore()
        {
            throw new NotImplementedException("issue 7");
        }
    }
}
