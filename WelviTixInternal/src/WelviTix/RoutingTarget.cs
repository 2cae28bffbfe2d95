/*
 * Records a routing target's native filter pointer, target type and id exactly as passed to the
 * constructor, and exposes the type and id through read-only properties that return those stored
 * values unchanged.
 */
using System;

namespace WelviTix
{
    internal class RoutingTarget : IRoutingTarget
    {
        unsafe CFiltre* filtre;
        RoutingTargetType type;
        int id;
        public unsafe RoutingTarget(
                CFiltre* filtre,
                RoutingTargetType type,
                int id)
        {
            this.filtre = filtre;
            this.type = type;
            this.id = id;
        }

        #region IRoutingTarget Members

        public virtual RoutingTargetType Type
        {
            get { return this.type; }
        }

        public virtual int Id
        {
            get { return this.id; }
        }
        #endregion
    }
}
