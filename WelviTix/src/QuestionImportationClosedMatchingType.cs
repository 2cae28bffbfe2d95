/*
 * Closed matching modes for question importation, numbered explicitly from zero to two.
 */
namespace WelviTix
{
    public enum QuestionImportationClosedMatchingType
    {
        Caption = 0,
        Order = 1,
        EntryCode = 2,
    }
}
