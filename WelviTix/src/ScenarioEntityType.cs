/*
 * Entity kinds a scenario can refer to, numbered from Question at zero.
 */
namespace WelviTix
{
    public enum ScenarioEntityType
    {
        Question,
        Response,
        Routing,
        Resource
    }
}
