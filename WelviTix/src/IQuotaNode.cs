using System;

namespace WelviTix
{
	/// <summary>
	/// Represents a quota node.
	/// </summary>
	public interface IQuotaNode
	{
        /// <summary>
        /// Gets the root node which is everytime the quota controller.
        /// </summary>
        /// <value>The root.</value>
        IQuota Root { get; }
        /// <summary>
        /// Gets the token.
        /// </summary>
        /// <value>The token.</value>
        int Token { get; }
        /// <summary>
        /// Gets the parent node.
        /// </summary>
        /// <value>The parent node.</value>
        IQuotaNode Parent { get; }
        /// <summary>
        /// Gets the line state.
        /// </summary>
        /// <value>The line state.</value>
        QuotaLineState LineState { get; }
        /// <summary>
        /// Gets the line state summarized.
        /// </summary>
        /// <param name="AvailableType">Type of the available.</param>
        /// <param name="bShowMissing">if set to <c>true</c> [b show missing].</param>
        QuotaLineState GetLineStateSummarized(QuotaAvailableType AvailableType, bool bShowMissing);
        /// <summary>
        /// Gets the allocated for web.
        /// </summary>
        /// <value>The allocated for web.</value>
        IQuotaAllocationCollection AllocatedForWeb { get; }
        /// <summary>
        /// Gets the allocated for face.
        /// </summary>
        /// <value>The allocated for face.</value>
        IQuotaAllocationCollection AllocatedForFace { get; }
        /// <summary>
        /// Finds the node.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <param name="bRecursive">if set to <c>true</c> [b recursive].</param>
        IQuotaNode FindNode(int token, bool bRecursive);
	}
}
