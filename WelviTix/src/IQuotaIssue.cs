using System;

namespace WelviTix
{
    /// <summary>
    /// Represents a quota issues.
    /// A quota issue can be for example a contact over callback.
    /// </summary>
	public interface IQuotaIssue
	{
        /// <summary>
        /// Gets the type of the quota issue.
        /// </summary>
        /// <value>The type of the quota issue.</value>
        QuotaIssueType Type { get; }
        /// <summary>
        /// Gets the details about this quota issue.
        /// </summary>
        /// <value>The details about this quota issue.</value>
        int Details { get; }
	}
}
