using WelviTix;
using Microsoft.VisualC.StlClr;

namespace cliext
{
    /// <summary>
    /// Pairs are stored as given, so making and unmaking a value needs no conversion or cleanup.
    /// </summary>
    internal class PairValueHelper2
    {	// pass pair values through unchanged
        public static GenericPair<Context, ISurvey> make_value(ref GenericPair<Context, ISurvey> _Val)
        {	// convert value_type to stored value
            return _Val;
        }

        public static void unmake_value(ref GenericPair<Context, ISurvey> _Val)
        {	// nothing to release
        }
    }
}
