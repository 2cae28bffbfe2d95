namespace WelviTix
{
    /// <summary>
    /// Data mode in which a quota applies. None means always available, and All covers every data
    /// mode.
    /// </summary>
    public enum QuotaAvailableType
    {
        /// <summary>Always available</summary>
        None,

        /// <summary>Will be used only with the web datamode</summary>
        Web,

        /// <summary>Will be used only with the telephone datamode</summary>
        Telephony,

        /// <summary>Will be used with all datamode</summary>
        All
    }
}
