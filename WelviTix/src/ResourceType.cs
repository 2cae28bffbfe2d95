/*
 * Kinds of survey resource, running from Image at zero to Misc at four.
 */
using System;

namespace WelviTix
{
    public enum ResourceType
    {
        Image,
        Sound,
        Animation,
        Object,
        Misc
    }
}
