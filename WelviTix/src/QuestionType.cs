/*
 * Question kinds, counting up from Chapter at zero, while the trigger kinds start at 100.
 */
using System;

namespace WelviTix
{
    public enum QuestionType
    {
        Chapter = 0,
        Single,
        Multiple,
        Numeric,
        Open,
        DateTime,
        LoopGrid,
        LoopIteration,
        LoopSelection,
        LoopNumber,
        Bundle,
        BundleGrid,
        BundleSemiOpen,
        /// <summary>
        /// Restarting at 100 leaves values 13 to 99 unused.
        /// </summary>
        TriggerStart = 100,
        TriggerEnd,
        TriggerAll
    }
}
