using System.Windows.Input;
using CommonUI.Helpers;
using CommonUI.Models;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// View model of the feedback eliminator page: its values are bound through Model; the setup
    /// and reset buttons run the model's feedback commands.
    /// </summary>
    public class FeedbackEliminationVM : ExtendedChannelVM<FeedbackEliminationModel>
    {
        private RelayCommand _RunSetupCommand;
        private RelayCommand _ResetFeedbackEliminatorCommand;

        public ICommand RunSetupCommand => _RunSetupCommand ??= new RelayCommand(param => ((FeedbackEliminationModel)Model).RunSetup());

        public ICommand ResetFeedbackEliminatorCommand => _ResetFeedbackEliminatorCommand ??= new RelayCommand(param => ((FeedbackEliminationModel)Model).ResetFeedbackEliminator());
    }
}
