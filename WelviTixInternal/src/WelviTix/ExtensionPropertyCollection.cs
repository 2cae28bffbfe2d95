/*
 * Exposes a native DOM element's extension properties as an enumerable of name/value pairs,
 * working through raw pointers to a questionnaire and the element. Count reads the element's
 * native property map directly, and Clear asks native code to empty it. Each enumeration gets its
 * own iterator, which starts with no native handle. Current copies the two strings at the handle's
 * node into a new managed ExtensionProperty, and Reset or Dispose frees the handle.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace WelviTix
{
    internal partial class ExtensionPropertyCollection : IExtensionPropertyCollection
    {
        unsafe CQuestionnaire* questionnaire;
        unsafe CDOMElement* domElement;

        public partial class ExtensionPropertyIterator : IExtensionPropertyIterator
        {
            unsafe CQuestionnaire* questionnaire;
            unsafe CDOMElement* domElement;
            unsafe std.NativeIteratorHandle* it;

            public unsafe IExtensionProperty Current
            {
                get
                {
                    ExtensionProperty item = new ExtensionProperty();
                    // The handle's first word points at the current node; the name string sits 16
                    // bytes past that, and the value string 4 bytes further on.
                    std.NativePropertyNode* node = (std.NativePropertyNode*)(*(byte**)it + 16);
                    item.Name = new string(Module1.AtlString__GetString((ATL.AtlString*)node));
                    node = (std.NativePropertyNode*)(*(byte**)it + 16);
                    item.Value = new string(Module1.AtlString__GetString((ATL.AtlString*)((byte*)node + 4)));
                    return item;
                }
            }

            unsafe public ExtensionPropertyIterator(CQuestionnaire* q, CDOMElement* d)
            {
                questionnaire = q;
                domElement = d;
                it = null;
            }

            public unsafe void Reset()
            {
                // Deleting with size 4 frees the one-word handle; nulling the field afterwards
                // keeps a later Reset or Dispose from freeing it twice.
                if (it != null)
                    Module1.delete(it, 4u);
                it = null;
            }

            #region IEnumerator Membres

            object IEnumerator.Current
            {
                get
                {
                    return Current;
                }
            }

            #endregion
        
            protected virtual unsafe void Dispose(bool disposing)
            {
                // The handle is freed only on explicit disposal; when called with false, no native
                // memory is touched.
                if ( disposing )
                {
                    if (it != null)
                        Module1.delete(it, 4u);
                    it = null;
                }
            }

            #region IDisposable Membres

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            #endregion
        }
        #region IExtensionPropertyCollection Membres
        public unsafe ExtensionPropertyCollection(CQuestionnaire* q, CDOMElement* d)
        {
            questionnaire = q;
            domElement = d;
        }

        unsafe public int Count
        {
            // Takes the int 4 bytes into the property map that native code returns for the
            // element; nothing is checked, so domElement must point to a live element.
            get { return *(int*)((byte*)Module1.CDOMElement__GetPropertyMap(domElement) + 4); }
        }

        public unsafe void Clear()
        {
            Module1.CDOMElement__ClearProperties(domElement);
        }

        unsafe public IEnumerator<IExtensionProperty> GetEnumerator()
        {
            // Each call returns a fresh iterator holding the same raw pointers, so concurrent
            // enumerations never share a native handle.
            return new ExtensionPropertyIterator(questionnaire, domElement);
        }
        #endregion

        #region IEnumerable Membres
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion
    }
}
