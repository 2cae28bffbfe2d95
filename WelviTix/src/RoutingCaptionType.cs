/*
 * Routing caption slots, explicitly numbered from Message at 0 to MailMessage at 5.
 */
namespace WelviTix
{
    public enum RoutingCaptionType
    {
        Message = 0,
        MailFrom = 1,
        MailTo = 2,
        MailBcc = 3,
        MailSubject = 4,
        MailMessage = 5
    }
}
