/*
 * Resource bar user control code-behind; its constructor only calls InitializeComponent to create
 * and connect the content described in markup.
 */
using System.Windows;
using System.Windows.Controls;
using ViewModelSupport;
using CommonUI.ViewModels;
using DataModels;
using DragDropLibrary;
using BusinessModels;
using CommonUI.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace CommonUI.Views
{
    public partial class ResourceBarUC : UserControl
    {
        public ResourceBarUC()
        {
            InitializeComponent();
        }
    }
}
