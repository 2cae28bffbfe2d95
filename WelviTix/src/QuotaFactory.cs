/*
 * Constructs the engine's Quota class with no arguments; returns null if absent.
 */
namespace WelviTix
{
    public static class QuotaFactory
    {
        public static IQuota Create()
        {
            return ImplementationAssembly.CreateObject<IQuota>("Quota");
        }
    }
}
