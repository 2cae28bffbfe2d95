using System.Collections;
using System.Collections.Generic;

namespace WelviTix
{
    /// <summary>
    /// A placeholder {{Name}} of a template (Survey.DynamicSettings), with the value or the
    /// responses it is to take. Its display name is its name; it has no description, options or
    /// defined values.
    /// </summary>
    internal class DynamicSetting : IDynamicSetting
    {
        public DynamicSetting(DynamicSettingType type, string name)
        {
            Type = type;
            Name = name;
        }

        public virtual DynamicSettingType Type { get; }

        public virtual string Name { get; }

        public virtual string DisplayName
        {
            get { return Name; }
        }

        public virtual string Description
        {
            get { return ""; }
        }

        public virtual IEnumerable<string> Options
        {
            get { return new string[0]; }
        }

        public virtual IEnumerable<string> DefinedValues
        {
            get { return new string[0]; }
        }

        public virtual string Value { get; set; } = "";

        public virtual IMergeableResponseCollection Responses { get; } = new MergeableResponseCollection();
    }

    internal class MergeableResponse : IMergeableResponse
    {
        public virtual string MainCaption { get; set; }

        /// <summary>
        /// The path of a file that the merged response takes as its resource; none when empty.
        /// </summary>
        public virtual string ResourcePath { get; set; } = "";
    }

    /// <summary>
    /// The responses in the order they were created.
    /// </summary>
    internal class MergeableResponseCollection : IMergeableResponseCollection
    {
        private readonly List<IMergeableResponse> responses = new List<IMergeableResponse>();

        public virtual int Count
        {
            get { return responses.Count; }
        }

        public virtual IMergeableResponse this[string mainCaption]
        {
            get { return responses.Find(x => x.MainCaption == mainCaption); }
        }

        public virtual IMergeableResponse Create(string mainCaption)
        {
            MergeableResponse response = new MergeableResponse { MainCaption = mainCaption };
            responses.Add(response);
            return response;
        }

        public virtual bool Remove(string mainCaption)
        {
            return responses.RemoveAll(x => x.MainCaption == mainCaption) > 0;
        }

        public IEnumerator<IMergeableResponse> GetEnumerator()
        {
            return responses.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
