namespace ContactCenter.BLL
{
  /// <summary>
  /// What a statistic counts: the items active now, or all of them.
  /// </summary>
  public enum StatisticsMode
  {
    Active = 0,
    Total = 1
  }
}
