using System;
using System.Collections.Generic;
using System.Collections;

namespace WelviTix
{
	/// <summary>
	/// Represents a quota.
	/// </summary>
	public interface IQuota : IQuotaNode, ICloneable
	{
		/// <summary>
		/// Gets or sets the survey to which the quota belongs.
		/// </summary>
		/// <value>The Survey to which the quota belongs to..</value>
		ISurvey Survey { get; set; }
		/// <summary>
		/// Gets the revision number of the quotas.
		/// </summary>
		/// <value>The revision.</value>
		int Revision { get; }
		/// <summary>
		/// Gets or sets a value indicating whether running interviews are included.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [include running interviews]; otherwise, <c>false</c>.
		/// </value>
		bool IncludeRunningInterviews { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether [single target].
		/// </summary>
		/// <value><c>true</c> if [single target]; otherwise, <c>false</c>.</value>
		bool SingleTarget { get; set; }

		/// <summary>
		/// Gets or sets the interview quota type. It is declared on IQuota only, not on IQuotaNode
		/// or IQuotaResponse, so questions and responses in the quota tree reach it through their
		/// Root, which IQuotaNode types as IQuota.
		/// </summary>
		InterviewQuotaType InterviewQuotaType { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether the quota tracks the changes.
		/// </summary>
		/// <value>
		/// <c>true</c> if the changes are tracked; otherwise, <c>false</c>.
		/// </value>
		bool TrackChanges { get; set; }
		/// <summary>
		/// Resets the track changes flag.
		/// </summary>
		void ResetChanges();
		/// <summary>
		/// Gets or sets the minimum target count.
		/// </summary>
		/// <value>The minimum target count.</value>
		int MinimumTargetCount { get; set; }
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
		/// Sets the maximum target empty.
		/// </summary>
		void SetMaximumTargetEmpty();
		/// <summary>
		/// Gets the type of the maximum target.
		/// </summary>
		QuotaTargetType GetMaximumTargetType();
		/// <summary>
		/// Gets or sets the interviews completed count.
		/// </summary>
		/// <value>The interviews completed count.</value>
		int InterviewsCompletedCount { get; set; }
		/// <summary>
		/// Gets or sets the interviews incompleted count.
		/// </summary>
		/// <value>The interviews incompleted count.</value>
		int InterviewsIncompletedCount { get; set; }
		/// <summary>
		/// Gets or sets the appointments in quota count.
		/// </summary>
		/// <value>The appointments in quota count.</value>
		int AppointmentsInQuotaCount { get; set; }
		/// <summary>
		/// Gets or sets the appointments count.
		/// </summary>
		/// <value>The appointments count.</value>
		int AppointmentsCount { get; set; }
		/// <summary>
		/// Gets or sets the interviews running count.
		/// </summary>
		/// <value>The interviews running count.</value>
		int InterviewsRunningCount { get; set; }
		/// <summary>
		/// Gets the interviews observed count.
		/// </summary>
		/// <value>The interviews observed count.</value>
		int InterviewsObservedCount { get; }
		/// <summary>
		/// Gets or sets the available contacts count.
		/// </summary>
		/// <value>The available contacts count.</value>
		int AvailableContactsCount { get; set; }
		/// <summary>
		/// Gets or sets the available contacts. (For Telephony).
		/// </summary>
		/// <value>The available contacts.</value>
		int AvailableContactsForTelephonyCount { get; set; }
		/// <summary>
		/// Gets or sets the available contacts. (For Web).
		/// </summary>
		/// <value>The available contacts.</value>
		int AvailableContactsForWebCount { get; set; }
		/// <summary>
		/// Gets the minimum to-do count.
		/// </summary>
		/// <value>The minimum to-do count.</value>
		int MinimumToDoCount { get;}
		/// <summary>
		/// Gets the maximum to-do count.
		/// </summary>
		/// <value>The maximum to-do count.</value>
		int MaximumToDoCount { get; }
		/// <summary>
		/// Gets the questions.
		/// </summary>
		/// <value>The questions.</value>
		IQuotaQuestionCollection Questions { get; }
		/// <summary>
		/// Updates the specified type.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="data">The data.</param>
		/// <param name="changedTokens">The changed tokens.</param>
		bool Update(QuotaUpdateType type, byte[] data, ICollection<int> changedTokens);
		/// <summary>
		/// Gets the update.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="data">The data.</param>
		/// <param name="reset">if set to <c>true</c> [reset].</param>
		bool GetUpdate(ref QuotaUpdateType type, ref byte[] data, bool reset);
		/// <summary>
		/// Updates the counts and percentages.
		/// </summary>
		void UpdateCountsAndPercentages();
		/// <summary>
		/// Determines whether [is equal compare all sub nodes].
		/// </summary>
		/// <param name="quota">The quota.</param>
		bool EqualsTree(IQuota quota);
		/// <summary>
		/// Equalses the tree.
		/// </summary>
		/// <param name="quota">The quota.</param>
		/// <param name="compareRuntimeValues">if set to <c>true</c> [compare runtime values].</param>
		bool EqualsTree(IQuota quota, bool compareRuntimeValues);
		/// <summary>
		/// Quotas the verify.
		/// </summary>
		/// <param name="TokenIssues">The token issues.</param>
		bool QuotaVerify(ref IDictionary<int, ICollection<IQuotaIssue>> TokenIssues);
	}
}
