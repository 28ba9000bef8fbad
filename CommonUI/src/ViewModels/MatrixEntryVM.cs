namespace CommonUI.ViewModels
{
    /// <summary>
    /// One cell of the matrix: the crosspoint of an input label and an output label.
    /// </summary>
    public class MatrixEntryVM
    {
        public MatrixEntryVM(CrosspointVM crossPointVM, MatrixLabelVM inputLabelVM, MatrixLabelVM outputLabelVM)
        {
            CrosspointVM = crossPointVM;
            InputLabelVM = inputLabelVM;
            OutputLabelVM = outputLabelVM;
        }

        public CrosspointVM CrosspointVM { get; }

        public MatrixLabelVM InputLabelVM { get; }

        public MatrixLabelVM OutputLabelVM { get; }

        public bool IsInputAGroup => InputLabelVM.IsAGroup;

        public bool IsOutputAGroup => OutputLabelVM.IsAGroup;

        public bool IsRoutingAllowed => CrosspointVM.IsRoutingAllowed;
    }
}
