using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class ExtensionProperty
    {
        /// <summary>
        /// Set by GetResolvedCascadingValues for a value that comes from a parent element.
        /// </summary>
        public virtual bool IsInherited { get; set; }
    }
}
