using System;
using System.Collections.Generic;
using System.Linq;

namespace WelviTix
{
    /// <summary>
    /// A resource is part of its survey's document: saving it saves the survey. Its files are the
    /// questionnaire's resource entries that share its id, one per language.
    /// </summary>
    unsafe partial class Resource
    {
        private MediaResourceModel Model
        {
            get { return NativeModel.Of<MediaResourceModel>(defaultResource); }
        }

        /// <summary>
        /// Every file of the resource, the default one first among them in list order.
        /// </summary>
        private IEnumerable<MediaResourceModel> Files
        {
            get { return NativeModel.Of<QuestionnaireModel>(questionnaire).Media.Where(x => x.Id == Model.Id && x.BaseType == Model.BaseType); }
        }

        public virtual DateTime CreatedAt
        {
            get { return Model.CreatedAt; }
        }

        /// <summary>
        /// Flags every file of the resource as deleted, then saves.
        /// </summary>
        public virtual bool Delete()
        {
            foreach (MediaResourceModel file in Files)
                file.SetDeleted(true, context.UserId);
            return Save();
        }

        public virtual DateTime DeletedAt
        {
            get { return Model.DeletedAt; }
        }

        public virtual bool Restore()
        {
            foreach (MediaResourceModel file in Files)
                file.SetDeleted(false, context.UserId);
            return Save();
        }

        public virtual bool Save()
        {
            return Model.Save(Persistent_.Database, context.UserId);
        }

        public virtual DateTime UpdatedAt
        {
            get { return Model.UpdatedAt; }
        }

        public virtual bool AddToScenario(int scenarioId)
        {
            if (Model.Scenarios.Contains(scenarioId))
                return false;
            Model.Scenarios.Add(scenarioId);
            return true;
        }

        /// <summary>
        /// Writes the resource's files that are not deleted nor external into directory, each at
        /// its location; a file extracted again replaces the one there.
        /// </summary>
        public virtual bool Extract(string directory)
        {
            foreach (MediaResourceModel file in Files.Where(x => !x.IsDeleted && !x.IsExternal))
                file.ExtractFile(directory);
            return true;
        }

        /// <summary>
        /// The CRC-32 of the data of the resource's files, in list order.
        /// </summary>
        public virtual UInt32 GetChecksum()
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in Files.SelectMany(x => x.Bytes))
            {
                crc ^= b;
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc >> 1) ^ (0xEDB88320 & (0 - (crc & 1)));
            }
            return ~crc;
        }

        public virtual ICollection<int> GetScenarios()
        {
            return Model.Scenarios.ToList();
        }

        string IResource.Name
        {
            get { return Name; }
            set { ATL.AtlString.Set(Model.Name, value); }
        }

        public virtual bool RemoveFromScenario(int scenarioId)
        {
            return Model.Scenarios.Remove(scenarioId);
        }

        partial class ResourceFileCollection
        {
            /// <summary>
            /// Adds the resource's file for that language, named and typed as the resource.
            /// </summary>
            public virtual IResourceFile Create(int languageId)
            {
                MediaResourceModel resource = NativeModel.Of<MediaResourceModel>(defaultResource);
                MediaResourceModel file = NativeModel.Of<QuestionnaireModel>(questionnaire).AddMedia(resource.BaseType, ATL.AtlString.Get(resource.Name), languageId, resource.Id);
                file.ResourceType = resource.ResourceType;
                return new ResourceFile(questionnaire, (CMediaResource*)file.Block);
            }
        }
    }

    unsafe partial class ResourceFile
    {
        private MediaResourceModel Model
        {
            get { return NativeModel.Of<MediaResourceModel>(resource); }
        }

        /// <summary>
        /// Its path in the survey's resources folder, or the address of an external file.
        /// </summary>
        public virtual string FileLocation
        {
            get { return Model.FileLocation; }
            set { Model.FileLocation = value; }
        }

        /// <summary>
        /// An external file is not part of the survey: it is not extracted.
        /// </summary>
        public virtual bool IsExternal
        {
            get { return Model.IsExternal; }
            set { Model.IsExternal = value; }
        }

        public virtual int LanguageId
        {
            get { return Module1.getLanguageId(resource); }
        }
    }
}
