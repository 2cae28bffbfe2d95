/*
 * Constructs the engine's QuotaAvailabilityDetailsCollection with no arguments; returns null if
 * the class is not found.
 */
namespace WelviTix
{
  public static class QuotaAvailabilityFactory
  {
    public static IQuotaAvailabilityDetailsCollection Create()
    {
      return ImplementationAssembly.CreateObject<IQuotaAvailabilityDetailsCollection>("QuotaAvailabilityDetailsCollection");
    }
  }
}
