/*
 * Holds a shared static boolean that starts as true and can be reassigned.
 */
namespace cliext
{
	internal struct TrueFlag
		{
		public static bool value = true;
		}
}
