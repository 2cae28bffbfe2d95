namespace ContactCenter.Services
{
  /// <summary>
  /// Where the Talvavan API is reached.
  /// </summary>
  public static class TalvavanSettings
  {
    /// <summary>
    /// Base address of the Talvavan API; each service is served at Address/ServiceName.svc.
    /// </summary>
    public static string Address { get; set; }
  }
}
