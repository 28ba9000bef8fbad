using BusinessModels;
using WeldeNor;

namespace CommonUI.Models
{
    /// <summary>
    /// Holds the VoIP VLAN settings shown for one device, with the allowed range and step for each
    /// editable value.
    /// </summary>
    public class VoipVlanModel
    {
        /// <summary>
        /// Stores the device props reference as given; nothing is read from it here.
        /// </summary>
        public VoipVlanModel(CCP2DeviceProps deviceModel)
        {
            DeviceModel = deviceModel;
        }

        /// <summary>
        /// The DeviceModel
        /// </summary>
        private CCP2DeviceProps DeviceModel { get; }

        /// <summary>
        /// Whether VLAN setup has to mount up the IP address or not
        /// </summary>
        public bool IsPlanningMode { get; }

        /// <summary>
        /// Whether VoIP VLAN is enabled or not
        /// </summary>
        public bool UseVoIPVLan { get; }

        /// <summary>
        /// Whether VLANs are enabled
        /// </summary>
        public bool VLanEnabled { get; }

        /// <summary>
        /// Whether VLAN feature contains default values or fw previous to 7.1, which, in our case, means that none
        /// of the methods/properties that retrieve values from firmware can be used
        /// </summary>
        public bool ArePropertiesOfflineOrFwGreater7_0 { get; }

        /// <summary>
        /// The SIP Vlan ID, used when <see cref="UseVoIPVLan"/> is true.
        /// </summary>
        public uint VoipVlanId { get; }

        /// <summary>
        /// Minimum allowed for <see cref="VoipVlanId"/>
        /// </summary>
        public int VoipVlanId_Min { get; }

        /// <summary>
        /// Maximum allowed for <see cref="VoipVlanId"/>
        /// </summary>
        public int VoipVlanId_Max { get; }

        /// <summary>
        /// Increment/decrement allowed for <see cref="VoipVlanId"/>
        /// </summary>
        public int VoipVlanId_Inc { get; }

        /// <summary>
        /// The SIP Priority, used when <see cref="UseVoIPVLan"/> is true
        /// </summary>
        public int SipVlanPriority { get; }

        /// <summary>
        /// Minimum allowed for <see cref="SipVlanPriority"/>
        /// </summary>
        public int SipVlanPriority_Min { get; }

        /// <summary>
        /// Maximum allowed for <see cref="SipVlanPriority"/>
        /// </summary>
        public int SipVlanPriority_Max { get; }

        /// <summary>
        /// Increment/decrement allowed for <see cref="SipVlanPriority"/>
        /// </summary>
        public int SipVlanPriority_Inc { get; }
    }
}
