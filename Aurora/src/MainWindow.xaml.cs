using System.Windows;
using Aurora.Models;
using Aurora.ViewModels;
using CommonUI;
using C1Logger;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using Common.Enumerations;
using Common.Helpers;
using Common;
using System.Windows.Interop;
using WeldeNor;
using Microsoft.Win32;
using System.Windows.Threading;
using System.Windows.Controls;
using BusinessModels;

namespace Aurora
{
    /// <summary>
    /// Main window class
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MainWindow()
        {
            // The window has no code behind; all behaviour binds to the DataContext, the
            // BaseUIProvider that App.OnStartup gives it.
            InitializeComponent();
        }
        #endregion
    }
}
