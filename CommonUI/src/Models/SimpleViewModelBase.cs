using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CommonUI.Models
{
    /// <summary>
    /// Base for view models that raise PropertyChanged and follow the dispose pattern through an
    /// overridable Dispose(bool).
    /// </summary>
    public class SimpleViewModelBase : INotifyPropertyChanged, IDisposable
    {
        public void Dispose()
        {
            Dispose(true);

            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SuppressFinalize to
            // take this object off the finalization queue 
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        ~SimpleViewModelBase()
        {
            Dispose(false);
        }

        /// <summary>
        /// Receives true from Dispose and false from the finalizer. Does nothing here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name when no name is passed.
        /// </summary>
        protected void RaisePropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
