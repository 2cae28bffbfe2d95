/*
 * Holds a shared static boolean that starts as true and can be reassigned.
 */
namespace cliext
{
	internal struct DefaultTrueFlag2
		{
		public static bool value = true;
		}
}
