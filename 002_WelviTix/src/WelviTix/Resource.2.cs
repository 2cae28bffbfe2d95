using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class Resource
    {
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

        bool IResource.AddToScenario(int scenarioId)
        {
            throw new NotImplementedException("issue 7");
        }

        bool IResource.Extract(string directory)
        {
            throw new NotImplementedException("issue 7");
        }

        UInt32 IResource.GetChecksum()
        {
            throw new NotImplementedException("issue 7");
        }

        ICollection<int> IResource.GetScenarios()
        {
            throw new NotImplementedException("issue 7");
        }

        string IResource.Name
        {
            get { return Name; }
            set { throw new NotImplementedException("issue 7"); }
        }

        bool IResource.RemoveFromScenario(int scenarioId)
        {
            throw new NotImplementedException("issue 7");
        }

        partial class ResourceFileCollection
        {
            IResourceFile IResourceFileCollection.Create(int languageId)
            {
                throw new NotImplementedException("issue 7");
            }
        }
    }

    partial class ResourceFile
    {
        string IResourceFile.FileLocation
        {
            get { throw new NotImplementedException("issue 7"); }
            set { throw new NotImplementedException("issue 7"); }
        }

        bool IResourceFile.IsExternal
        {
            get { throw new NotImplementedException("issue 7"); }
            set { throw new NotImplementedException("issue 7"); }
        }

        int IResourceFile.LanguageId
        {
            get { throw new NotImplementedException("issue 7"); }
        }
    }
}
