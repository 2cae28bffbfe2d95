using WelviTix;

namespace cliext
{
    /// <summary>
    /// Ints are stored unchanged, so both conversions are identities.
    /// </summary>
    internal class IntValueHelper
    {	// map signed/unsigned int to int
        public static int make_value(ref int _Val)
        {	// convert value_type to int
            return _Val;
        }

        public static void unmake_value(ref int _Val)
        {	// convert int to value_type
        }
    }

    /// <summary>
    /// Controls need no release step when removed.
    /// </summary>
    internal class ControlValueHelper
    {	// leave control values unchanged
        public static void unmake_value(ref IControl _Val)
        {	// nothing to release
        }
    }
}
