/*
 * Wraps a crosspoint whose input or output is a group and makes it act as one crosspoint over the
 * member crosspoints it stands for. Its attenuation, mute and type are read from the first member
 * crosspoint when both sides have member room locations, and otherwise from its own crosspoint
 * data. Writes go through SetValue, which can push the same values to every member. The member
 * list is fetched lazily through MemberCrosspointsInvoker and cached. Property changes raised by
 * members are relayed as changes of this model.
 */
using Common;
using BusinessModels.Helpers;
using WeldeNor;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Common.Enumerations;
using static WeldeNor.CCommand;

namespace CommonUI.Models
{
    public class GroupCrosspointModel : CrosspointModel
    {
        #region Constructors

        public GroupCrosspointModel(CrosspointManagerModel crosspointManagerModel) 
            : base(crosspointManagerModel)
        {
            
        }

        #endregion

        #region Public properties. (Presented GUI.)

        /// 
        /// Read-only.
        /// Indicates whether routing is allowed from the given input channel to the provided output channel.
        /// 
        public override bool IsRoutingAllowed
        {
            get
            {
                // The routing result is computed once and cached in LazyEvalRouting; later changes
                // to the member list do not recompute it.
                if (!this.LazyEvalRouting.HasValue)
                {
                    if (this.MemberCrosspoints.Any())
                    {
                        // Only the first member pair is tested, and its answer is used for the
                        // whole group.
                        this.LazyEvalRouting = this.MemberCrosspoints
                            .First().InputChannel.CanRouteTo(this.MemberCrosspoints.First().OutputChannel);
                    }
                    else
                    {
                        // A group with no member crosspoints is reported as not routable.
                        this.LazyEvalRouting = false;
                    }
                }

                return this.LazyEvalRouting.Value;
            }
        }

        public override decimal Attenuation
        {
            get
            {
                return this.GetAttenuation();
            }
            set
            {
                // Each setter replaces one value and passes the current values of the other two,
                // because SetValue always writes all three together.
                this.SetValue(value,
                            this.Mute,
                            this.CrosspointType);

                this.OnPropertyChanged(nameof(this.Attenuation));
            }
        }

        public override ECrosspointType CrosspointType
        {
            get
            {
                return this.GetCrosspointType();
            }
            set
            {
                this.SetValue(this.Attenuation,
                            this.Mute,
                            value);

                this.OnPropertyChanged(nameof(this.CrosspointType));
            }
        }

        public override byte Mute
        {
            get
            {
                return this.GetMute();
            }
            set
            {
                this.SetValue(this.Attenuation,
                            value,
                            this.CrosspointType);

                this.OnPropertyChanged(nameof(this.Mute));
            }
        }

        /// <summary>
        /// Must be set before any member-based getter runs, since MemberCrosspoints calls it
        /// without a null check.
        /// </summary>
        public Func<IEnumerable<CrosspointModel>> MemberCrosspointsInvoker { get; set; }

        public IEnumerable<CLocationID> InputMembersRoomLocationID
        {
            get
            {
                // A side that is not a group counts as a single member, its own room location, so
                // a group-to-channel crosspoint still yields a member product of at least one.
                return this.InputChannel is CGroup inputGroup
                            ? inputGroup.MemberRoomLocationIDs
                            : new CLocationID[] { this.InputRoomLocationID };
            }
        }

        public IEnumerable<CLocationID> OutputMembersRoomLocationID
        {
            get
            {
                return this.OutputChannel is CGroup outputGroup
                            ? outputGroup.MemberRoomLocationIDs
                            : new CLocationID[] { this.OutputRoomLocationID };
            }
        }
        public IEnumerable<CLocationID> AllMembersRoomLocationID
        {
            get
            {
                // Input member IDs come first, followed by output member IDs; duplicates are not
                // removed.
                return this.InputMembersRoomLocationID
                           .Concat(this.OutputMembersRoomLocationID);
            }
        }

        #endregion

        #region Private properties.

        private List<CrosspointModel> memberCrosspoints;

        private List<CrosspointModel> MemberCrosspoints
        {
            get
            {
                // The cache is rebuilt when the member count differs from the input count times
                // the output count. For example, a group of 3 inputs routed to a plain output
                // expects 3 × 1 = 3 members, so a cached list of 3 is reused.
                if (this.memberCrosspoints == null ||
                    this.InputMembersRoomLocationID.Count() *
                    this.OutputMembersRoomLocationID.Count() != this.memberCrosspoints?.Count)
                {
                    // Handlers are removed from the old members before the list is replaced, so
                    // stale members stop forwarding changes to this model.
                    if (this.memberCrosspoints != null)
                    {
                        foreach (var item in this.memberCrosspoints)
                        {
                            item.PropertyChanged -= this.Item_PropertyChanged;
                        }
                    }

                    // ToList runs the invoker's enumeration at once, so any exception it throws,
                    // such as a missing member pair, surfaces here.
                    this.memberCrosspoints = this.MemberCrosspointsInvoker().ToList();

                    foreach (var item in this.memberCrosspoints)
                    {
                        item.PropertyChanged += this.Item_PropertyChanged;
                    }
                }

                return this.memberCrosspoints;
            }
        }

        private void Item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // An empty or null property name means that everything changed, so all three group
            // values are raised.
            if (string.IsNullOrEmpty(e.PropertyName))
            {
                this.OnPropertyChanged(nameof(this.Mute));
                this.OnPropertyChanged(nameof(this.Attenuation));
                this.OnPropertyChanged(nameof(this.CrosspointType));
            }
            else
            {
                // A named change is forwarded under the same name, so a member's Attenuation
                // change is seen as this group's Attenuation change.
                this.OnPropertyChanged(e.PropertyName);
            }
        }

        private decimal GetAttenuation()
        {


            // Both sides must have members for the first member to be used; otherwise the group's
            // own stored crosspoint value is returned.
            if (this.InputMembersRoomLocationID.Any() &&
                this.OutputMembersRoomLocationID.Any())
            {
                return this.MemberCrosspoints.First().Attenuation;
            }

            return this.Crosspoint.Attenuation;
        }

        private byte GetMute()
        {
            if (this.InputMembersRoomLocationID.Any() && this.OutputMembersRoomLocationID.Any())
            {
                return this.MemberCrosspoints.First().Mute;
            }

            return this.Crosspoint.Mute;
        }

        private ECrosspointType GetCrosspointType()
        {

            if (this.InputMembersRoomLocationID.Any() &&
                this.OutputMembersRoomLocationID.Any())
            {
                return this.MemberCrosspoints.First().CrosspointType;
            }

            // The stored type is a numeric field and is cast back to the enum here.
            return (ECrosspointType)this.Crosspoint.CrosspointType;
        }

        #endregion

        internal override void SetValue(decimal attenuation, byte mute, ECrosspointType crosspointType)
        {

            // When commands are enabled, every member receives the values first, and the group's
            // own copy is then updated as well.
            if (this.SendCommand)
            {
                foreach (var item in this.MemberCrosspoints)
                {
                    item.SetValue( attenuation, mute, crosspointType);
                }

                this.Crosspoint.Mute = mute;
                this.Crosspoint.Attenuation = attenuation;
                this.Crosspoint.CrosspointType = (byte)crosspointType;
            }
            else
            { 
                // Without SendCommand, only the group's own stored values change and members are
                // left as they are.
                this.Crosspoint.Mute = mute;
                this.Crosspoint.Attenuation = attenuation;
                this.Crosspoint.CrosspointType = (byte)crosspointType;
            }
        }
        protected override void Dispose(bool isDisposing)
        {
            // Detaching from the cached members stops them from keeping a reference to this
            // disposed model through their events.
            if (this.memberCrosspoints != null)
            {
                foreach (var item in this.memberCrosspoints)
                {
                    item.PropertyChanged -= this.Item_PropertyChanged;
                }
            }

            base.Dispose(isDisposing);
        }
    }
}
