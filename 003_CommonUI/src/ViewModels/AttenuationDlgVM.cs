using System.Windows;
using System.Windows.Input;
using CommonUI.Helpers;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// The attenuation dialog of one matrix cell: its level and mute edit the crosspoint directly.
    /// </summary>
    public class AttenuationDlgVM : ViewModelSupport.ViewModelBase
    {
        public AttenuationDlgVM(CrosspointVM crosspointVM)
        {
            CrosspointVM = crosspointVM;
            // The cell's changes are raised as the dialog's own, so its level and mute follow the model.
            CrosspointVM.PropertyChanged += (sender, e) => RaisePropertyChanged(e.PropertyName);
        }

        public CrosspointVM CrosspointVM { get; }

        public static double AttenuationMax => MultiCrosspointVM.AttenuationMax;

        public static double AttenuationMin => MultiCrosspointVM.AttenuationMin;

        public static double AttenuationIncrement => MultiCrosspointVM.AttenuationIncrement;

        public decimal Attenuation
        {
            get => CrosspointVM.Attenuation;
            set => CrosspointVM.Attenuation = value;
        }

        public byte Mute
        {
            get => CrosspointVM.Mute;
            set => CrosspointVM.Mute = value;
        }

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
