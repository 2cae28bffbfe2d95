namespace WelviTix
{
    /// <summary>
    /// An entry of the surveys cache: the cached survey.
    /// </summary>
    internal class CacheInfo
    {
        internal ISurvey Survey;
    }
}
