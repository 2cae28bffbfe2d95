/*
 * Quota issue codes grouped by hundreds: 1xx for min, max and allocation conflicts, 2xx for
 * conflicts with a parent or another question, and 3xx for question and response problems.
 */
using System;

namespace WelviTix
{
    [Flags]
    public enum QuotaIssueType
    {
        /// <summary>Unknown issue</summary>
        Invalid = 0,

        /// <summary>Child issue</summary>
        IssueChildItem = 1,

        /// <summary>
        /// The hundreds digit gives the group, so 103 falls in 1xx.
        /// </summary>
        MinGreaterThanMax = 100,
        CapiCawiMinAllocationGreaterThanMainTarget = 101,
        CapiCawiMaxAllocationGreaterThanMainTarget = 102,
        CapiMinGreaterThanMax = 103,
        CawiMinGreaterThanMax = 104,

        MinGreaterThanParentMax = 200,
        MinQuestion1GreaterThanMaxQuestion2 = 201,

        InvalidQuestion = 301,
        InvalidResponse = 302,
        MissingResponse = 303,
        DuplicateResponse = 304,
        QuestionTypeIncorrect = 305
    }
}
