using System.Linq;

namespace WelviTix
{
    /// <summary>
    /// A single named setting of a theme. IsInherited tells a value taken from cascading apart from
    /// one set directly.
    /// </summary>
    public interface IThemeProperty
    {
        /// <summary>Get the name of the property</summary>
        string Name { get; }
        /// <summary>Get the value of the property</summary>
        string Value { get; }
        /// <summary>
        /// Get whether the value is inherited from cascading
        /// </summary>

        bool IsInherited { get; }
    }
}
