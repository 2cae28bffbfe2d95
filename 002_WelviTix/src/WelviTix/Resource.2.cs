using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class Resource
    {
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

        public virtual bool AddToScenario(int scenarioId)
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual bool Extract(string directory)
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual UInt32 GetChecksum()
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual ICollection<int> GetScenarios()
        {
            throw new NotImplementedException("issue 7");
        }

        string IResource.Name
        {
            get { return Name; }
            set { throw new NotImplementedException("issue 7"); }
        }

        public virtual bool RemoveFromScenario(int scenarioId)
        {
            throw new NotImplementedException("issue 7");
        }

        partial class ResourceFileCollection
        {
            public virtual IResourceFile Create(int languageId)
            {
                throw new NotImplementedException("issue 7");
            }
        }
    }

    partial class ResourceFile
    {
        public virtual string FileLocation
        {
            get { throw new NotImplementedException("issue 7"); }
            set { throw new NotImplementedException("issue 7"); }
        }

        public virtual bool IsExternal
        {
            get { throw new NotImplementedException("issue 7"); }
            set { throw new NotImplementedException("issue 7"); }
        }

        public virtual int LanguageId
        {
            get { throw new NotImplementedException("issue 7"); }
        }
    }
}
