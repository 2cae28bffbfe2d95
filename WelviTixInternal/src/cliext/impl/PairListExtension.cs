/*
 * Adds nothing to PairList, and both of its constructors simply pass through.
 */
namespace cliext.impl
{
    internal class PairListExtension : PairList
    {
        public PairListExtension(PairListExtension _Right)
            : base(_Right)
        {
        }

        public PairListExtension()
        {
        }
    }
}
