namespace WelviTix
{
    public enum ScriptErrorType
    {
        /// <summary>The script has no known error</summary>
        None,
    }
}
