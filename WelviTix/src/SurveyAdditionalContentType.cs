namespace WelviTix
{
    public enum SurveyAdditionalContentType
    {
        /// <summary>Additional cascading statesheet</summary>
        CSS = 100,

        /// <summary>Additional Javascript</summary>
        Javascript = 101
    }
}
