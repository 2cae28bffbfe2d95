using System.Collections.Generic;

namespace WelviTix
{
    /// <summary>
    /// Collection of Control Properties
    /// </summary>
    /// <example>
    /// Provide a method to handle the following XML excerpt : 
    /// <code>
    /// <![CDATA[
    /// <ControlProperty>
    ///		<Name>EDototip</Name>
    ///		<Value>Continuer</Value>
    /// </ControlProperty>
    /// ]]>
    /// </code>
    /// </example>
    public interface IControlPropertyCollection : System.Collections.Generic.IEnumerable<IControlProperty>
    {
        /// <summary>
        /// Returns the number of items in the collection.
        /// </summary>
        int Count {get;}

        /// <summary>
        /// Returns the value of the property identified by a name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        string GetByName(string name);

        /// <summary>
        /// Creates a new control property within the collection
        /// </summary>
        /// <param name="name">Name of the property</param>
        /// <param name="value">Value of the property</param>
        /// <returns></returns>
        IControlProperty Create(string name, string value);

        /// <summary>
        /// Removes a control property by its name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        bool Remove(string name);
    } 
}
