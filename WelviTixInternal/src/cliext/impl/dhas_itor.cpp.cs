/*
 * Adapts the hash enumerator over context/survey pairs to the standard KeyValuePair enumerator
 * interface, so callers can enumerate without the STL/CLR pair type.
 */
using System;
using System.Collections.Generic;
using WelviTix;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

namespace cliext.impl
{
    internal class PairEnumerator : HashEnumerator<Context, GenericPair<Context, ISurvey>>,
        IEnumerator<KeyValuePair<Context, ISurvey>>
    {	// wrap hash iterator as enumerator
        public PairEnumerator(INode<GenericPair<Context, ISurvey>> _First)
            : base(_First)
        {	// construct from node
        }

        /// <summary>
        /// Hides the base Current: every read builds a new KeyValuePair from the pair's first and
        /// second, and the setter always throws because entries are read-only through this view.
        /// </summary>
        public new virtual KeyValuePair<Context, ISurvey> Current
        {
            get
            {
                GenericPair<Context, ISurvey> pair = base.Current;
                return new KeyValuePair<Context, ISurvey>(pair.first, pair.second);
            }
            set
            {
                throw new InvalidOperationException();
            }
        }
    }
}
