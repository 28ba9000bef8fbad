/*
 * Drives a progress dialog that runs a caller-supplied Action or Func<object> on a
 * BackgroundWorker. Execute builds the worker. DoWork creates a ProgressDialogContext in Current
 * and runs the operation. ProgressChanged copies the percentage and a (state, text) tuple into
 * bindable properties. RunWorkerCompleted stores the result in the context and raises CloseEvent
 * on the UI dispatcher. The cancel command requests worker cancellation and fires the context's
 * cancel event. Dialog height, sub-label and cancel-button visibility come from the constructor
 * settings.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

using CommonUI.Helpers;

using ViewModelBaseSupport = ViewModelSupport.ViewModelBase;
using System.Windows.Input;
using Common;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// Implementation of the ViewModel for the progress dialog
    /// </summary>
    public class ProgressBarVM : ViewModelBaseSupport, IProgressContext
    {
        #region Constructor(s)

        public ProgressBarVM(ProgressDialogSettings settings)
        {
            if (settings == null)
            {
                // A null argument falls back to the label-only preset, so the checks below can
                // read settings freely.
                settings = ProgressDialogSettings.WithLabelOnly;
            }

            // With a sub-label the dialog is 140 high instead of 110, leaving room for the second
            // text line. The backing field is set directly, raising no change notification.
            if (settings.ShowSubLabel)
            {
                Height = 140;
                MinHeight = 140;
                subTextlVisibility = Visibility.Visible;
            }
            else
            {
                Height = 110;
                MinHeight = 110;
                subTextlVisibility = Visibility.Collapsed;
            }

            CancelVisibility = settings.ShowCancelButton ?
                Visibility.Visible : Visibility.Collapsed;

            IsIndeterminate = settings.ShowProgressBarIndeterminate;
        }

        #endregion Constructor(s)

        #region Events

        /// <summary>
        /// Raised only from Close, which the completion handler dispatches to the UI thread.
        /// </summary>
        public event EventHandler CloseEvent;

        #endregion Events

        #region Properties & Fields - Non-Public

        /// <summary>
        /// Replaced by each Execute call. While it is null, the cancel command does nothing.
        /// </summary>
        private BackgroundWorker _worker;

        private bool _isBusy;
        private string headerText;
        private string subLabel;
        private Visibility cancelVisibility;
        private Visibility subTextlVisibility;
        private bool isTopmost;
        private decimal progressValue;
        private ICommand cancelCommand;

        private readonly C1Logger.Logger logger = C1Logger.Logger.Log;

        /// <summary>
        /// Starts enabled; the first cancel turns it off.
        /// </summary>
        private bool isCancelEnabled = true;

        #endregion Properties & Fields - Non-Public

        #region Properties & Fields - Public

        public string HeaderLabel
        {
            get
            {
                return headerText;
            }
            set
            {
                headerText = value;
                RaisePropertyChanged("HeaderLabel");
            }
        }

        public string SubLabel
        {
            get
            {
                return subLabel;
            }
            set
            {
                subLabel = value;
                RaisePropertyChanged("SubLabel");
            }
        }

        /// <summary>
        /// Holds Item1 of the last progress report's tuple, or null when a report carried no tuple.
        /// The cancel command passes it on as ProgressEventArgs.
        /// </summary>
        public object UserState { get; private set; }

        public ProgressDialogResult Result { get; private set; }

        /// <summary>
        /// Current context
        /// </summary>
        public ProgressDialogContext Current { get; private set; }

        /// <summary>
        /// Both heights are fixed at construction from the ShowSubLabel setting.
        /// </summary>
        public int MinHeight { get; }

        public int Height { get; }

        public Visibility SubTextVisibility
        {
            get
            {
                return subTextlVisibility;
            }
            set
            {
                subTextlVisibility = value;
                RaisePropertyChanged("SubTextVisibility");
            }
        }

        public Visibility CancelVisibility
        {
            get
            {
                return cancelVisibility;
            }
            set
            {
                cancelVisibility = value;
                RaisePropertyChanged("CancelVisibility");
            }
        }

        public bool IsIndeterminate { get; set; }

        public bool SetTopMost
        {
            get
            {
                return isTopmost;
            }
            set
            {
                isTopmost = value;
                RaisePropertyChanged("SetTopMost");
            }
        }

        public decimal ProgressValue
        {
            get
            {
                return progressValue;
            }
            set
            {
                progressValue = value;
                RaisePropertyChanged("ProgressValue");
            }
        }

        public bool IsCancelEnabled
        {
            get
            {
                return isCancelEnabled;
            }
            set
            {
                isCancelEnabled = value;
                RaisePropertyChanged("IsCancelEnabled");
            }
        }

        #region Commands

        public ICommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                {
                    cancelCommand = new Helpers.RelayCommand(param => ExecuteCancelCommand());
                }

                return cancelCommand;
            }
        }

        #endregion Commands

        #endregion Properties & Fields - Public

        #region Methods - Non-Public

        /// <summary>
        /// Mirrors the context's EnableCancelButton into the cancel button's visibility. The
        /// handler is attached in DoWork when the context is created.
        /// </summary>
        private void Current_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "EnableCancelButton")
            {
                CancelVisibility = Current.EnableCancelButton ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        private void Close()
        {
            if (CloseEvent != null)
            {
                CloseEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Acts only when a worker exists and accepts cancellation, which holds for each worker
        /// Execute creates. It shows a wait message, disables the button and records Cancel as the
        /// last button. It then requests cancellation and fires the context's cancel event with the
        /// last user state.
        /// </summary>
        private void ExecuteCancelCommand()
        {
            if (_worker != null && _worker.WorkerSupportsCancellation)
            {
                SubLabel = "Please wait while process will be canceled...";
                IsCancelEnabled = false;
                Current.LastButtonClicked = ProgressDialogContext.EnumButtonClicked.Cancel;
                _worker.CancelAsync();
                Current.TriggerCancelEvent(this, new CancellationEventArgs(UserState as ProgressEventArgs, new CancelEventArgs(cancel: true)));
            }
        }

        /// <summary>
        /// Actually executes the operation.
        /// </summary>
        public void Execute(object operation)
        {
            if (operation == null)
            {
                throw new ArgumentNullException(nameof(operation));
            }

            _isBusy = true;

            // A fresh worker per call, with progress reporting and cancellation both enabled.
            _worker = new BackgroundWorker()
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true,
            };

            // happens on background thread
            _worker.DoWork += (s, e) =>
            {
                try
                {
                    // The context needs the worker and the DoWork args, so it is built here.
                    // Current stays null until the background thread reaches this point.
                    Current = new ProgressDialogContext(s as BackgroundWorker, e);
                    Current.PropertyChanged += Current_PropertyChanged;

                    // Only Action and Func<object> are accepted. A Func's return value becomes
                    // e.Result, which the completion handler wraps in ProgressDialogResult.
                    if (operation is Action)
                    {
                        (operation as Action).Invoke();
                    }
                    else if (operation is Func<object>)
                    {
                        e.Result = (operation as Func<object>).Invoke();
                    }
                    else
                    {
                        throw new InvalidOperationException("Operation type is not supported");
                    }

                    // Checked once more after the operation returns; the returned value is not
                    // used here.
                    Current.CheckCancellationPending();
                }
                catch (ProgressDialogCancellationException exc)
                {
                    // A cancellation exception is logged and swallowed, so the worker completes
                    // without an error.
                    logger.LogIt(C1Logger.ELogLevels.General, exc.ToString());
                }
                catch (Exception exc)
                {
                    logger.LogIt(C1Logger.ELogLevels.General, exc.ToString());

                    // Other exceptions are rethrown only when no cancellation is pending, and
                    // BackgroundWorker then delivers them as e.Error on completion. Exceptions
                    // raised during a cancel are swallowed after logging.
                    if (!Current.CheckCancellationPending())
                    {
                        throw;
                    }
                }
            };

            _worker.RunWorkerCompleted += (s, e) =>
            {
                // Runs after DoWork ends; the completion args (result, error, cancelled flag)
                // become the context's DialogResult.
                Current.DialogResult = new ProgressDialogResult(e);

                // Close is marshalled synchronously at Send priority, so CloseEvent handlers run
                // on the UI thread.
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Send, new SendOrPostCallback(state =>
                {
                    _isBusy = false;
                    Close();
                }), null);
            };

            _worker.ProgressChanged += (s, e) =>
            {
                // Reports arriving after cancellation was requested are dropped, so the wait
                // message set by cancel is not overwritten.
                if (!_worker.CancellationPending)
                {
                    // The user state must be a Tuple<object, object> or null; any other type makes
                    // this cast throw. For example, a report of 40 with Tuple("x", "Saving") sets
                    // ProgressValue to 40 and UserState to "x", and puts "Saving" in the visible
                    // label.
                    var tuple = (Tuple<object, object>)e.UserState;
                    ProgressValue = e.ProgressPercentage;
                    if (tuple != null)
                    {
                        UserState = tuple.Item1;
                    }
                    else
                    {
                        UserState = null;
                    }

                    // Text goes to the sub-label when it is shown, otherwise it replaces the
                    // header. A missing or non-string Item2 becomes an empty string.
                    if (SubTextVisibility == Visibility.Visible)
                    {
                        SubLabel = tuple?.Item2 as string ?? string.Empty;
                    }
                    else
                    {
                        HeaderLabel = tuple?.Item2 as string ?? string.Empty;
                    }
                }
            };

            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// Detaches from the context and disposes the worker before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (Current != null)
                Current.PropertyChanged -= Current_PropertyChanged;
            if (_worker is object)
                _worker.Dispose();
            base.Dispose(disposing);
        }

        #endregion Methods - Non-Public
    }
}
