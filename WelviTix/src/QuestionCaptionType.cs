/*
 * Lists the kinds of question caption, with Custom pinned at 99.
 */
namespace WelviTix
{
    public enum QuestionCaptionType
    {
        Main,
        Analyse,
        Instruction,
        Custom = 99
    }
}
