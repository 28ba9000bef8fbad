/*
 * Chooses a container style for AvailableChannelVM items: "groupStyle" when the item is a group,
 * otherwise "channelStyle", each found by FindResource starting from the container. Items of any
 * other type fall through to the base selector.
 */
namespace CommonUI.Helpers
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    using CommonUI.ViewModels;

    public class ResourceStyleSelector : StyleSelector
    {
        #region Public Methods

        public override Style SelectStyle(object item, DependencyObject container)
        {
            var route = item as AvailableChannelVM;

            if (route != null)
            {
                if (container == null)
                {
                    throw new ArgumentNullException("container");
                }

                if (route.IsGroup)
                {
                    // The cast needs a FrameworkElement container, and FindResource throws if
                    // neither resource key can be found.
                    return ((FrameworkElement)container).FindResource("groupStyle") as Style;
                }

                return ((FrameworkElement)container).FindResource("channelStyle") as Style;

            }
            else
            {
                return base.SelectStyle(item, container);
            }
        }

        #endregion Public Methods
    }
}
