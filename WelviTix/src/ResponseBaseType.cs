namespace WelviTix
{
    public enum ResponseBaseType
    {
        /// <summary>
        /// Normal is a regular answer. The other members mark special answers that carry no value.
        /// </summary>
        Normal,
        /// <summary>The response is "No response"</summary>
        NoResponse,
        /// <summary>The response is "Not Asked"</summary>
        NotAsked,
    }
}
