using System;
using System.Windows.Controls;
using Common.Collections;
using WeldeNor;
using CommonUI.Models;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// Wraps a channel view model together with the user control that shows it and, optionally, the
    /// group it belongs to. A null group means a single channel, not a group.
    /// </summary>
    public class SelectedChannelVM : ViewModelSupport.ViewModelBase
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="channelBaseVM">ChannelBaseVM.</param>
        /// <param name="userControl">UserControl.</param>
        /// <param name="group">CGroup.</param>
        /// <exception cref="ArgumentNullException">Thrown if any argument is null.</exception>
        public SelectedChannelVM(ChannelBaseVM channelBaseVM, UserControl userControl, CGroup group = null)
        {
            VM = channelBaseVM ?? throw new ArgumentNullException(nameof(channelBaseVM));
            UC = userControl ?? throw new ArgumentNullException(nameof(userControl));
            Group = group;
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="obj">SelectedChannelVM.</param>
        /// <exception cref="NullReferenceException">Thrown when obj is null.</exception>
        public SelectedChannelVM(SelectedChannelVM obj)
        {
            if (obj == null)
            {
                throw new NullReferenceException(nameof(obj));
            }

            // Copies references only: both instances share the same VM, UC and Group objects.
            VM = obj.VM;
            UC = obj.UC;
            Group = obj.Group;
        }

        /// <summary>
        /// VM.
        /// </summary>
        public ChannelBaseVM VM { get; private set; }

        /// <summary>
        /// UC.
        /// </summary>
        public UserControl UC { get; private set; }

        /// <summary>
        /// CGroup.
        /// </summary>
        public CGroup Group { get; private set; }

        /// <summary>
        /// Is this a group?
        /// </summary>
        public bool IsGroup
        {
            get
            {
                return Group != null;
            }
        }

        /// <summary>
        /// Data type.
        /// </summary>
        public Constants.EDataType DataType
        {
            get
            {
                // DataType, ChannelType and SortValue read through to VM on every access, so they
                // always reflect VM's current state.
                return VM.DataType;
            }
        }

        /// <summary>
        /// Channel Type.
        /// </summary>
        public ChannelBaseModel.EChannelType ChannelType
        {
            get
            {
                return VM.ChannelType;
            }
        }

        /// <summary>
        /// Value sent to the controller to sort by.
        /// </summary>
        public string SortValue
        {
            get
            {
                return VM.SortValue;
            }
        }

        /// <summary>
        /// Checks if this item matches the parameter.
        /// </summary>
        /// <param name="group">CGroup.</param>
        /// <returns>True for a match.</returns>
        public bool IsGroupMatch(CGroup group)
        {
            // Two nulls count as a match, so a single channel matches a null group query.
            if (group == null && Group == null)
            {
                return true;
            }

            if ((group == null && Group != null) || (group != null && Group == null))
            {
                return false;
            }

            // Reached only when both groups are non-null; what counts as equal is decided by
            // CGroup.Equals.
            return Group.Equals(group);
        }
    }
}
