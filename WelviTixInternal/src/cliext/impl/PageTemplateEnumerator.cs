/*
 * Walks a tree whose nodes pair integer keys with page templates and hands each one out as a
 * standard KeyValuePair, so callers get an ordinary key-value enumerator. Disposal runs a local
 * release step before the base tree enumerator disposes itself.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using cliext;
using Microsoft.VisualC.StlClr;

namespace cliext.impl
{
    internal class PageTemplateEnumerator : TreeEnumerator<int, GenericPair<int, WelviTix.IPageTemplate>>, 
        IEnumerator<KeyValuePair<int, WelviTix.IPageTemplate>>
    {
        public PageTemplateEnumerator(Microsoft.VisualC.StlClr.Generic.INode<GenericPair<int, WelviTix.IPageTemplate>> _First) : base(_First)
        {
        }

        // <summary> Releases the enumerator. </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally block ensures the base enumerator is disposed even if the local
                // release step throws.
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void ReleaseResources()
        {
        }

        // <summary> Gets the value at the current position of the enumerator. </summary>
		// <value> The current. </value>
		// <exception cref='System.InvalidOperationException' > Thrown when setting the value. </exception>
        public new virtual KeyValuePair<int, WelviTix.IPageTemplate> Current
        {
            get
            {
                GenericPair<int, WelviTix.IPageTemplate> pair = base.Current;

                // Each read builds a new KeyValuePair from the pair's first and second fields.
                KeyValuePair<int, WelviTix.IPageTemplate> item =
                    new KeyValuePair<int, WelviTix.IPageTemplate>(pair.first, pair.second);

                return item;
            }

            // Assigning Current always throws, so the enumerator is read-only.
            set { throw new InvalidOperationException(); }
        }
    }
}
