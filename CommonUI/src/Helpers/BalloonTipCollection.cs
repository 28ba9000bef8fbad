/*
 * Keeps an observable list of balloon tips and also decides whether the notification popup is
 * shown. Add runs on the UI dispatcher and subscribes to the tip's property changes. For a
 * non-zero timeout it shows the popup and starts a timer, and IsShown goes false when that timer
 * elapses or CloseCommand runs. A tip whose IsDissmissed becomes true is unsubscribed and removed.
 * Emptying the list resets KeepOpen and IsShown, and the count-based properties are re-announced
 * after every collection change.
 */
using CommonUI.Interfaces;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace CommonUI.Helpers
{
    public class BalloonTipCollection : ObservableCollection<IBalloonTip>, INotifyPropertyChanged, IDisposable
    {
        private bool isShown;
        private Timer timer;
        private ICommand closeCommand;
        private bool keepOpen;

        public BalloonTipCollection()
        {
            timer = new Timer();
            timer.Elapsed += Timer_Elapsed;

            CollectionChanged += BaloonTipCollection_CollectionChanged;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ICommand CloseCommand
        {
            get
            {
                if (closeCommand == null)
                    closeCommand = new RelayCommand(param => ExecuteCloseCommand());
                return closeCommand;
            }
        }

        /// <summary>
        /// Only the highest time out is returned.
        /// </summary>
        public int TimeOut
        {
            get
            {
                if (Count > 0)
                {
                    // Gives the largest timeout in the list. For example, tips with 3000, 0 and
                    // 8000 give 8000, and an empty list gives 0.
                    return this.OrderByDescending(x => x.Timeout).FirstOrDefault().Timeout;
                }
                else
                {
                    return 0;
                }
            }
        }

        public bool NoNotifications => Count == 0;

        public bool IsShown
        {
            get => this.isShown;
            set
            {
                this.isShown = value;
                RaisePropertyChanged("IsShown");
                // However IsShown is set to false, SetAllTimeout also stops the timer and clears
                // KeepOpen.
                if (!isShown)
                {
                    SetAllTimeout();
                }
            }
        }

        public bool KeepOpen
        {
            get => this.keepOpen;
            set
            {
                keepOpen = value;
                RaisePropertyChanged("KeepOpen");
            }
        }

        public string NotificationCountTip
        {
            get
            {
                return Count == 0
                    ? Properties.Resources.NoNewNotificationsEllipsis
                    : string.Format(
                        System.Globalization.CultureInfo.CurrentCulture,
                        "{0} {1}",
                        Count.ToString(System.Globalization.CultureInfo.CurrentCulture),
                        Properties.Resources.NotificationsEllipsis);
            }
        }

        /// <summary>
        /// Leaves IsShown alone, so the IsShown setter can call this without recursing.
        /// </summary>
        private void SetAllTimeout()
        {
            timer.Enabled = false;
            KeepOpen = false;
        }

        private void ExecuteCloseCommand()
        {
            IsShown = false;
        }

        private void BaloonTipCollection_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = sender as BalloonTip;

            if (e.PropertyName == "IsDissmissed")
            {
                if (item.IsDissmissed)
                {
                    // Unsubscribing before Remove keeps the removed tip from calling back into
                    // this collection.
                    item.PropertyChanged -= BaloonTipCollection_PropertyChanged;
                    Remove(item);
                }
                // Raised on every IsDissmissed change, including ones where no tip is removed.
                RaisePropertyChanged("IsShown");
            }
        }

        private void BaloonTipCollection_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Removing the last tip hides the popup, and the IsShown setter also stops the timer.
            if (Count == 0)
            {
                KeepOpen = false;
                IsShown = false;
            }
            RaisePropertyChanged("NoNotifications");
            RaisePropertyChanged("Count");
            RaisePropertyChanged("NotificationCountTip");
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread, because
        /// no SynchronizingObject is set.
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            timer.Enabled = false;
            IsShown = false;
            KeepOpen = false;
        }

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [SuppressMessage("Style", "IDE0028:Simplify collection initialization", Justification = "Ignored")]
        public new void Add(IBalloonTip value)
        {
            // Invoke blocks the caller until the UI thread has added the tip, so CollectionChanged
            // and the bindings fire on that thread.
            Application.Current.Dispatcher.Invoke(() =>
            {
                base.Add(value);
                // A null tip is still added to the list, but it gets no subscription and leaves
                // the timer and flags unchanged.
                if (value != null)
                {
                    (value as BalloonTip).PropertyChanged += BaloonTipCollection_PropertyChanged;
                    IsShown = value.Timeout != 0;
                    // A zero timeout keeps the popup hidden, and the interval is set to 1 because
                    // System.Timers.Timer rejects a zero interval. A tip with timeout 5000 shows
                    // the popup and sets a 5000 ms interval.
                    timer.Interval = !IsShown ? 1 : value.Timeout;
                    timer.Enabled = IsShown;
                    KeepOpen = IsShown;
                }
            }, DispatcherPriority.Normal);
        }

        #region IDisposable implementation
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            // Only the managed path does any work: it stops, unhooks and disposes the timer, and
            // detaches the collection-changed handler.
            if (isDisposing)
            {
                timer.Enabled = false;
                timer.Elapsed -= Timer_Elapsed;
                timer.Dispose();
                CollectionChanged -= BaloonTipCollection_CollectionChanged;
            }
        }

        #endregion
    }
}
