/*
 * Holds one name/value string pair in plain settable fields. The collection's iterator fills it
 * with copies of native strings and returns it as an IExtensionProperty.
 */
using System;

namespace WelviTix
{
    internal partial class ExtensionProperty : IExtensionProperty
    {
        private string mName;
        private string mValue;

        #region IExtensionProperty Membres

        public String Name 
        {
            get { return mName; }
            set { mName = value; }
        }

        public String Value
        {
            get { return mValue; }
            set { mValue = value; }
        }

        #endregion
    }
}
