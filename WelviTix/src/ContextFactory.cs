/*
 * Builds a new engine context object, resolved by class name at run time.
 */
namespace WelviTix
{
    public static class ContextFactory
    {
        public static IContext Create()
        {
            return ImplementationAssembly.CreateObject<IContext>("Context");
        }
    }
}
