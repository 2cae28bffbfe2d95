using System;

namespace WelviTix
{
    /// <summary>
    /// An Or'ed set of flags that represent the changes across the tree lines
    /// </summary>
    /// <remarks>
    /// <list type="bullet">
    ///  <item>
    ///   <term>None</term>
    ///   <description>No changes made at all</description>
    ///  </item>
    ///  <item>
    ///   <term>Category</term>
    ///   <description>The category has been changed</description>
    ///  </item>
    ///  <item>
    ///   <term>Tree</term>
    ///   <description>The topology of the tree has changed, which means line has been added/removed/moved </description>
    ///  </item>
    ///  <item>
    ///   <term>Lines</term>
    ///   <description>
    ///   The content of the lines has been changed, which means at least one of its members has been updated. 
    ///   e.g. The questions (on questiontype), the Selected expression, or a line has switched from one state to another
    ///   </description>
    ///  </item>
    ///  <item>
    ///   <term>Settings</term>
    ///   <description>The quota tree or a line contains custom properties that have been updated</description>
    ///  </item>
    /// </list>
    /// </remarks>
    [Flags]
    public enum QuotaUpdateType
    {
        /// <summary>The specific update type flag when there are no update</summary>
        None = 0,

        /// <summary>Update is for tree</summary>
        Tree = 1,

        /// <summary>Update is for lines</summary>
        Lines = 2,

        /// <summary>Update is for values</summary>
        Values = 4,

        /// <summary>Update is for settings</summary>
        Settings = 8,

        /// <summary>Update is for category</summary>
        Category = -1
    }
}
