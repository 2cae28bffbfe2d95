using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class QuotaAvailability
    {
        int IQuotaAvailability.OtherNotAvailable
        {
            get { throw new NotImplementedException("issue 6"); }
            set { throw new NotImplementedException("issue 6"); }
        }
    }

    partial class QuotaAvailabilityCollection
    {
        int IQuotaAvailabilityCollection.Count
        {
            get { throw new NotImplementedException("issue 6"); }
        }
    }

    partial class QuotaAvailabilityDetails
    {
        int IQuotaAvailabilityDetails.TotalDifferentMode
        {
            get { throw new NotImplementedException("issue 6"); }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuotaAvailabilityDetails.TotalFiltered
        {
            get { throw new NotImplementedException("issue 6"); }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuotaAvailabilityDetails.TotalInUse
        {
            get { throw new NotImplementedException("issue 6"); }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuotaAvailabilityDetails.TotalInvalid
        {
            get { throw new NotImplementedException("issue 6"); }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuotaAvailabilityDetails.TotalOnDNCList
        {
            get { throw new NotImplementedException("issue 6"); }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuotaAvailabilityDetails.TotalPriority0
        {
            get { throw new NotImplementedException("issue 6"); }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuotaAvailabilityDetails.TotalQuotaReached
        {
            get { throw new NotImplementedException("issue 6"); }
            set { throw new NotImplementedException("issue 6"); }
        }
    }

    partial class QuotaAvailabilityDetailsCollection
    {
        bool IQuotaAvailabilityDetailsCollection.Parse(byte[] data)
        {
            throw new NotImplementedException("issue 6");
        }
    }
}
