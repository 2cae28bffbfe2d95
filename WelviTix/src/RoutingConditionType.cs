/*
 * Routing condition modes; Undefined is -1, so a default zero means Gui.
 */
namespace WelviTix
{
    public enum RoutingConditionType
    {
        Undefined = -1,
        Gui = 0,
        Advanced = 1,
        Assisted = 2
    }
}
