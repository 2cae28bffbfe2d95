/*
 * Response caption kinds, with Custom fixed at 99 apart from Main and Analyse.
 */
namespace WelviTix
{
    public enum ResponseCaptionType
    {
        Main,
        Analyse,
        Custom = 99
    }
}
