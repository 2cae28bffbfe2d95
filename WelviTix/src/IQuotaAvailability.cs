using System.Collections;
using System.Collections.Generic;

namespace WelviTix
{
    /// <summary>
    /// Represents a detailed information about number of contacts available for a quota
    /// for a specific quota mode.
    /// </summary>
    public interface IQuotaAvailability
    {
        /// <summary>
        /// Gets or sets the available.
        /// </summary>
        /// <value>The available.</value>
        int Available { get; set; }
        /// <summary>
        /// Gets or sets the available now.
        /// </summary>
        /// <value>The available now.</value>
        int AvailableNow { get; set; }
        /// <summary>
        /// Gets or sets the over callback.
        /// </summary>
        /// <value>The over callback.</value>
        int OverCallback { get; set; }
        /// <summary>
        /// Gets or sets the other contact status.
        /// </summary>
        /// <value>The other status.</value>
        int OtherNotAvailable { get; set; }
    }
    /// <summary>
    /// Represents a read only collection which contains information availability for all administration modes.
    /// </summary>
    public interface IQuotaAvailabilityCollection
    {
        /// <summary>
        /// Gets the number of modes.
        /// </summary>
        /// <value>The count.</value>
        int Count { get; }

        /// <summary>
        /// Gets or sets the <see cref="IQuotaAvailability"/> "object".
        /// </summary>
        /// <value><see cref="IQuotaAvailability"/> "object".</value>
        IQuotaAvailability this[int index] { get; set; }
    }

    /// <summary>
    /// Represents the availability details of a quota node.
    /// </summary>
    public interface IQuotaAvailabilityDetails
	{
        /// <summary>
        /// Gets or sets the token.
        /// </summary>
        /// <value>The token.</value>
        int Token { get; set; }
        /// <summary>
        /// Gets or sets the total available.
        /// </summary>
        /// <value>The total available.</value>
        int TotalAvailable { get; set; }
        /// <summary>
        /// Gets or sets the total available now.
        /// </summary>
        /// <value>The total available now.</value>
        int TotalAvailableNow { get; set; }
        /// <summary>
        /// Gets or sets the total over callback.
        /// </summary>
        /// <value>The total over callback.</value>
        int TotalOverCallback { get; set; }
        /// <summary>
        /// Gets or sets the total quota reached.
        /// </summary>
        /// <value>The total quota reached.</value>
        int TotalQuotaReached { get; set; }
        /// <summary>
        /// Gets or sets the total on DNC list.
        /// </summary>
        /// <value>The total on DNC list.</value>
        int TotalOnDNCList { get; set; }
        /// <summary>
        /// Gets or sets the total invalid.
        /// </summary>
        /// <value>The total invalid.</value>
        int TotalInvalid { get; set; }
        /// <summary>
        /// Gets or sets the total priority0.
        /// </summary>
        /// <value>The total priority0.</value>
        int TotalPriority0 { get; set; }
        /// <summary>
        /// Gets or sets the total in use.
        /// </summary>
        /// <value>The total in use.</value>
        int TotalInUse { get; set; }
        /// <summary>
        /// Gets or sets the total different mode.
        /// </summary>
        /// <value>The total different mode.</value>
        int TotalDifferentMode { get; set; }
        /// <summary>
        /// Gets or sets the total filtered.
        /// </summary>
        /// <value>The total filtered.</value>
        int TotalFiltered { get; set; }
        /// <summary>
        /// Gets or sets the total over max calls.
        /// </summary>
        /// <value>The total over max calls.</value>
        int TotalOverMaxCalls { get; set; }
        /// <summary>
        /// Gets or sets the availability.
        /// </summary>
        /// <value>The availability.</value>
        IQuotaAvailabilityCollection Availability { get; set; }
	}
    /// <summary>
    /// Represents a collection of <see cref="IQuotaAvailabilityDetails"/> indexed by token.
    /// </summary>
    public interface IQuotaAvailabilityDetailsCollection : IDictionary<int, IQuotaAvailabilityDetails>, ICollection<KeyValuePair<int, IQuotaAvailabilityDetails>>, IEnumerable<KeyValuePair<int, IQuotaAvailabilityDetails>>, IEnumerable
    {
        /// <summary>
        /// Parses the specified a collection of QuotaAvailabilityDetails.
        /// </summary>
        /// <param name="data">The data.</param>
        bool Parse(byte[] data);
        /// <summary>
        /// Adds the specified av quota availability details.
        /// </summary>
        /// <param name="avQuotaAvailabilityDetails">The av quota availability details.</param>
        void Add(IQuotaAvailabilityDetails avQuotaAvailabilityDetails);
	}
}
