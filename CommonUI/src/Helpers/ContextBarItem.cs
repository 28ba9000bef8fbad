using System;
using System.Linq;

using Common;

using CommonUI.Interfaces;


namespace CommonUI.Helpers
{
    /// <summary>
    /// Define context bar element
    /// </summary>
    public class ContextBarItem : IContextBarItem, IVisibilityFunc
    {
        private object controlInstance;
        private Enumerations.EPlacement placement;
        private Func<bool>[] validations;

        /// <summary>
        /// With params, a caller passing no validations gets an empty array, and the item is then
        /// always visible. The array is null only if a caller passes null explicitly.
        /// </summary>
        public ContextBarItem(object controlInstance, Enumerations.EPlacement placement, params Func<bool>[] validations)
        {
            this.controlInstance = controlInstance;
            this.placement = placement;
            this.validations = validations;
        }

        /// <summary>
        /// Context Bar control instance
        /// </summary>
        public object ControlInstance => controlInstance;

        /// <summary>
        /// Context bar control placement
        /// </summary>
        public Enumerations.EPlacement Placement => placement;

        /// <summary>
        /// Context bar control visibility condition
        /// </summary>
        public bool IsVisible {
            get {
                if (validations != null)
                {
                    // Evaluated on every read and never cached. All stops at the first false, so
                    // later functions are not called.
                    return validations.All(f => f());
                }
                return true;
            }
        }
    }
}
