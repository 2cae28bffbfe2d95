/*
 * Rotation orders for a question, with None at zero as the default.
 */
using System;

namespace WelviTix
{
    public enum QuestionRotationType
    {
        None,
        Random,
        Circular,
        Inverted,
        Alphabetical,
    }
}
