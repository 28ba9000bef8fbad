/*
 * Wraps one channel for label display and editing, re-raising the channel's property changes under
 * the same names. Name reads the channel directly; writes go through a set-value command, except
 * for groups, which are written in place. RoutableType derives the channel's routing category,
 * taking a group's from its first member. AllChannelNames and KernelManager read from the business
 * manager's kernel on each access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BusinessModels;
using Common;
using Common.Enumerations;
using WeldeNor;
using ERoutableType = Common.Enumerations.ERoutableType;
using System.ComponentModel;

namespace CommonUI.Models
{
    /// <summary>
    /// Simple wrapper around IChannel, which always retrieves the current Name.
    /// </summary>
    public class ChannelLabelModel : SimpleViewModelBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ChannelLabelModel(IChannel channel)
        {
            Channel = channel;
            // A null channel throws NullReferenceException here; the subscription lasts until
            // Dispose.
            Channel.PropertyChanged += Channel_PropertyChanged;
        }
        /// <summary>
        /// Channel
        /// </summary>
        internal IChannel Channel { get; }
        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get
            {
                return Channel.Name;
            }
            set
            {
                // Sent as every other edit is, so the device is told and undo records it. A group
                // is no object a set-value command reaches, so its name is written directly.
                if (Channel is CGroup)
                {
                    Channel.Name = value;
                    return;
                }
                // The Name getter keeps returning the old value until the channel itself changes.
                BusinessManager.Manager.SendCommand(CommandHelpers.PropertyToSetValueCommand(string.Empty, Channel.LocationID, CChannelBase.NamePropertyID, value));
            }
        }
        /// <summary>
        /// MaxChannelLength
        /// </summary>
        public uint MaxChannelLength
        {
            get
            {
                // The same limit applies to every channel, taken from CChannelBase.
                return CChannelBase.NameMax;
            }
        }
        /// <summary>
        /// IsGroup
        /// </summary>
        public bool IsGroup
        {
            get
            {
                return Channel is CGroup;
            }
        }
        /// <summary>
        /// RoutableType
        /// </summary>
        public ERoutableType RoutableType
        {
            get
            {
                return GetRoutableType(Channel);
            }
        }
        /// <summary>
        /// Get AllChannelNames
        /// </summary>
        public IEnumerable<string> AllChannelNames
        {
            get
            {
                // Read anew from the kernel manager on every access.
                return KernelManager.GetAllAllocatedChannelNames();
            }
        }
        /// <summary>
        /// Get HardwareAddress
        /// </summary>
        public string HardwareAddress
        {
            get
            {
                return "Not so fast buddy....";
            }
        }

        /// <summary>
        /// Resolved through BusinessManager.Manager on each use, not cached.
        /// </summary>
        internal static KernelManager KernelManager => BusinessManager.Manager.KrnlManager;

        public bool IsDanteBound { get; internal set; }

        public bool IsDialog20MicBound { get; internal set; }

        public bool UnAvailableDanteOutput { get; internal set; }

        public bool IsNameEditingAllowed => true;

        private ERoutableType GetRoutableType(IChannel channel)
        {
            // A group has its own DataType, but when it has members, the first member's allocated
            // channel decides its routing type.
            if (channel is CGroup grp)
            {
                if (grp.MemberLocationIDs.Any())
                {
                    var chn = KernelManager.GetAllocatedChannel(grp.MemberLocationIDs.First());
                    // A member ID the kernel does not return a channel for throws
                    // InvalidOperationException instead of falling back to the group's own type.
                    if (chn != null)
                        return chn.DataType.DataTypeToRoutable();
                    else
                        throw new InvalidOperationException("Cannot find channel in kernel, Check GetAllChannelsFromConfig() method whether to check that you're returning this type");
                }
                else
                {
                    // An empty group uses its own DataType.
                    return grp.DataType.DataTypeToRoutable();
                }
            }
            return channel.DataType.DataTypeToRoutable();
        }

        private void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Names pass through unchanged, so a channel Name change refreshes bindings to this
            // Name.
            RaisePropertyChanged(e.PropertyName);
        }
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">True if Disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Detaches so the channel no longer holds a handler into this disposed model.
            Channel.PropertyChanged -= Channel_PropertyChanged;
            base.Dispose(disposing);
        }
    }
}
