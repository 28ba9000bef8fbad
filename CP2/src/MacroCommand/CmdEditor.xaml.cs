using System.Windows.Controls;

namespace MacroCommand.View
{
    /// <summary>
    /// The macro list tab of CP2; its DataContext is a CmdEditorVM.
    /// </summary>
    public partial class CmdEditor : UserControl
    {
        public CmdEditor()
        {
            InitializeComponent();
        }
    }
}
