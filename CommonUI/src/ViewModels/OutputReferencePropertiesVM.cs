/*
 * Backs the output reference page with its own OutputReferencePropertiesModel and raises each
 * change the model reports under the same name. ReferenceUsed reads and writes that model through
 * a cast of Model.
 */
using CommonUI.Models;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// View model of the output reference page (OutputReferencePropertiesUC).
    /// </summary>
    public class OutputReferencePropertiesVM : ExtendedChannelVM
    {
        public OutputReferencePropertiesVM()
        {
            Model = new OutputReferencePropertiesModel();
            Model.PropertyChanged += Model_PropertyChanged;
        }

        public bool ReferenceUsed
        {
            get => ((OutputReferencePropertiesModel)Model).ReferenceUsed;
            set => ((OutputReferencePropertiesModel)Model).ReferenceUsed = value;
        }

        protected override void Dispose(bool disposing)
        {
            // The handler is removed before the model is disposed.
            Model.PropertyChanged -= Model_PropertyChanged;
            Model.Dispose();
            base.Dispose(disposing);
        }

        private void Model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }
    }
}
