namespace Aurora
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ContentBarItemsHolder.xaml.
    /// </summary>
    public partial class ContentBarItemsHolder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContentBarItemsHolder"/> class.
        /// </summary>
        public ContentBarItemsHolder()
        {
            // Builds the image declared in the XAML; its named field is null until this runs.
            this.InitializeComponent();
        }
    }
}
