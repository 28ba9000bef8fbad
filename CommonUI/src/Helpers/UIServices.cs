/*
 * Provides UI-thread helpers. These are a wait cursor that clears itself once the dispatcher goes
 * idle, a check for whether the current thread has a dispatcher, a dispatcher call that ignores
 * failures, and extension methods that close or list the windows owned by a window. The busy state
 * lives in one static flag. It is changed only on the application dispatcher's thread, both
 * through SetBusyState and through the timer tick.
 */
namespace CommonUI.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;

    using C1Logger;

    public static class UIServices
    {
        #region Static Fields

        /// <summary>
        /// True while this class has set the wait cursor override; it keeps repeated SetBusyState
        /// calls from starting more timers.
        /// </summary>
        private static bool IsBusy;

        #endregion Static Fields

        #region Public Methods and Operators

        /// <summary>
        /// Invokes synchronously on the application dispatcher. The wait cursor stays until the
        /// dispatcher reaches ApplicationIdle, so a caller sets it at the start of long UI-thread
        /// work and never clears it itself.
        /// </summary>
        public static void SetBusyState()
        {
            Application.Current.Dispatcher.Invoke(
                new Action(
                    () =>
                        {
                            SetBusyState(true);
                        }), DispatcherPriority.Normal, null);
        }

        /// <summary>
        /// Dispatcher.FromThread returns null when no dispatcher exists for the thread. A true
        /// result only means the thread has some dispatcher, not necessarily the application's.
        /// </summary>
        public static bool IsCurrentThreadLegalForUI()
        {
            if (Dispatcher.FromThread(System.Threading.Thread.CurrentThread) == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the action synchronously on the application dispatcher; it does nothing when there
        /// is no Application, and any exception from the call or the action is discarded.
        /// </summary>
        public static void DispatcherExecute(Action action, DispatcherPriority dispatcherPriority)
        {
            try
            {
                Application.Current?.Dispatcher.Invoke(action, dispatcherPriority);
            }
            catch
            {
            }
        }

        #endregion Public Methods and Operators

        #region Methods

        private static void SetBusyState(bool busy)
        {
            // A repeated call with the same state does nothing, so only one idle timer exists per
            // busy period.
            if (busy != IsBusy)
            {
                IsBusy = busy;
                Mouse.OverrideCursor = busy ? Cursors.Wait : null;

                if (IsBusy)
                {
                    try
                    {
                        // This DispatcherTimer constructor starts the timer at once; the zero
                        // interval at ApplicationIdle priority makes the tick fire once pending
                        // work is done. The dispatcher keeps the enabled timer alive, so the
                        // unused local does not end it.
                        var dispatcherTimer =
                            new DispatcherTimer(
                                TimeSpan.FromSeconds(0),
                                DispatcherPriority.ApplicationIdle,
                                DispatcherTimer_Tick,
                                Application.Current.Dispatcher);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.LogIt(ELogLevels.Error, "[WaitCursor][SetBusyState] Error " + ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Clears the busy state and stops the timer so the tick does not repeat.
        /// </summary>
        private static void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            var dispatcherTimer = sender as DispatcherTimer;
            if (dispatcherTimer != null)
            {
                SetBusyState(false);
                dispatcherTimer.Stop();
            }
        }

        /// <summary>
        /// Close child dialogs / windows bu using recursive
        /// </summary>
        /// <param name="window"></param>
        /// <param name="closeSelf"></param>
        public static void CloseChildDialogs(this Window window, bool closeSelf)
        {
            if (window?.OwnedWindows == null)
            {
                return;
            }

            // Each owned window in the WindowCollection branch is handled by a recursive call that
            // closes its own owned windows and then itself; other items are closed directly.
            foreach (var item in window.OwnedWindows)
            {
                if (item is System.Windows.WindowCollection)
                {
                    foreach (var w in (System.Windows.WindowCollection)item)
                    {
                        (w as Window).CloseChildDialogs(true);
                    }
                }
                else
                {
                    (item as Window)?.Close();
                }
            }

            if (closeSelf)
            {
                window.Close();
            }
        }

        /// <summary>
        /// Get all child dialogs
        /// </summary>
        /// <param name="window"></param>
        /// <returns>all child dialogs</returns>
        public static IEnumerable<Window> GetAllChildDialogs(this Window window, bool recursive)
        {
            if (window?.OwnedWindows == null)
            {
                yield break;
            }

            foreach (var item in window.OwnedWindows)
            {
                if (item is System.Windows.WindowCollection)
                {
                    foreach (var w in (System.Windows.WindowCollection)item)
                    {
                        var childWindow = w as Window;
                        if(recursive)
                        {
                            childWindow.GetAllChildDialogs(true);
                        }

                        yield return childWindow;
                    }
                }
                else
                {
                    if (item is Window)
                    {
                        yield return item as Window;
                        if (recursive)
                        {
                            foreach (var grandChild in ((Window)item).GetAllChildDialogs(true))
                            {
                                yield return grandChild;
                            }
                        }
                    }
                }
            }
        }

        #endregion Methods
    }
}
