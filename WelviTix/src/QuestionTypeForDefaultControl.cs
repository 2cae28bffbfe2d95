/*
 * Mirrors QuestionType but adds in-loop variants, and the trigger kinds again start at 100.
 */
using System;

namespace WelviTix
{
    public enum QuestionTypeForDefaultControl
    {
        Chapter,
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
        /// <summary>
        /// The in-loop entries shift BundleGrid to 17, against 11 in QuestionType, so a cast by
        /// value does not keep the name.
        /// </summary>
        ChapterInLoop,
        SingleInLoop,
        MultipleInLoop,
        NumericInLoop,
        OpenInLoop,
        DateTimeInLoop,
        BundleGrid,
        BundleSemiOpen,
        TriggerStart = 100,
        TriggerEnd,
        TriggerAll,
    }
}
