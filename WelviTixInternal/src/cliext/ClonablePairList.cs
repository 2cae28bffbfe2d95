/*
 * Gives the pair list a Clone method that builds a new list by passing itself down the copy
 * constructor chain to PairList.
 */
using cliext.impl;

namespace cliext
{
    internal class ClonablePairList : PairListExtension
    {
        public ClonablePairList(ClonablePairList _Right)
            : base(_Right)
        {
        }

        public ClonablePairList()
        {
        }

        public override object Clone()
        {
            return new ClonablePairList(this);
        }
    }
}
