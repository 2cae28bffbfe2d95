/*
 * Implements the writable side of three interface properties. Each setter stores the value into
 * the matching string of the native input mask through ATL.AtlString.Set, and each getter returns
 * the class's property of the same name.
 */
using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class InterviewWebInformation
    {
        unsafe string IInterviewWebInformation.Capabilities
        {
            get { return Capabilities; }
            set { ATL.AtlString.Set(global::Module1.CMasqueSaisie__GetCapabilities((global::CMasqueSaisie*)masqueSaisie), value); }
        }

        unsafe string IInterviewWebInformation.Identity
        {
            get { return Identity; }
            set { ATL.AtlString.Set(global::Module1.CMasqueSaisie__GetIdentity((global::CMasqueSaisie*)masqueSaisie), value); }
        }

        unsafe string IInterviewWebInformation.Resolution
        {
            get { return Resolution; }
            set { ATL.AtlString.Set(global::Module1.CMasqueSaisie__GetResolution((global::CMasqueSaisie*)masqueSaisie), value); }
        }
    }
}
