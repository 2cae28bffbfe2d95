/*
 * Exposes three strings held by an entry mask, identity, resolution and capabilities, reading each
 * one from the mask on every access. Each getter fetches the mask's AtlString, takes its
 * characters and builds a new managed string from them, so nothing is cached and later changes in
 * the mask show up on the next read. Unlike Interview.MasqueSaisie, these getters never build the
 * mask first.
 */
namespace WelviTix
{
    internal partial class InterviewWebInformation : IInterviewWebInformation
    {
        public unsafe InterviewWebInformation(global::CMasqueSaisieErrorStoring* masqueSaisie)
        {
            this.masqueSaisie = masqueSaisie;
        }
        public virtual unsafe string Identity
        {
            get
            {
                return new string(global::Module1.AtlString__GetString(global::Module1.CMasqueSaisie__GetIdentity((global::CMasqueSaisie*)masqueSaisie)));
            }
        }
        public virtual unsafe string Resolution
        {
            get
            {
                return new string(global::Module1.AtlString__GetString(global::Module1.CMasqueSaisie__GetResolution((global::CMasqueSaisie*)masqueSaisie)));
            }
        }
        public virtual unsafe string Capabilities
        {
            get
            {
                return new string(global::Module1.AtlString__GetString(global::Module1.CMasqueSaisie__GetCapabilities((global::CMasqueSaisie*)masqueSaisie)));
            }
        }
        private unsafe global::CMasqueSaisieErrorStoring* masqueSaisie;
    }
}
