namespace ContactCenter.Models.TalvavanObject.Enums
{
    /// <summary>
    /// Constants of Talvavan speech jobs.
    /// </summary>
    public static class SpeechConstants
    {
        /// <summary>
        /// State of a speech job; the member names are written as they are into the XML.
        /// </summary>
        public enum RunningState
        {
            Stopped,
            Running
        }
    }
}
