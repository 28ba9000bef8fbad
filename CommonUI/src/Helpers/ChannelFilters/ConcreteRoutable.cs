using System.Collections.Generic;
using System.Linq;
using Common.Enumerations;
using ViewModelSupport;

namespace CommonUI.Helpers.ChannelFilters
{
    /// <summary>
    /// A group of routable types of the matrix channel filter (all microphones, all telco …).
    /// ThreeState is true when every type of the group is shown, false when none is, and null in
    /// between; setting it true or false shows or hides them all.
    /// </summary>
    public class ConcreteRoutable : ViewModelBase
    {
        public ConcreteRoutable(EConcreteRoutableType type, List<ERoutableType> routableTypes)
        {
            Type = type;
            Routables = routableTypes.Select(x => new Routable(x)).ToList();
            foreach (var routable in Routables)
            {
                routable.Register(nameof(Routable.IsSelected), () => RaisePropertyChanged(nameof(ThreeState)));
            }
        }

        public EConcreteRoutableType Type { get; }

        public IList<Routable> Routables { get; }

        public IEnumerable<ERoutableType> ActiveRoutableTypes => Routables.Where(x => x.IsSelected).Select(x => x.Type);

        public bool IsAnyActive => Routables.Any(x => x.IsSelected);

        /// <summary>
        /// True when some type of the group is hidden.
        /// </summary>
        public bool IsFiltered => Routables.Any(x => !x.IsSelected);

        public bool? ThreeState
        {
            get
            {
                if (!IsFiltered)
                {
                    return true;
                }

                return IsAnyActive ? (bool?)null : false;
            }
            set
            {
                if (value.HasValue)
                {
                    foreach (var routable in Routables)
                    {
                        routable.IsSelected = value.Value;
                    }
                }

                RaisePropertyChanged(nameof(ThreeState));
            }
        }

        public ConcreteRoutable Clone()
        {
            var clone = new ConcreteRoutable(Type, Routables.Select(x => x.Type).ToList());
            for (int i = 0; i < Routables.Count; i++)
            {
                clone.Routables[i].IsSelected = Routables[i].IsSelected;
            }

            return clone;
        }

        /// <summary>
        /// Equal when the group is of the same type and shows the same routable types.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is ConcreteRoutable other &&
                   other.Type == Type &&
                   other.Routables.Select(x => (x.Type, x.IsSelected)).SequenceEqual(Routables.Select(x => (x.Type, x.IsSelected)));
        }

        public override int GetHashCode()
        {
            return Type.GetHashCode();
        }
    }
}
