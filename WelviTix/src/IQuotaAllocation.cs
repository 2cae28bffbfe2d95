using System.Collections.Generic;
using System.Collections;

namespace WelviTix
{
    /// <summary>
    /// Represents a quota allocation (web or face)
    /// </summary>
	public interface IQuotaAllocation
	{
        /// <summary>
        /// Gets or sets the minimum target count.
        /// </summary>
        /// <value>The minimum target count.</value>
        int MinimumTargetCount { get; set; }
        /// <summary>
        /// Gets or sets the minimum target percentage.
        /// </summary>
        /// <value>The minimum target percentage.</value>
        double MinimumTargetPercentage { get; set; }
        /// <summary>
        /// Determines whether the quota minimum target is percentage or not.
        /// </summary>
        /// <returns>True is the minimum target is a percentage</returns>
        bool IsMinimumTargetPercentage();
        /// <summary>
        /// Gets or sets the maximum target count.
        /// </summary>
        /// <value>The maximum target count.</value>
        int MaximumTargetCount { get; set; }
        /// <summary>
        /// Gets or sets the maximum target percentage.
        /// </summary>
        /// <value>The maximum target percentage.</value>
        double MaximumTargetPercentage { get; set; }
        /// <summary>
        /// Determines whether the quota maximum target is percentage or not.
        /// </summary>
        /// <returns>True is the quota maximum target in percentage.</returns>
        bool IsMaximumTargetPercentage();
	}

    /// <summary>
    /// Represents a collection of quota allocation indexed by AgentId.
    /// </summary>
    public interface IQuotaAllocationCollection : IDictionary<int, IQuotaAllocation>, ICollection<KeyValuePair<int, IQuotaAllocation>>, IEnumerable<KeyValuePair<int, IQuotaAllocation>>, IEnumerable
	{
        /// <summary>
        /// Creates a quota allocation and sets its parameters.
        /// </summary>
        /// <param name="AgentID">The agent id</param>
        /// <returns>A quota allocation object.</returns>
        IQuotaAllocation Create(int AgentID);
	}
}
