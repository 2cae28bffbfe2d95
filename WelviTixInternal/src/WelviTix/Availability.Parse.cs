/*
 * Adds the quota-availability counters and a binary parser that fills a details collection. Parse
 * reads a leading count, then for each details object its token, its totals and one four-field
 * entry per item of its Availability collection, and adds it to this collection. The number of
 * entries is not in the data: it comes from the Availability collection of a new details object,
 * so the writer must use that same count. If the data ends early the parse stops with false, and
 * details already added are not taken back.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace WelviTix
{
    partial class QuotaAvailability
    {
        int _nOtherNotAvailable;

        public virtual int OtherNotAvailable
        {
            get { return _nOtherNotAvailable; }
            set { _nOtherNotAvailable = value; }
        }
    }

    partial class QuotaAvailabilityCollection
    {
        /// <summary>
        /// The count of the underlying list of entries.
        /// </summary>
        public virtual int Count
        {
            get { return _lstQuotaAvailability.Count; }
        }
    }

    partial class QuotaAvailabilityDetails
    {
        Int32 _nTotalQuotaReached;
        Int32 _nTotalOnDNCList;
        Int32 _nTotalInvalid;
        Int32 _nTotalPriority0;
        Int32 _nTotalInUse;
        Int32 _nTotalDifferentMode;
        Int32 _nTotalFiltered;

        public virtual int TotalDifferentMode
        {
            get { return _nTotalDifferentMode; }
            set { _nTotalDifferentMode = value; }
        }

        public virtual int TotalFiltered
        {
            get { return _nTotalFiltered; }
            set { _nTotalFiltered = value; }
        }

        public virtual int TotalInUse
        {
            get { return _nTotalInUse; }
            set { _nTotalInUse = value; }
        }

        public virtual int TotalInvalid
        {
            get { return _nTotalInvalid; }
            set { _nTotalInvalid = value; }
        }

        public virtual int TotalOnDNCList
        {
            get { return _nTotalOnDNCList; }
            set { _nTotalOnDNCList = value; }
        }

        public virtual int TotalPriority0
        {
            get { return _nTotalPriority0; }
            set { _nTotalPriority0 = value; }
        }

        public virtual int TotalQuotaReached
        {
            get { return _nTotalQuotaReached; }
            set { _nTotalQuotaReached = value; }
        }
    }

    partial class QuotaAvailabilityDetailsCollection
    {
        /// <summary>
        /// Reads details written with BinaryWriter (little-endian, every figure an Int32): the
        /// number of details, then per details its token, the eleven totals (Available,
        /// AvailableNow, OverCallback, OverMaxCalls, QuotaReached, OnDNCList, Invalid, Priority0,
        /// InUse, DifferentMode, Filtered) and the 29 availability entries, each Available,
        /// AvailableNow, OverCallback and OtherNotAvailable. Each details is added under its token;
        /// false when the data ends early.
        /// </summary>
        public virtual bool Parse(byte[] data)
        {
            BinaryReader reader = new BinaryReader(new MemoryStream(data));
            try
            {
                // A count of zero or less adds nothing and returns true. Each record takes 48 + 16
                // × Availability.Count bytes. For example, a count of 2 followed by only one
                // record's bytes adds the first details, then the next read throws and the method
                // returns false.
                for (int count = reader.ReadInt32(); count > 0; count--)
                {
                    QuotaAvailabilityDetails details = new QuotaAvailabilityDetails();
                    // Each ReadInt32 moves four bytes on. Reordering these lines shifts every
                    // later field onto the wrong bytes.
                    details.Token = reader.ReadInt32();
                    details.TotalAvailable = reader.ReadInt32();
                    details.TotalAvailableNow = reader.ReadInt32();
                    details.TotalOverCallback = reader.ReadInt32();
                    details.TotalOverMaxCalls = reader.ReadInt32();
                    details.TotalQuotaReached = reader.ReadInt32();
                    details.TotalOnDNCList = reader.ReadInt32();
                    details.TotalInvalid = reader.ReadInt32();
                    details.TotalPriority0 = reader.ReadInt32();
                    details.TotalInUse = reader.ReadInt32();
                    details.TotalDifferentMode = reader.ReadInt32();
                    details.TotalFiltered = reader.ReadInt32();
                    // The loop bound is the entry count of the freshly created details, not a
                    // value read from the data.
                    for (int index = 0; index < details.Availability.Count; index++)
                    {
                        IQuotaAvailability availability = details.Availability[index];
                        availability.Available = reader.ReadInt32();
                        availability.AvailableNow = reader.ReadInt32();
                        availability.OverCallback = reader.ReadInt32();
                        availability.OtherNotAvailable = reader.ReadInt32();
                    }
                    // Added only after all of its fields are read, so a truncated record is never
                    // added.
                    Add(details);
                }
            }
            catch (EndOfStreamException)
            {
                // Only end of data is caught. For example, data shorter than four bytes fails at
                // the first count read.
                return false;
            }
            return true;
        }
    }
}
