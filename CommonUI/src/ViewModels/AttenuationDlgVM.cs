using System.Windows;
using System.Windows.Input;
using CommonUI.Helpers;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// The attenuation dialog of one matrix cell: its level and mute edit the crosspoint directly.
    /// </summary>
    public class AttenuationDlgVM
    {
        public AttenuationDlgVM(CrosspointVM crosspointVM)
        {
            CrosspointVM = crosspointVM;
        }

        public CrosspointVM CrosspointVM { get; }

        public static double AttenuationMax => MultiCrosspointVM.AttenuationMax;

        public static double AttenuationMin => MultiCrosspointVM.AttenuationMin;

        public static double AttenuationIncrement => MultiCrosspointVM.AttenuationIncrement;

        /// <summary>
        /// Closes the dialog given as the parameter; the changes are already sent.
        /// </summary>
        public ICommand OkCommand => new RelayCommand(param =>
        {
            if (param is Window window)
            {
                window.DialogResult = true;
                window.Close();
            }
        });
    }
}
