namespace WelviTix
{
    /// <summary>
    /// Represents informations about the interview detected by the WebBroker
    /// </summary>
    public interface IInterviewWebInformations
    {
        /// <summary>
        /// Gets or sets the user identity (should be designed as string).
        /// </summary>
        /// <value>The user identity.</value>
        string Identity { get; set; }

        /// <summary>
        /// Gets or sets the screen resolution.
        /// </summary>
        /// <value>The screen resolution.</value>
        string Resolution { get; set; }

        /// <summary>
        /// Gets or sets the user agent (browser) capabilities.
        /// </summary>
        /// <value>The user agent (browser) capabilities.</value>
        string Capabilities { get; set; }
    }
}
