using Common.Enumerations;
using ViewModelSupport;

namespace CommonUI.Helpers.ChannelFilters
{
    /// <summary>
    /// One routable type of the matrix channel filter; shown while selected.
    /// </summary>
    public class Routable : ViewModelBase
    {
        private bool isSelected = true;

        public Routable(ERoutableType type)
        {
            Type = type;
        }

        public ERoutableType Type { get; }

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                isSelected = value;
                RaisePropertyChanged(nameof(IsSelected));
            }
        }
    }
}
