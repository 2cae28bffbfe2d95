/*
 * Date and time input modes: full date-time, date only, or time only.
 */
using System;

namespace WelviTix
{
    public enum QuestionDateTimeType
    {
        DateTime,
        DateOnly,
        TimeOnly,
    }
}
