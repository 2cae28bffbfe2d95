using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class QuotaAvailability
    {
        public virtual int OtherNotAvailable
        {
            get { throw new NotImplementedException("issue 6"); }
            set { throw new NotImplementedException("issue 6"); }
        }
    }

    partial class QuotaAvailabilityCollection
    {
        public virtual int Count
        {
            get { throw new NotImplementedException("issue 6"); }
        }
    }

    partial class QuotaAvailabilityDetails
    {
        public virtual int TotalDifferentMode
        {
            get { throw new NotImplementedException("issue 6"); }
            set { throw new NotImplementedException("issue 6"); }
        }

        public virtual int TotalFiltered
        {
            get { throw new NotImplementedException("issue 6"); }
            set { throw new NotImplementedException("issue 6"); }
        }

        public virtual int TotalInUse
        {
            get { throw new NotImplementedException("issue 6"); }
            set { throw new NotImplementedException("issue 6"); }
        }

        public virtual int TotalInvalid
        {
            get { throw new NotImplementedException("issue 6"); }
            set { throw new NotImplementedException("issue 6"); }
        }

        public virtual int TotalOnDNCList
        {
            get { throw new NotImplementedException("issue 6"); }
            set { throw new NotImplementedException("issue 6"); }
        }

        public virtual int TotalPriority0
        {
            get { throw new NotImplementedException("issue 6"); }
            set { throw new NotImplementedException("issue 6"); }
        }

        public virtual int TotalQuotaReached
        {
            get { throw new NotImplementedException("issue 6"); }
            set { throw new NotImplementedException("issue 6"); }
        }
    }

    partial class QuotaAvailabilityDetailsCollection
    {
        public virtual bool Parse(byte[] data)
        {
            throw new NotImplementedException("issue 6");
        }
    }
}
