/*
 * Code-behind for the flow view context bar; construction does nothing beyond InitializeComponent
 * loading the control's markup-defined layout.
 */
using System.Windows;
using System.Windows.Controls;
using Common;
using DataModels;
using BusinessModels;
using System.Windows.Controls.Primitives;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for FlowViewContextBarUC.xaml
    /// </summary>
    public partial class FlowViewContextBarUC : UserControl
    {
        public FlowViewContextBarUC()
        {
            InitializeComponent();
        }
    }
}
