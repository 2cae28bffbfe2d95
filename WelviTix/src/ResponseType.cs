namespace WelviTix
{
    public enum ResponseType
    {
        /// <summary>
        /// Default is a selectable answer. Header only separates groups of responses.
        /// </summary>
        Default,

        /// <summary>This type of response is used to separated responses</summary>
        Header
    }
}
