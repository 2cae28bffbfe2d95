/*
 * Holds a release hook for page templates that leaves the value untouched.
 */
using WelviTix;

namespace cliext
{
    internal class PageTemplateUtilities
    {
        public static void unmake_value(ref IPageTemplate value)
        {
        }
    }
}
