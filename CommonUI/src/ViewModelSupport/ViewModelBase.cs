using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ViewModelSupport
{
    /// <summary>
    /// Base of the view models and models of CommonUI and the product parts: raises PropertyChanged
    /// and follows the dispose pattern through an overridable Dispose(bool).
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Receives true from Dispose. Does nothing here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Runs the action each time this object raises PropertyChanged for the named property.
        /// </summary>
        public void Register(string propertyName, Action action)
        {
            PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == propertyName)
                {
                    action();
                }
            };
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name when no name is passed; an empty
        /// name tells bindings that every property changed.
        /// </summary>
        protected void RaisePropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
