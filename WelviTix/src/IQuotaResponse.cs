using System.Collections.Generic;
using System.Collections;

namespace WelviTix
{
    /// <summary>
    /// Represents a quota response.
    /// </summary>
    public interface IQuotaResponse : IQuotaNode
    {
        /// <summary>
        /// Gets the response id.
        /// </summary>
        /// <value>The response id.</value>
        int ResponseId { get; }
        /// <summary>
        /// Gets the response short caption.
        /// </summary>
        /// <value>The response short caption.</value>
        string ResponseShortCaption { get; }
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
        /// Sets the minimum target empty.
        /// </summary>
        void SetMinimumTargetEmpty();
        /// <summary>
        /// Gets the type of the minimum target.
        /// </summary>
        QuotaTargetType GetMinimumTargetType();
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
        /// Gets or sets the priority.
        /// </summary>
        /// <value>The priority.</value>
        short Priority { get; set; }
        /// <summary>
        /// Gets or sets the type of the allow over quota.
        /// </summary>
        /// <value>The type of the allow over quota.</value>
        AllowOverQuotaType AllowOverQuotaType { get; set; }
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
        /// Gets or sets the available contacts available for telephony count.
        /// </summary>
        /// <value>The available contacts for telephony count.</value>
        int AvailableContactsForTelephonyCount { get; set; }
        /// <summary>
        /// Gets or sets the available contacts for web count.
        /// </summary>
        /// <value>The available contacts for web count.</value>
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
        int MaximumToDoCount { get;}
        /// <summary>
        /// Gets the missing contacts.
        /// </summary>
        /// <value>The missing contacts.</value>
        int MissingContacts { get; }
        /// <summary>
        /// Gets the questions.
        /// </summary>
        /// <value>The questions.</value>
        IQuotaQuestionCollection Questions { get; }
    }

    /// <summary>
    /// Represent a numeric quota response.
    /// </summary>
    public interface IQuotaResponseNumeric : IQuotaResponse, IQuotaNode
    {
        /// <summary>
        /// Gets or sets the range min.
        /// </summary>
        /// <value>The range min.</value>
        double RangeMin { get; set; }
        /// <summary>
        /// Gets or sets the range max.
        /// </summary>
        /// <value>The range max.</value>
        double RangeMax { get; set; }
   }

    /// <summary>
    /// Represents a grouped quota response.
    /// </summary>
    public interface IQuotaResponseGroup : IQuotaResponse, IQuotaNode
    {
        /// <summary>
        /// Gets or sets the name of the group.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; set; }

        /// <summary>
        /// Gets the responses which are grouped.
        /// </summary>
        /// <value>The responses.</value>
        IQuotaResponseCollection Responses { get; }
   }

    /// <summary>
    /// Represents a collection of quota responses.
    /// </summary>
    public interface IQuotaResponseCollection : ICollection<IQuotaResponse>, IEnumerable<IQuotaResponse>, IEnumerable
    {
        /// <summary>
        /// Gets the <see cref="IQuotaResponse"/> at the specified token.
        /// </summary>
        /// <value> <see cref="IQuotaResponse"/> at the specified token.</value>
        IQuotaResponse this[int token] { get; }

        /// <summary>
        /// Adds the response group.
        /// </summary>
        /// <param name="item">The item.</param>
        bool AddResponseGroup(IQuotaResponseGroup item);
        /// <summary>
        /// Gets the total minimum target count.
        /// </summary>
        /// <value>The total minimum target count.</value>
        int TotalMinimumCount { get; }
        /// <summary>
        /// Gets the total minimum target percentage.
        /// </summary>
        /// <value>The total minimum target percentage.</value>
        double TotalMinimumPercentage { get; }
        /// <summary>
        /// Gets the total maximum target count.
        /// </summary>
        /// <value>The total maximum target count.</value>
        int TotalMaximumCount { get; }
        /// <summary>
        /// Gets the total maximum target percentage.
        /// </summary>
        /// <value>The total maximum target percentage.</value>
        double TotalMaximumPercentage { get; }
        /// <summary>
        /// Gets the sum of all interviews completed count.
        /// </summary>
        /// <value>The total of all the interviews completed count.</value>
        int InterviewsCompletedCount { get; }
        /// <summary>
        /// Gets the sum of the incompleted interview count.
        /// </summary>
        /// <value>sum of the interviews incompleted count.</value>
        int InterviewsIncompletedCount { get; }
        /// <summary>
        /// Gets the sum of the <see cref="IQuotaResponse.AppointmentsInQuotaCount"/>.
        /// </summary>
        /// <value>The sum of the <see cref="IQuotaResponse.AppointmentsInQuotaCount"/>.</value>
        int AppointmentsInQuotaCount { get; }
        /// <summary>
        /// Gets the sum of the <see cref="IQuotaResponse.AppointmentsCount"/>.
        /// </summary>
        /// <value>The sum of the <see cref="IQuotaResponse.AppointmentsCount"/>.</value>
        int AppointmentsCount { get; }
        /// <summary>
        /// Gets the sum of the <see cref="IQuotaResponse.InterviewsRunningCount"/>.
        /// </summary>
        /// <value>The sum of the <see cref="IQuotaResponse.InterviewsRunningCount"/>.</value>
        int InterviewsRunningCount { get; }
        /// <summary>
        /// Gets the sum of the <see cref="IQuotaResponse.InterviewsObservedCount"/>.
        /// </summary>
        /// <value>The sum of the <see cref="IQuotaResponse.InterviewsObservedCount"/>.</value>
        int InterviewsObservedCount { get; }
        /// <summary>
        /// Gets the sum of the <see cref="IQuotaResponse.AvailableContactsCount"/>.
        /// </summary>
        /// <value>The sum of the <see cref="IQuotaResponse.AvailableContactsCount"/>.</value>
        int AvailableContactsCount { get; }
        /// <summary>
        /// Gets the sum of the <see cref="IQuotaResponse.AvailableContactsForTelephonyCount"/>.
        /// </summary>
        /// <value>The sum of the <see cref="IQuotaResponse.AvailableContactsForTelephonyCount"/>.</value>
        int AvailableContactsForTelephonyCount { get; }
        /// <summary>
        /// Gets the sum of the <see cref="IQuotaResponse.AvailableContactsForWebCount"/>.
        /// </summary>
        /// <value>The sum of the <see cref="IQuotaResponse.AvailableContactsForWebCount"/>.</value>
        int AvailableContactsForWebCount { get; }
        /// <summary>
        /// Gets the sum of the <see cref="IQuotaResponse.MinimumToDoCount"/>.
        /// </summary>
        /// <value>The sum of the <see cref="IQuotaResponse.MinimumToDoCount"/>.</value>
        int MinimumToDoCount { get; }
        /// <summary>
        /// Gets the sum of the <see cref="IQuotaResponse.MaximumToDoCount"/>.
        /// </summary>
        /// <value>The sum of the <see cref="IQuotaResponse.MaximumToDoCount"/>.</value>
        int MaximumToDoCount { get; }
        /// <summary>
        /// Gets the sum of the <see cref="IQuotaResponse.MissingContacts"/>.
        /// </summary>
        /// <value>The sum of the <see cref="IQuotaResponse.MissingContacts"/>.</value>
        int MissingContacts { get; }
    }
}
