/*
 * Kinds of routing target, with Question at zero as the default.
 */
namespace WelviTix
{
    public enum RoutingTargetType
    {
        Question,
        Response,
        ResponseNotToAsk,
        Language,
        Scenario,
        Resource,
        SurveyMilestone,
    }
}
