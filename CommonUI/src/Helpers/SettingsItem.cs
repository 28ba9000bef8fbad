/*
 * Describes one settings page: a header, a lazily created view, a lazily created view provider,
 * and optional visibility checks. LoadView creates the view once, sets the provider as its
 * DataContext and wires the view's Loaded and Unloaded events to the provider's EnterView and
 * ExitView. Dispose unhooks those events and calls ExitView. ViewContent and ViewProvider return
 * null until the view has been created. Equality and the hash code come from the header's text,
 * compared case-insensitively in the current culture.
 */
namespace CommonUI.Helpers
{
    using System;
    using CommonUI.Interfaces;
    using System.Linq;

    public class SettingsItem : ISettings, IVisibilityFunc
    {
        /// <summary>
        /// Visibility checks; the item is visible only if every one returns true. An empty array
        /// leaves it visible, and a null array is also treated as visible.
        /// </summary>
        private readonly Func<bool>[] validations;
        private readonly Lazy<Object> viewContent;
        private readonly Lazy<IViewProvider> viewProvider;

        public SettingsItem(Object headerContent, Lazy<Object> viewContent, Lazy<IViewProvider> viewProvider, params Func<bool>[] validations)
        {
            this.HeaderContent = headerContent;
            this.viewContent = viewContent;
            this.viewProvider = viewProvider;
            this.validations = validations;
        }

        public Object HeaderContent { get; }

        /// <summary>
        /// Returns null until LoadView or some other access has forced the lazy view to be created.
        /// </summary>
        public Lazy<Object> ViewContent
        {
            get
            {
                if (this.IsViewLoaded)
                {
                    return this.viewContent;
                }
                else
                {
                    return null;
                }
            }
        }

        public bool IsVisible
        {
            get
            {
                if (validations != null)
                {
                    // Evaluated on every read, so visibility follows the checks' current results;
                    // All stops at the first false.
                    return validations.All(f => f.Invoke());
                }

                return true;
            }
        }

        public bool IsViewLoaded
        {
            get
            {
                if (viewContent != null)
                {
                    return viewContent.IsValueCreated;
                }

                return false;
            }
        }

        /// <summary>
        /// Also null before the view exists, which is why the Loaded and Unloaded handlers use ?.
        /// here.
        /// </summary>
        public Lazy<IViewProvider> ViewProvider
        {
            get
            {
                if (IsViewLoaded)
                {
                    return viewProvider;
                }
                else
                {
                    return null;
                }
            }
        }

        private void Element_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.ViewProvider?.Value.ExitView();
        }

        private void Element_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.ViewProvider?.Value.EnterView();
        }

        public void LoadView()
        {
            // Only the first call does any work; once the lazy view exists, later calls do
            // nothing.
            if (this.viewContent != null && !this.viewContent.IsValueCreated)
            {
                var frameworkElement = this.viewContent.Value as System.Windows.FrameworkElement;
                if (frameworkElement != null)
                {
                    frameworkElement.Loaded += new System.Windows.RoutedEventHandler(this.Element_Loaded);
                    frameworkElement.Unloaded += new System.Windows.RoutedEventHandler(this.Element_Unloaded);
                    // Reading viewContent.Value just above makes IsViewLoaded true, so
                    // ViewProvider returns the lazy provider, and reading its Value creates it.
                    // viewProvider must therefore be non-null whenever the view is a
                    // FrameworkElement.
                    frameworkElement.DataContext = this.ViewProvider.Value;
                }
            }
        }

        /// <summary>
        /// Two items count as equal when the hash codes of their header texts are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is SettingsItem && this.GetHashCode() == (obj as SettingsItem).GetHashCode())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            // Uses the header's ToString, so HeaderContent must not be null when the item is
            // hashed or compared.
            return this.ToString().GetHashCode(StringComparison.CurrentCultureIgnoreCase);
        }

        public override string ToString()
        {
            return this.HeaderContent.ToString();
        }

        /// <summary>
        /// Acts only when the view was created; it detaches the handlers added in LoadView and
        /// tells the provider the view is being left.
        /// </summary>
        public void Dispose()
        {
            if (this.IsViewLoaded)
            {
                var frameworkElement = this.viewContent.Value as System.Windows.FrameworkElement;
                if (frameworkElement != null)
                {
                    frameworkElement.Loaded -= this.Element_Loaded;
                    frameworkElement.Unloaded -= this.Element_Unloaded;
                }

                ViewProvider?.Value.ExitView();
            }
        }
    }
}
