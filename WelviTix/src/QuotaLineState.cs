using System;

namespace WelviTix
{
    /// <summary>
    /// Bit flags, so one line can combine several states, for example Valid, InProgress and
    /// MinReached. The Missing groups repeat the same four measures for all, Tel and Web data
    /// modes, each in its own bit range. The Temp flags are separate bits from MinReached and
    /// MaxReached, so a temporary mark can be cleared without touching the lasting one.
    /// </summary>
    [Flags]
    public enum QuotaLineState
    {
        /// <summary>Unknown state</summary>
        Invalid = 0,

        /// <summary>This line is valid and can be used</summary>
        Valid = 1,

        /// <summary>This line is running</summary>
        InProgress = 2,

        /// <summary>The values for the remaining missing questions (all datamode)</summary>
        AllMissingBelow = 4,

        /// <summary>The values for the remaining (allowed) missing questions (all datamode)</summary>
        AllPossibleMissingBelow = 8,

        /// <summary>The values for the values remaining for all the missing questions (all datamode)</summary>
        AllMissing = 16,

        /// <summary>The values for the values remaining for all the (allowed) missing questions (all datamode)</summary>
        AllPossibleMissing = 32,

        /// <summary>The values for the remaining missing questions (Tel datamode)</summary>
        TelMissingBelow = 64,

        /// <summary>The values for the remaining (allowed) missing questions (Tel datamode)</summary>
        TelPossibleMissingBelow = 128,

        /// <summary>The values for the remaining for all the missing questions (Tel datamode)</summary>
        TelMissing = 256,

        /// <summary>The values for the remaining (allowed) for all the missing questions (Tel datamode)</summary>
        TelPossibleMissing = 512,

        /// <summary>The values for the remaining missing questions (Web datamode)</summary>
        WebMissingBelow = 1024,

        /// <summary>The values for the remaining (allowed) missing questions (Web datamode)</summary>
        WebPossibleMissingBelow = 2048,

        /// <summary>The values for the remaining for all the missing questions (Web datamode)</summary>
        WebMissing = 4096,

        /// <summary>The values for the remaining (allowed) for all the missing questions (Web datamode)</summary>
        WebPossibleMissing = 8192,

        /// <summary>Temporary state. A blocked quota can temporary be flagged as MinReached</summary>
        MinReachedTemp = 16384,

        /// <summary>This quota line reach its required minimum</summary>
        MinReached = 32768,

        /// <summary>Temporary state. A blocked quota can temporary be flagged as MaxReached</summary>
        MaxReachedTemp = 65536,

        /// <summary>This quota line reach its required maximum</summary>
        MaxReached = 131072,

        /// <summary>This quota line reach its required maximum and has been flagged as OverMax</summary>
        OverMax = 262144,

        /// <summary>This quota line is blocked, the required maximum has been reached and can't proceed any more</summary>
        Blocked = 524288,
    }
}
