namespace WelviTix
{
    public enum ResponseRotationBehaviour
    {
        /// <summary>The response can be rotated with the parent question is the disposition is authorised</summary>
        Authorised,

        /// <summary>The response can not be rotated with the parent question</summary>
        Fixed,

        /// <summary>The response is always displayed to the previous parent's position</summary>
        AlwaysFollowPrevious
    }
}
