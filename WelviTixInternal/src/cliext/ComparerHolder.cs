/*
 * Holds the one IComparer given to the constructor in _Mycomp.
 */
namespace cliext
{
    using System.Collections;
    internal class ComparerHolder
    {
        public ComparerHolder(IComparer _Comp)
        {
            _Mycomp = _Comp;
        }

        internal IComparer _Mycomp;
    }
}
