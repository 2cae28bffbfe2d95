/*
 * Declares three importation-type values, numbered by C# default as Caption 0, Order 1 and
 * EntryCode 2.
 */
namespace WelviTix
{
    public enum QuestionClosedImportationType
    {
        Caption,
        Order,
        EntryCode,
    }
}
