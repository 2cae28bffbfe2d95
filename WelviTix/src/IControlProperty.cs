namespace WelviTix
{
    /// <summary>
    /// Encapsulate a control property.
    /// </summary>
    public interface IControlProperty
    {
        /// <summary>
        /// Value (name) of the control property
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Value (value) of the control property
        /// </summary>
        string Value { get; set; }
    }
}
