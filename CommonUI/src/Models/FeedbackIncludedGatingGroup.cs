/*
 * Wraps a configured gating group as a row the user can include in feedback setup. MaxMics, NOM
 * and the room location are copied at construction, so RestoreIncludedGatingGroups writes back
 * those values; Name is read live from the group. Included starts false and raises a change when
 * set.
 */
using BusinessModels;
using WeldeNor;
using System;

namespace CommonUI.Models
{
    public class FeedbackIncludedGatingGroup : ViewModelSupport.ViewModelBase
    {
        CGatingGroup GatingGroup;
        private Boolean _Included = false;

        public FeedbackIncludedGatingGroup(CGatingGroup gateGroup) : base()
        {
            GatingGroup = gateGroup ?? throw new ArgumentNullException(nameof(gateGroup));
            RoomLocationID = new CLocationID(gateGroup.RoomLocationID);
            NOM = gateGroup.NOM;
            MaxMics = gateGroup.MaxMics;
        }

        public Boolean Included
        {
            get
            {
                return _Included;
            }
            set
            {
                _Included = value;
                RaisePropertyChanged("Included");
            }
        }

        public String Name { get { return GatingGroup.Name; } }
        public CLocationID RoomLocationID { get; private set; }
        public Boolean NOM { get; private set; }
        public Byte MaxMics { get; private set; }
    }
}
