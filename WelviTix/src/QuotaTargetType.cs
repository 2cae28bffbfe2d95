namespace WelviTix
{
    /// <summary>
    /// Empty only counts responses with no target. Count and Percentage decide how a target number
    /// is read.
    /// </summary>
    public enum QuotaTargetType
    {
        /// <summary>The quota target has no target and only tracks the counts</summary>
        Empty,

        /// <summary>The quota target has a certain amount of responses</summary>
        Count,

        /// <summary>The quota target is expressed in percentage</summary>
        Percentage
    }
}
