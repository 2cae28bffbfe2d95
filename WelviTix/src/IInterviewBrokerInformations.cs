namespace WelviTix
{
	/// <summary>
    /// Represents additionnal informations about the broker asking for a new interview
	/// </summary>
	public interface IInterviewBrokerInformations
	{
        /// <summary>
        /// Gets or sets the broker.
        /// </summary>
        /// <value>The broker.</value>
        string Broker { get; set; }

        /// <summary>
        /// Gets or sets the broker panel Id (user id at the panel owner)
        /// </summary>
        /// <value>The broker panel Id.</value>
        string BrokerPanelId { get; set; }
    }
}
