/*
 * Keeps a routing caption's context, native filter pointer and caption type as given at
 * construction; only the type is exposed, through a read-only property.
 */
using System;

namespace WelviTix
{
    internal partial class RoutingCaption : IRoutingCaption
    {
        IContext context;
        unsafe CFiltre* filtre;
        RoutingCaptionType type;

        public unsafe RoutingCaption(IContext context,
                CFiltre* filtre,
                RoutingCaptionType type)
        {
            this.context = context;
            this.filtre = filtre;
            this.type = type;
        }

        #region IRoutingCaption Members

        public virtual RoutingCaptionType Type
        {
            get { return this.type; }
        }
        #endregion
    }
}
