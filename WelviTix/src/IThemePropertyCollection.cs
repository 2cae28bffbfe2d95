using System.Collections.Generic;

namespace WelviTix
{
    /// <summary>
    /// A named set of theme properties, enumerable as IThemeProperty. The indexer works on the
    /// string value by name. Clear keeps default properties and removes only custom ones, so Count
    /// need not be zero afterwards.
    /// </summary>
    public interface IThemePropertyCollection: IEnumerable<IThemeProperty>
    {

        /// <summary>Get the number of properties in this collection</summary>
        int Count { get; }

        /// <summary>Get the <see cref="IThemeProperty"/> with the specified name/value</summary>
        /// <param name="name"> Specify the uniq name of the property</param>
        string this[string name] { get; set; }

        /// <summary>Check if <see cref="IThemeProperty"/> exist in this collection</summary>
        /// <param name="name">Specify the <see cref="IThemeProperty"/> name</param>
        bool Contains(string name);

        /// <summary>Create a custom <see cref="IThemeProperty"/></summary>>
        /// <param name="name">Specify the name of the property</param>
        /// <param name="value">Specify the value of the property</param>
        IThemeProperty Create(string name, string value);

        /// <summary>Remove the specified <see cref="IThemeProperty"/></summary>>
        /// <param name="name">Specify the name of the <see cref="IThemeProperty"/></param>
        bool Remove(string name);

        /// <summary>Remove all <b>custom</b> <see cref="IThemeProperty"/></summary>
        /// <remarks>Default properties are skipped and not deleted</remarks>
        void Clear();
        
        /// <summary>
        /// Get the cascading properties that have an inherited value and no direct value
        /// </summary>
        /// <returns>A collection of resolved cascading values</returns>
        IEnumerable<IThemeProperty> GetResolvedCascadingValues();
    }
}
