/*
 * Wraps a response group, a response line that also holds lines of its own.
 */
using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class QuotaResponseGroup
    {
        public unsafe QuotaResponseGroup(Quota quota, CQuotaResponseGroup* pGroup) : base(quota, (CQuotaResponse*)pGroup)
        {
            _pQuotaResponseGroup = pGroup;
            // The same record serves as the group's own response set, under its token.
            UpdateResponseSet(Token, (CQuotaResponseSet*)pGroup);
        }

        unsafe string IQuotaResponseGroup.Name
        {
            get { return Name; }
            set { ATL.AtlString.Set(Module1.getName(RawPointer), value); SetModified(); }
        }
    }
}
