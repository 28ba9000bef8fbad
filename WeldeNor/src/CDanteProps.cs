using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Linq;

namespace WeldeNor
{
	/// <summary>
	/// Class that holds the Dante Properties for a Dante Device.
	/// </summary>
	
	public class CDanteProps: CBaseObject, INotifyPropertyChanged
    {
        

        #region Member Variables

        /// <summary>
        /// The backing fields of the string and number properties are assigned only inside their
        /// setters, so every stored value has passed that setter's checks.
        /// </summary>
        private string _Name;
        private string _IPAddress;
        private string _MacAddress;
        private ushort _LinkStatus;
        private ushort _ChannelCount;
        private string _SecondaryIPAddress;
        private string _SecondaryMacAddress;
        private ushort _SecondaryLinkStatus;
        private CLocationID _LocationID = new();
        /// <summary>
        /// Fixed at sixteen slots. The DanteInputs setter keeps that length but may leave null
        /// slots at the end, which SetDefaultValues refills; RemoveObjectAndChildren puts a new
        /// default child with the slot's index in each slot it frees.
        /// </summary>
        CDanteInput[] _DanteInputs = new CDanteInput[16];
        CDanteOutput[] _DanteOutputs = new CDanteOutput[16];
        #endregion

        #region Constructors

        /// <summary>
        /// Basic constructor.
        /// </summary>
        public CDanteProps() : base()
        {

            // These go through the validating setters before the children exist; SetDefaultValues
            // below assigns them again.
            Name = string.Empty;
            IPAddress = string.Empty;
            MacAddress = string.Empty;
            SecondaryIPAddress = string.Empty;
            SecondaryMacAddress = string.Empty;

            // Every slot gets an instance up front, because SetValues, Equals, ClearExtraNodes and
            // the child searches index the slots without a null check.
            _DanteInputs[0] = new();
            _DanteInputs[1] = new();
            _DanteInputs[2] = new();
            _DanteInputs[3] = new();
            _DanteInputs[4] = new();
            _DanteInputs[5] = new();
            _DanteInputs[6] = new();
            _DanteInputs[7] = new();
            _DanteInputs[8] = new();
            _DanteInputs[9] = new();
            _DanteInputs[10] = new();
            _DanteInputs[11] = new();
            _DanteInputs[12] = new();
            _DanteInputs[13] = new();
            _DanteInputs[14] = new();
            _DanteInputs[15] = new();

            _DanteOutputs[0] = new();
            _DanteOutputs[1] = new();
            _DanteOutputs[2] = new();
            _DanteOutputs[3] = new();
            _DanteOutputs[4] = new();
            _DanteOutputs[5] = new();
            _DanteOutputs[6] = new();
            _DanteOutputs[7] = new();
            _DanteOutputs[8] = new();
            _DanteOutputs[9] = new();
            _DanteOutputs[10] = new();
            _DanteOutputs[11] = new();
            _DanteOutputs[12] = new();
            _DanteOutputs[13] = new();
            _DanteOutputs[14] = new();
            _DanteOutputs[15] = new();

            // Resets all fields and children and stamps each slot's ObjectIndex from 0 to 15.
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public CDanteProps(CDanteProps danteprops) : this()
        {

            // this() has already built and defaulted all children. SetValues then copies the
            // source's values into them, so no child instance is shared with the source.
            SetValues(danteprops);
            // ExtInitializer runs a second time here, after the copy; it already ran inside
            // this().
            ExtInitializer();
        }
        public CDanteProps(ref XElement rootNode, string name="") : this()
        {
            // ToXml writes this freshly defaulted object as a new child element of rootNode;
            // nothing is read from rootNode.
            ToXml(ref rootNode, name);

        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the data type for this object. This will be used for constructing a custom error message.
        /// </summary>
        public override Constants.EDataType DataType { get { return Constants.EDataType.DanteProps; } }

        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        public virtual string Name
        {
            get { return _Name; }

            set
            {
                // An equal value returns without a notification.
                if (value == _Name)
                {
                    return;
                }

                string tempValue = value;

                // A null name or one over 64 characters is dropped and the old value kept, but
                // PropertyChanged below is still raised.
                if (IsValidName(tempValue))
                {
                    _Name = tempValue;
                }
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// The format will be 192.169.0.101.
        /// </summary>
        public virtual string IPAddress
        {
            get { return _IPAddress; }

            set
            {
                if (value == _IPAddress)
                {
                    return;
                }

                string tempValue = value;

                // Only length is checked: null or over 20 characters keeps the old value, and any
                // other text is stored. PropertyChanged is raised either way.
                if (IsValidIPAddress(tempValue))
                {
                    _IPAddress = tempValue;
                }
                OnPropertyChanged(nameof(IPAddress));
            }
        }

        /// <summary>
        /// MacAddress will hold the Mac address of the ethernet port of the device.
        /// </summary>
        public virtual string MacAddress
        {
            get { return _MacAddress; }

            set
            {
                if (value == _MacAddress)
                {
                    return;
                }

                string tempValue = value;

                // Null or longer than 20 characters keeps the old value; PropertyChanged is raised
                // either way.
                if (IsValidMacAddress(tempValue))
                {
                    _MacAddress = tempValue;
                }
                OnPropertyChanged(nameof(MacAddress));
            }
        }

        /// <summary>
        /// LinkStatus will state the status of a Dante connection
        /// </summary>
        public virtual ushort LinkStatus
        {
            get { return _LinkStatus; }

            set
            {
                if (value == _LinkStatus)
                {
                    return;
                }

                ushort tempValue = value;

                // Values above 3 are clamped, for example 7 becomes 3, so the stored value always
                // stays within 0 to 3.
                if (tempValue > 3)
                {
                    tempValue = 3;
                }

                if (tempValue < 0)
                {
                    tempValue = 0;
                }

                if (IsValidLinkStatus(tempValue))
                {
                    _LinkStatus = tempValue;
                }
                OnPropertyChanged(nameof(LinkStatus));
            }
        }

        /// <summary>
        /// ChannelCount will state the number of channels that a specific object contains.
        /// </summary>
        public virtual ushort ChannelCount
        {
            get { return _ChannelCount; }

            set
            {
                // Every ushort from 0 to 65535 is accepted, so a different value is always stored.
                if (value == _ChannelCount)
                {
                    return;
                }

                ushort tempValue = value;

                if (tempValue > 65535)
                {
                    tempValue = 65535;
                }

                if (tempValue < 0)
                {
                    tempValue = 0;
                }

                if (IsValidChannelCount(tempValue))
                {
                    _ChannelCount = tempValue;
                }
                OnPropertyChanged(nameof(ChannelCount));
            }
        }

        /// <summary>
        /// The format will be 192.169.0.101.
        /// </summary>
        public virtual string SecondaryIPAddress
        {
            get { return _SecondaryIPAddress; }

            set
            {
                if (value == _SecondaryIPAddress)
                {
                    return;
                }

                string tempValue = value;

                // Same length-only rule as IPAddress: null or over 20 characters keeps the old
                // value.
                if (IsValidSecondaryIPAddress(tempValue))
                {
                    _SecondaryIPAddress = tempValue;
                }
                OnPropertyChanged(nameof(SecondaryIPAddress));
            }
        }

        /// <summary>
        /// MacAddress will hold the Mac address of the ethernet port of the device.
        /// </summary>
        public virtual string SecondaryMacAddress
        {
            get { return _SecondaryMacAddress; }

            set
            {
                if (value == _SecondaryMacAddress)
                {
                    return;
                }

                string tempValue = value;

                // Null or longer than 20 characters keeps the old value; PropertyChanged is raised
                // either way.
                if (IsValidSecondaryMacAddress(tempValue))
                {
                    _SecondaryMacAddress = tempValue;
                }
                OnPropertyChanged(nameof(SecondaryMacAddress));
            }
        }

        /// <summary>
        /// LinkStatus will state the status of a Dante connection
        /// </summary>
        public virtual ushort SecondaryLinkStatus
        {
            get { return _SecondaryLinkStatus; }

            set
            {
                if (value == _SecondaryLinkStatus)
                {
                    return;
                }

                ushort tempValue = value;

                // Clamped to 3 in the same way as LinkStatus.
                if (tempValue > 3)
                {
                    tempValue = 3;
                }

                if (tempValue < 0)
                {
                    tempValue = 0;
                }

                if (IsValidSecondaryLinkStatus(tempValue))
                {
                    _SecondaryLinkStatus = tempValue;
                }
                OnPropertyChanged(nameof(SecondaryLinkStatus));
            }
        }
        /// <summary>
        /// No null check or copy, so the given instance is shared. GetObject, SetRoomLocationNodes
        /// and others read LocationID.IDNode directly, so the value must not be null.
        /// </summary>
        public CLocationID LocationID { get => _LocationID; set { _LocationID = value; OnPropertyChanged(nameof(LocationID)); } }
        /// <summary>
        /// The setter ignores null and never changes the array length. It copies the given elements
        /// into a fresh array sized like the current one, so a shorter array leaves the trailing
        /// slots null and a longer one makes CopyTo throw ArgumentException. The element instances
        /// are shared with the caller's array. The getter hands out the live array, so writes
        /// through it raise no PropertyChanged.
        /// </summary>
        public CDanteInput[] DanteInputs { get => _DanteInputs; set { if (value == null) return; _DanteInputs = new CDanteInput[_DanteInputs.Length]; value.CopyTo(_DanteInputs, 0); OnPropertyChanged(nameof(DanteInputs)); } }
        /// <summary>
        /// Same rules as DanteInputs: null is ignored, the length stays fixed, elements are shared
        /// with the caller, and the getter returns the live array.
        /// </summary>
        public CDanteOutput[] DanteOutputs { get => _DanteOutputs; set { if (value == null) return; _DanteOutputs = new CDanteOutput[_DanteOutputs.Length]; value.CopyTo(_DanteOutputs, 0); OnPropertyChanged(nameof(DanteOutputs)); } }

        #endregion

        #region Constants


        /// <summary>
        /// Maximum length of Name.
        /// </summary>
        public static uint NameMax { get { return 64; } }

        /// <summary>
        /// Minimum length of Name.
        /// </summary>
        public static uint NameMin { get { return 0; } }

        /// <summary>
        /// Default value of Name.
        /// </summary>
        public static string NameDefault { get { return ""; } }

        /// <summary>
        /// Minimum increments that Name will be raised or lowered.
        /// </summary>
        public static uint NameIncrement { get { return 1; } }

        /// <summary>
        /// The decimal place precision based on the Name increment value.
        /// </summary>
        public static byte NamePrecision { get { return 1; } }

        /// <summary>
        /// Returns if this property is read only.
        /// </summary>
        public static bool NameReadOnly { get { return false; } }

        /// <summary>
        /// Returns the array size ot 0 if this is not an array property.
        /// </summary>
        public static uint NameArrayCount { get { return 0; } }

        /// <summary>
        /// Description of Name.
        /// </summary>
        public static string NameDescription { get { return "Name is the user defined name that will be given to an object."; } }

        /// <summary>
        /// This is used as a property identifier.
        /// </summary>
        public static uint NamePropertyID { get { return 0; } }

        /// <summary>
        /// Maximum length of IPAddress.
        /// </summary>
        public static uint IPAddressMax { get { return 20; } }

        /// <summary>
        /// Minimum length of IPAddress.
        /// </summary>
        public static uint IPAddressMin { get { return 0; } }

        /// <summary>
        /// Default value of IPAddress.
        /// </summary>
        public static string IPAddressDefault { get { return ""; } }

        /// <summary>
        /// Minimum increments that IPAddress will be raised or lowered.
        /// </summary>
        public static uint IPAddressIncrement { get { return 1; } }

        /// <summary>
        /// The decimal place precision based on the IPAddress increment value.
        /// </summary>
        public static byte IPAddressPrecision { get { return 1; } }

        /// <summary>
        /// Returns if this property is read only.
        /// </summary>
        public static bool IPAddressReadOnly { get { return false; } }

        /// <summary>
        /// Returns the array size ot 0 if this is not an array property.
        /// </summary>
        public static uint IPAddressArrayCount { get { return 0; } }

        /// <summary>
        /// Description of IPAddress.
        /// </summary>
        public static string IPAddressDescription { get { return "The format will be 192.169.0.101."; } }

        /// <summary>
        /// This is used as a property identifier.
        /// </summary>
        public static uint IPAddressPropertyID { get { return 36; } }

        /// <summary>
        /// Maximum length of MacAddress.
        /// </summary>
        public static uint MacAddressMax { get { return 20; } }

        /// <summary>
        /// Minimum length of MacAddress.
        /// </summary>
        public static uint MacAddressMin { get { return 0; } }

        /// <summary>
        /// Default value of MacAddress.
        /// </summary>
        public static string MacAddressDefault { get { return ""; } }

        /// <summary>
        /// Minimum increments that MacAddress will be raised or lowered.
        /// </summary>
        public static uint MacAddressIncrement { get { return 1; } }

        /// <summary>
        /// The decimal place precision based on the MacAddress increment value.
        /// </summary>
        public static byte MacAddressPrecision { get { return 1; } }

        /// <summary>
        /// Returns if this property is read only.
        /// </summary>
        public static bool MacAddressReadOnly { get { return false; } }

        /// <summary>
        /// Returns the array size ot 0 if this is not an array property.
        /// </summary>
        public static uint MacAddressArrayCount { get { return 0; } }

        /// <summary>
        /// Description of MacAddress.
        /// </summary>
        public static string MacAddressDescription { get { return "MacAddress will hold the Mac address of the ethernet port of the device."; } }

        /// <summary>
        /// This is used as a property identifier.
        /// </summary>
        public static uint MacAddressPropertyID { get { return 118; } }

        /// <summary>
        /// Maximum length of LinkStatus.
        /// </summary>
        public static ushort LinkStatusMax { get { return 3; } }

        /// <summary>
        /// Minimum length of LinkStatus.
        /// </summary>
        public static ushort LinkStatusMin { get { return 0; } }

        /// <summary>
        /// Default value of LinkStatus.
        /// </summary>
        public static ushort LinkStatusDefault { get { return 0; } }

        /// <summary>
        /// Minimum increments that LinkStatus will be raised or lowered.
        /// </summary>
        public static ushort LinkStatusIncrement { get { return 1; } }

        /// <summary>
        /// The decimal place precision based on the LinkStatus increment value.
        /// </summary>
        public static byte LinkStatusPrecision { get { return 1; } }

        /// <summary>
        /// Returns if this property is read only.
        /// </summary>
        public static bool LinkStatusReadOnly { get { return false; } }

        /// <summary>
        /// Returns the array size ot 0 if this is not an array property.
        /// </summary>
        public static uint LinkStatusArrayCount { get { return 0; } }

        /// <summary>
        /// Description of LinkStatus.
        /// </summary>
        public static string LinkStatusDescription { get { return "LinkStatus will state the status of a Dante connection"; } }

        /// <summary>
        /// This is used as a property identifier.
        /// </summary>
        public static uint LinkStatusPropertyID { get { return 186; } }

        /// <summary>
        /// Maximum length of ChannelCount.
        /// </summary>
        public static ushort ChannelCountMax { get { return 65535; } }

        /// <summary>
        /// Minimum length of ChannelCount.
        /// </summary>
        public static ushort ChannelCountMin { get { return 0; } }

        /// <summary>
        /// Default value of ChannelCount.
        /// </summary>
        public static ushort ChannelCountDefault { get { return 0; } }

        /// <summary>
        /// Minimum increments that ChannelCount will be raised or lowered.
        /// </summary>
        public static ushort ChannelCountIncrement { get { return 1; } }

        /// <summary>
        /// The decimal place precision based on the ChannelCount increment value.
        /// </summary>
        public static byte ChannelCountPrecision { get { return 1; } }

        /// <summary>
        /// Returns if this property is read only.
        /// </summary>
        public static bool ChannelCountReadOnly { get { return false; } }

        /// <summary>
        /// Returns the array size ot 0 if this is not an array property.
        /// </summary>
        public static uint ChannelCountArrayCount { get { return 0; } }

        /// <summary>
        /// Description of ChannelCount.
        /// </summary>
        public static string ChannelCountDescription { get { return "ChannelCount will state the number of channels that a specific object contains."; } }

        /// <summary>
        /// This is used as a property identifier.
        /// </summary>
        public static uint ChannelCountPropertyID { get { return 189; } }

        /// <summary>
        /// Maximum length of SecondaryIPAddress.
        /// </summary>
        public static uint SecondaryIPAddressMax { get { return 20; } }

        /// <summary>
        /// Minimum length of SecondaryIPAddress.
        /// </summary>
        public static uint SecondaryIPAddressMin { get { return 0; } }

        /// <summary>
        /// Default value of SecondaryIPAddress.
        /// </summary>
        public static string SecondaryIPAddressDefault { get { return "0"; } }

        /// <summary>
        /// Minimum increments that SecondaryIPAddress will be raised or lowered.
        /// </summary>
        public static uint SecondaryIPAddressIncrement { get { return 1; } }

        /// <summary>
        /// The decimal place precision based on the SecondaryIPAddress increment value.
        /// </summary>
        public static byte SecondaryIPAddressPrecision { get { return 1; } }

        /// <summary>
        /// Returns if this property is read only.
        /// </summary>
        public static bool SecondaryIPAddressReadOnly { get { return false; } }

        /// <summary>
        /// Returns the array size ot 0 if this is not an array property.
        /// </summary>
        public static uint SecondaryIPAddressArrayCount { get { return 0; } }

        /// <summary>
        /// Description of SecondaryIPAddress.
        /// </summary>
        public static string SecondaryIPAddressDescription { get { return "The format will be 192.169.0.101."; } }

        /// <summary>
        /// This is used as a property identifier.
        /// </summary>
        public static uint SecondaryIPAddressPropertyID { get { return 65869; } }

        /// <summary>
        /// Maximum length of SecondaryMacAddress.
        /// </summary>
        public static uint SecondaryMacAddressMax { get { return 20; } }

        /// <summary>
        /// Minimum length of SecondaryMacAddress.
        /// </summary>
        public static uint SecondaryMacAddressMin { get { return 0; } }

        /// <summary>
        /// Default value of SecondaryMacAddress.
        /// </summary>
        public static string SecondaryMacAddressDefault { get { return "0"; } }

        /// <summary>
        /// Minimum increments that SecondaryMacAddress will be raised or lowered.
        /// </summary>
        public static uint SecondaryMacAddressIncrement { get { return 1; } }

        /// <summary>
        /// The decimal place precision based on the SecondaryMacAddress increment value.
        /// </summary>
        public static byte SecondaryMacAddressPrecision { get { return 1; } }

        /// <summary>
        /// Returns if this property is read only.
        /// </summary>
        public static bool SecondaryMacAddressReadOnly { get { return false; } }

        /// <summary>
        /// Returns the array size ot 0 if this is not an array property.
        /// </summary>
        public static uint SecondaryMacAddressArrayCount { get { return 0; } }

        /// <summary>
        /// Description of SecondaryMacAddress.
        /// </summary>
        public static string SecondaryMacAddressDescription { get { return "MacAddress will hold the Mac address of the ethernet port of the device."; } }

        /// <summary>
        /// This is used as a property identifier.
        /// </summary>
        public static uint SecondaryMacAddressPropertyID { get { return 65870; } }

        /// <summary>
        /// Maximum length of SecondaryLinkStatus.
        /// </summary>
        public static ushort SecondaryLinkStatusMax { get { return 3; } }

        /// <summary>
        /// Minimum length of SecondaryLinkStatus.
        /// </summary>
        public static ushort SecondaryLinkStatusMin { get { return 0; } }

        /// <summary>
        /// Default value of SecondaryLinkStatus.
        /// </summary>
        public static ushort SecondaryLinkStatusDefault { get { return 0; } }

        /// <summary>
        /// Minimum increments that SecondaryLinkStatus will be raised or lowered.
        /// </summary>
        public static ushort SecondaryLinkStatusIncrement { get { return 1; } }

        /// <summary>
        /// The decimal place precision based on the SecondaryLinkStatus increment value.
        /// </summary>
        public static byte SecondaryLinkStatusPrecision { get { return 1; } }

        /// <summary>
        /// Returns if this property is read only.
        /// </summary>
        public static bool SecondaryLinkStatusReadOnly { get { return false; } }

        /// <summary>
        /// Returns the array size ot 0 if this is not an array property.
        /// </summary>
        public static uint SecondaryLinkStatusArrayCount { get { return 0; } }

        /// <summary>
        /// Description of SecondaryLinkStatus.
        /// </summary>
        public static string SecondaryLinkStatusDescription { get { return "LinkStatus will state the status of a Dante connection"; } }

        /// <summary>
        /// This is used as a property identifier.
        /// </summary>
        public static uint SecondaryLinkStatusPropertyID { get { return 65872; } }


        ///<summary>
        /// This method will set the default values for this class and all of its child objects.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base defaults come first, then this class's fields through their setters; a field
            // already at its default raises no PropertyChanged.
            base.SetDefaultValues();

            Name = "";
            IPAddress = "";
            MacAddress = "";
            LinkStatus = 0;
            ChannelCount = 0;
            SecondaryIPAddress = "";
            SecondaryMacAddress = "";
            SecondaryLinkStatus = 0;
            // Reset in place, so anyone holding this LocationID instance sees the reset.
            LocationID.SetDefaultValues();

            // Slots left null by a removal or by a shorter DanteInputs array are refilled here,
            // which restores all sixteen.
            if (_DanteInputs[0] == null)
            {
                _DanteInputs[0] = new CDanteInput();
            }
            _DanteInputs[0].SetDefaultValues();
            // The slot position is stamped after the child's own reset, so it is what remains
            // whatever that reset does.
            _DanteInputs[0].ObjectIndex = 0;
            if (_DanteInputs[1] == null)
            {
                _DanteInputs[1] = new CDanteInput();
            }
            _DanteInputs[1].SetDefaultValues();
            _DanteInputs[1].ObjectIndex = 1;
            if (_DanteInputs[2] == null)
            {
                _DanteInputs[2] = new CDanteInput();
            }
            _DanteInputs[2].SetDefaultValues();
            _DanteInputs[2].ObjectIndex = 2;
            if (_DanteInputs[3] == null)
            {
                _DanteInputs[3] = new CDanteInput();
            }
            _DanteInputs[3].SetDefaultValues();
            _DanteInputs[3].ObjectIndex = 3;
            if (_DanteInputs[4] == null)
            {
                _DanteInputs[4] = new CDanteInput();
            }
            _DanteInputs[4].SetDefaultValues();
            _DanteInputs[4].ObjectIndex = 4;
            if (_DanteInputs[5] == null)
            {
                _DanteInputs[5] = new CDanteInput();
            }
            _DanteInputs[5].SetDefaultValues();
            _DanteInputs[5].ObjectIndex = 5;
            if (_DanteInputs[6] == null)
            {
                _DanteInputs[6] = new CDanteInput();
            }
            _DanteInputs[6].SetDefaultValues();
            _DanteInputs[6].ObjectIndex = 6;
            if (_DanteInputs[7] == null)
            {
                _DanteInputs[7] = new CDanteInput();
            }
            _DanteInputs[7].SetDefaultValues();
            _DanteInputs[7].ObjectIndex = 7;
            if (_DanteInputs[8] == null)
            {
                _DanteInputs[8] = new CDanteInput();
            }
            _DanteInputs[8].SetDefaultValues();
            _DanteInputs[8].ObjectIndex = 8;
            if (_DanteInputs[9] == null)
            {
                _DanteInputs[9] = new CDanteInput();
            }
            _DanteInputs[9].SetDefaultValues();
            _DanteInputs[9].ObjectIndex = 9;
            if (_DanteInputs[10] == null)
            {
                _DanteInputs[10] = new CDanteInput();
            }
            _DanteInputs[10].SetDefaultValues();
            _DanteInputs[10].ObjectIndex = 10;
            if (_DanteInputs[11] == null)
            {
                _DanteInputs[11] = new CDanteInput();
            }
            _DanteInputs[11].SetDefaultValues();
            _DanteInputs[11].ObjectIndex = 11;
            if (_DanteInputs[12] == null)
            {
                _DanteInputs[12] = new CDanteInput();
            }
            _DanteInputs[12].SetDefaultValues();
            _DanteInputs[12].ObjectIndex = 12;
            if (_DanteInputs[13] == null)
            {
                _DanteInputs[13] = new CDanteInput();
            }
            _DanteInputs[13].SetDefaultValues();
            _DanteInputs[13].ObjectIndex = 13;
            if (_DanteInputs[14] == null)
            {
                _DanteInputs[14] = new CDanteInput();
            }
            _DanteInputs[14].SetDefaultValues();
            _DanteInputs[14].ObjectIndex = 14;
            if (_DanteInputs[15] == null)
            {
                _DanteInputs[15] = new CDanteInput();
            }
            _DanteInputs[15].SetDefaultValues();
            _DanteInputs[15].ObjectIndex = 15;
            // Outputs are refilled and stamped the same way, with indexes 0 to 15.
            if (_DanteOutputs[0] == null)
            {
                _DanteOutputs[0] = new CDanteOutput();
            }
            _DanteOutputs[0].SetDefaultValues();
            _DanteOutputs[0].ObjectIndex = 0;
            if (_DanteOutputs[1] == null)
            {
                _DanteOutputs[1] = new CDanteOutput();
            }
            _DanteOutputs[1].SetDefaultValues();
            _DanteOutputs[1].ObjectIndex = 1;
            if (_DanteOutputs[2] == null)
            {
                _DanteOutputs[2] = new CDanteOutput();
            }
            _DanteOutputs[2].SetDefaultValues();
            _DanteOutputs[2].ObjectIndex = 2;
            if (_DanteOutputs[3] == null)
            {
                _DanteOutputs[3] = new CDanteOutput();
            }
            _DanteOutputs[3].SetDefaultValues();
            _DanteOutputs[3].ObjectIndex = 3;
            if (_DanteOutputs[4] == null)
            {
                _DanteOutputs[4] = new CDanteOutput();
            }
            _DanteOutputs[4].SetDefaultValues();
            _DanteOutputs[4].ObjectIndex = 4;
            if (_DanteOutputs[5] == null)
            {
                _DanteOutputs[5] = new CDanteOutput();
            }
            _DanteOutputs[5].SetDefaultValues();
            _DanteOutputs[5].ObjectIndex = 5;
            if (_DanteOutputs[6] == null)
            {
                _DanteOutputs[6] = new CDanteOutput();
            }
            _DanteOutputs[6].SetDefaultValues();
            _DanteOutputs[6].ObjectIndex = 6;
            if (_DanteOutputs[7] == null)
            {
                _DanteOutputs[7] = new CDanteOutput();
            }
            _DanteOutputs[7].SetDefaultValues();
            _DanteOutputs[7].ObjectIndex = 7;
            if (_DanteOutputs[8] == null)
            {
                _DanteOutputs[8] = new CDanteOutput();
            }
            _DanteOutputs[8].SetDefaultValues();
            _DanteOutputs[8].ObjectIndex = 8;
            if (_DanteOutputs[9] == null)
            {
                _DanteOutputs[9] = new CDanteOutput();
            }
            _DanteOutputs[9].SetDefaultValues();
            _DanteOutputs[9].ObjectIndex = 9;
            if (_DanteOutputs[10] == null)
            {
                _DanteOutputs[10] = new CDanteOutput();
            }
            _DanteOutputs[10].SetDefaultValues();
            _DanteOutputs[10].ObjectIndex = 10;
            if (_DanteOutputs[11] == null)
            {
                _DanteOutputs[11] = new CDanteOutput();
            }
            _DanteOutputs[11].SetDefaultValues();
            _DanteOutputs[11].ObjectIndex = 11;
            if (_DanteOutputs[12] == null)
            {
                _DanteOutputs[12] = new CDanteOutput();
            }
            _DanteOutputs[12].SetDefaultValues();
            _DanteOutputs[12].ObjectIndex = 12;
            if (_DanteOutputs[13] == null)
            {
                _DanteOutputs[13] = new CDanteOutput();
            }
            _DanteOutputs[13].SetDefaultValues();
            _DanteOutputs[13].ObjectIndex = 13;
            if (_DanteOutputs[14] == null)
            {
                _DanteOutputs[14] = new CDanteOutput();
            }
            _DanteOutputs[14].SetDefaultValues();
            _DanteOutputs[14].ObjectIndex = 14;
            if (_DanteOutputs[15] == null)
            {
                _DanteOutputs[15] = new CDanteOutput();
            }
            _DanteOutputs[15].SetDefaultValues();
            _DanteOutputs[15].ObjectIndex = 15;
        }

        /// <summary>
        /// This method will set the local property values equal to the property values of the object that is passed in.
        /// The local variables will not be modified if the object being passed in is null.
        /// If the object being passed in is not of the same function will not be performed.
        /// </summary>
        /// <param name="obj">Object that will have it's property values copied to the local property values.</param>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null) return;
            if (obj is not CDanteProps src) return;

            base.SetValues(src);

            // Values pass through the setters, so they are validated again and raise
            // PropertyChanged where they differ.
            Name = src.Name;
            IPAddress = src.IPAddress;
            MacAddress = src.MacAddress;
            LinkStatus = src.LinkStatus;
            ChannelCount = src.ChannelCount;
            SecondaryIPAddress = src.SecondaryIPAddress;
            SecondaryMacAddress = src.SecondaryMacAddress;
            SecondaryLinkStatus = src.SecondaryLinkStatus;
            // The source's location values are copied into this object's own LocationID; the
            // instance itself is not shared.
            LocationID.SetValues(src.LocationID);
            // Copies slot by slot into this object's existing children; all sixteen slots on this
            // side must be non-null.
            _DanteInputs[0].SetValues(src.DanteInputs[0]);
            _DanteInputs[1].SetValues(src.DanteInputs[1]);
            _DanteInputs[2].SetValues(src.DanteInputs[2]);
            _DanteInputs[3].SetValues(src.DanteInputs[3]);
            _DanteInputs[4].SetValues(src.DanteInputs[4]);
            _DanteInputs[5].SetValues(src.DanteInputs[5]);
            _DanteInputs[6].SetValues(src.DanteInputs[6]);
            _DanteInputs[7].SetValues(src.DanteInputs[7]);
            _DanteInputs[8].SetValues(src.DanteInputs[8]);
            _DanteInputs[9].SetValues(src.DanteInputs[9]);
            _DanteInputs[10].SetValues(src.DanteInputs[10]);
            _DanteInputs[11].SetValues(src.DanteInputs[11]);
            _DanteInputs[12].SetValues(src.DanteInputs[12]);
            _DanteInputs[13].SetValues(src.DanteInputs[13]);
            _DanteInputs[14].SetValues(src.DanteInputs[14]);
            _DanteInputs[15].SetValues(src.DanteInputs[15]);
            _DanteOutputs[0].SetValues(src.DanteOutputs[0]);
            _DanteOutputs[1].SetValues(src.DanteOutputs[1]);
            _DanteOutputs[2].SetValues(src.DanteOutputs[2]);
            _DanteOutputs[3].SetValues(src.DanteOutputs[3]);
            _DanteOutputs[4].SetValues(src.DanteOutputs[4]);
            _DanteOutputs[5].SetValues(src.DanteOutputs[5]);
            _DanteOutputs[6].SetValues(src.DanteOutputs[6]);
            _DanteOutputs[7].SetValues(src.DanteOutputs[7]);
            _DanteOutputs[8].SetValues(src.DanteOutputs[8]);
            _DanteOutputs[9].SetValues(src.DanteOutputs[9]);
            _DanteOutputs[10].SetValues(src.DanteOutputs[10]);
            _DanteOutputs[11].SetValues(src.DanteOutputs[11]);
            _DanteOutputs[12].SetValues(src.DanteOutputs[12]);
            _DanteOutputs[13].SetValues(src.DanteOutputs[13]);
            _DanteOutputs[14].SetValues(src.DanteOutputs[14]);
            _DanteOutputs[15].SetValues(src.DanteOutputs[15]);
        }



        /// <summary>
        /// This method will compare all of the values of this object and all of it's child objects and determine if they are the same.
        /// </summary>
        /// <param name="other">Object to be compared to, this cannot be null and must be the same type obviously.</param>
        /// <returns>True or false based on if all the values were are the same.</returns>
        public override bool Equals(object other)
        {
            if (other is not CDanteProps src) return false;

            // The base comparison runs first. Children are compared slot by slot, and the chain
            // stops at the first difference. This object's slots must be non-null.
            return base.Equals(other)
             && Name == src.Name
             && IPAddress == src.IPAddress
             && MacAddress == src.MacAddress
             && LinkStatus == src.LinkStatus
             && ChannelCount == src.ChannelCount
             && SecondaryIPAddress == src.SecondaryIPAddress
             && SecondaryMacAddress == src.SecondaryMacAddress
             && SecondaryLinkStatus == src.SecondaryLinkStatus
             && LocationID.Equals(src.LocationID)
             && _DanteInputs[0].Equals(src.DanteInputs[0])
             && _DanteInputs[1].Equals(src.DanteInputs[1])
             && _DanteInputs[2].Equals(src.DanteInputs[2])
             && _DanteInputs[3].Equals(src.DanteInputs[3])
             && _DanteInputs[4].Equals(src.DanteInputs[4])
             && _DanteInputs[5].Equals(src.DanteInputs[5])
             && _DanteInputs[6].Equals(src.DanteInputs[6])
             && _DanteInputs[7].Equals(src.DanteInputs[7])
             && _DanteInputs[8].Equals(src.DanteInputs[8])
             && _DanteInputs[9].Equals(src.DanteInputs[9])
             && _DanteInputs[10].Equals(src.DanteInputs[10])
             && _DanteInputs[11].Equals(src.DanteInputs[11])
             && _DanteInputs[12].Equals(src.DanteInputs[12])
             && _DanteInputs[13].Equals(src.DanteInputs[13])
             && _DanteInputs[14].Equals(src.DanteInputs[14])
             && _DanteInputs[15].Equals(src.DanteInputs[15])
             && _DanteOutputs[0].Equals(src.DanteOutputs[0])
             && _DanteOutputs[1].Equals(src.DanteOutputs[1])
             && _DanteOutputs[2].Equals(src.DanteOutputs[2])
             && _DanteOutputs[3].Equals(src.DanteOutputs[3])
             && _DanteOutputs[4].Equals(src.DanteOutputs[4])
             && _DanteOutputs[5].Equals(src.DanteOutputs[5])
             && _DanteOutputs[6].Equals(src.DanteOutputs[6])
             && _DanteOutputs[7].Equals(src.DanteOutputs[7])
             && _DanteOutputs[8].Equals(src.DanteOutputs[8])
             && _DanteOutputs[9].Equals(src.DanteOutputs[9])
             && _DanteOutputs[10].Equals(src.DanteOutputs[10])
             && _DanteOutputs[11].Equals(src.DanteOutputs[11])
             && _DanteOutputs[12].Equals(src.DanteOutputs[12])
             && _DanteOutputs[13].Equals(src.DanteOutputs[13])
             && _DanteOutputs[14].Equals(src.DanteOutputs[14])
             && _DanteOutputs[15].Equals(src.DanteOutputs[15])
            ;
        }

        /// <summary>
        /// This method is needed because whenever the equals method is overridden...for some reason this method must be as well.
        /// </summary>
        /// <returns>The base hash value.</returns>
        public override int GetHashCode()
        {
            // Only the base hash is used; none of the fields compared in Equals contribute to it.
            return base.GetHashCode();
        }

        /// <summary>
        /// This method will check the base object and the properties of this object for validity.
        /// </summary>
        /// <returns>True if the base object and all of the properties are valid.</returns>
        public override bool IsValid()
        {
            return base.IsValid()
             && IsValidName(Name)
             && IsValidIPAddress(IPAddress)
             && IsValidMacAddress(MacAddress)
             && IsValidLinkStatus(LinkStatus)
             && IsValidChannelCount(ChannelCount)
             && IsValidSecondaryIPAddress(SecondaryIPAddress)
             && IsValidSecondaryMacAddress(SecondaryMacAddress)
             && IsValidSecondaryLinkStatus(SecondaryLinkStatus)
            ;
        }

        #endregion

        #region Array Handling

        /// <summary>
        /// This method will set pass in an array of CIDNode objects that will be using for the Location ID.
        /// The new variable will optionally be added to the end of the list before assigning the array to the objects location ID.
        /// After the nodes are added a new parent location node will be constructed.
        /// </summary>
        /// <param name="nodes">Location IDs that will be assigned to the ID node of this object.</param>
        /// <param name="addNode">Value that will let the method know weather it is supposed to add the new node to the end of the list.</param>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null path leaves this object and its children untouched.
            if (nodes == null)
            {
                return;
            }

            // Create new Node Array and add new node.
            if (addNode)
            {
                // This object's own node is built from ObjectIndex, so ObjectIndex must be set
                // before the path is assigned. Example: nodes [P,Q] become a new array [P,Q,self];
                // the caller's array is left unchanged, but its node instances are shared.
                var tempNode = new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.DanteProps };

                var newNodes = new CIDNode[nodes.Length + 1];
                for (var cnt = 0; cnt < nodes.Length; cnt++)
                {
                    newNodes[cnt] = nodes[cnt];
                }
                newNodes[^1] = tempNode;
                LocationID.IDNode = newNodes;
            }

            // Runs after the path is updated, so the children build on the new one; with addNode
            // false they get the path already held. Every slot must be non-null here.
            foreach(var input in _DanteInputs)
            {
                input.SetLocationNodes(LocationID.IDNode);
            }

            foreach (var output in _DanteOutputs)
            {
                output.SetLocationNodes(LocationID.IDNode);
            }
        }


        #endregion

        #region Handle Location ID

        /// <summary>
        /// This method will return the object that has been referenced with the location ID.
        /// </summary>
        /// <param name="locationid">Object to return.</param>
        /// <returns>Object that matches location id.</returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject returnValue = null;

            // A null request returns null. The IDNode arrays on both sides are read without a null
            // check.
            if (locationid == null)
            {
                return returnValue;
            }
            if (LocationID.IDNode.Length > locationid.IDNode.Length)
            {
                // The object being looked for can not be in these branches because this level is deeper.
                return returnValue;
            }

            var matched = true;

            // If the nodes are the same go through them.
            for (ushort cnt = 0; cnt < LocationID.IDNode.Length; cnt++)
            {
                if (!LocationID.IDNode[cnt].Equals(locationid.IDNode[cnt]))
                {
                    // If the nodes are not the same then return nothing
                    matched = false;
                    break;
                }
            }

            if (!matched)
                return returnValue;

            // A longer request names something beneath this object; an equal-length match is this
            // object itself.
            if (locationid.IDNode.Length > LocationID.IDNode.Length)
            {
                returnValue = GetObjectFromChild(locationid);
            }
            else
            {
                returnValue = this;
            }


            return returnValue;
        }

        /// <summary>
        /// Sets the local object at the location id requested.  The purpose of this method is so that if a property of an object is in an array, the array can be set with this.
        /// </summary>
        /// <param name="locationid">Location of where to set the property.</param>
        /// <param name="obj">New Object to be assigned to the location requested.</param>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            var setObject = false;
            if (locationid == null) return setObject;
            // An exact match copies obj's values into this instance rather than replacing it.
            // SetValues ignores a null or non-CDanteProps obj, yet true is still returned.
            if (LocationID.Equals(locationid))
            {
                SetValues(obj);
                setObject = true;
            }
            else
            {
                CBaseObject src = GetObject(locationid);
                if (src != null)
                {
                    // The found object keeps its identity and takes obj's values. The result is
                    // true whenever the location resolves, whether or not obj's type suited it.
                    src.SetValues(obj);
                    setObject = true;
                }
            }

            return setObject;
        }


        #endregion

        #region Handle Room Properties

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            var setObject = false;
            if (roomlocationid == null) return setObject;
            return setObject;
        }



        #endregion

        #region Handling Objects/Properties

        /// <summary>
        /// This method will return a specific property.
        /// </summary>
        /// <param name="locationid">Location of the object that contains the property being requested.</param>
        /// <param name="propertyid">Property Identifier.</param>
        public override dynamic GetValue(CLocationID locationid, uint propertyid)
        {
            dynamic returnValue = null;

            // Find object that will contain the property.
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                // A CDanteProps match is answered from this instance's own fields.
                if (obj is CDanteProps)
                {
                    // The case labels are this class's PropertyID constants: Name 0, IPAddress 36,
                    // MacAddress 118, LinkStatus 186, ChannelCount 189, and 65869, 65870, 65872
                    // for the secondary address, MAC and link status. Changing an id means
                    // changing it in that constant, here, and in the five matching switches below.
                    switch (propertyid)
                    {
                        case 0:
                            returnValue = Name;
                            break;
                        case 36:
                            returnValue = IPAddress;
                            break;
                        case 118:
                            returnValue = MacAddress;
                            break;
                        case 186:
                            returnValue = LinkStatus;
                            break;
                        case 189:
                            returnValue = ChannelCount;
                            break;
                        case 65869:
                            returnValue = SecondaryIPAddress;
                            break;
                        case 65870:
                            returnValue = SecondaryMacAddress;
                            break;
                        case 65872:
                            returnValue = SecondaryLinkStatus;
                            break;
                        // An id not listed leaves the result null; the base class is not asked.
                        default:
                            break;
                    }
                }
                else
                {
                    // Any other match is a descendant and is asked with the same location and id.
                    // The call is bound at run time through dynamic, so a missing member fails
                    // only when this line is reached.
                    returnValue = obj.GetValue(locationid, propertyid);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// This method will return the value of the object based on the property ID.
        /// </summary>
        /// <param name="roomlocationid">Location ID of the object being searched for the rmlocationid.</param>
        /// <param name="propertyid">Property ID that identifies a particular property.</param>
        public override dynamic GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            dynamic returnValue = null;
            // GetRoomObject here searches only the inputs and outputs and never returns this
            // object.
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CDanteProps)
                {
                    switch (propertyid)
                    {
                        case 0:
                            returnValue = Name;
                            break;
                        case 36:
                            returnValue = IPAddress;
                            break;
                        case 118:
                            returnValue = MacAddress;
                            break;
                        case 186:
                            returnValue = LinkStatus;
                            break;
                        case 189:
                            returnValue = ChannelCount;
                            break;
                        case 65869:
                            returnValue = SecondaryIPAddress;
                            break;
                        case 65870:
                            returnValue = SecondaryMacAddress;
                            break;
                        case 65872:
                            returnValue = SecondaryLinkStatus;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // The matched descendant answers with the same room location and id.
                    returnValue = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return returnValue;
        }


        /// <summary>
        /// (Dynamic...Slow)This method will return the a property based on the location passed in (Mainly Used in Scripting)
        /// </summary>
        /// <param name="stacklocationid">Location of the property being searched for.</param>
        /// <param name="propertyid">Property ID that identifies a particular property.</param>
        public override dynamic GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            dynamic returnValue = null;
            // GetStackObject searches only the inputs and outputs and never returns this object.
            dynamic src = GetStackObject(stacklocationid);
            if (src != null)
            {
                if (src is CDanteProps)
                {
                    switch (propertyid)
                    {
                        case 0:
                            returnValue = Name;
                            break;
                        case 36:
                            returnValue = IPAddress;
                            break;
                        case 118:
                            returnValue = MacAddress;
                            break;
                        case 186:
                            returnValue = LinkStatus;
                            break;
                        case 189:
                            returnValue = ChannelCount;
                            break;
                        case 65869:
                            returnValue = SecondaryIPAddress;
                            break;
                        case 65870:
                            returnValue = SecondaryMacAddress;
                            break;
                        case 65872:
                            returnValue = SecondaryLinkStatus;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    returnValue = src.GetStackValue(stacklocationid, propertyid);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// This method will set the property value based off of the object passed in should be provided and the property should be correct.
        /// </summary>
        /// <param name="locationid">Object that holds the property that is going to be updated.</param>
        /// <param name="propertyid">Used to specify the specific property within the object.</param>
        /// <param name="value">Value that will be assigned to the property.</param>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            var returnValue = false;

            // Find object that will contain the property.
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CDanteProps)
                {
                    switch (propertyid)
                    {
                        case 0:
                            // Convert.ToString turns a null value into an empty string, so a null
                            // clears the name. The case reports true even when the setter keeps
                            // the old value, for example for a name longer than 64 characters.
                            Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 36:
                            IPAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 118:
                            MacAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 186:
                            // Convert.ToUInt16 maps null to 0. It throws FormatException for
                            // non-numeric text and OverflowException outside 0 to 65535, for
                            // example -1 or 70000. Accepted values above 3 are clamped by the
                            // setter, so 9 is stored as 3.
                            LinkStatus = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 189:
                            // Every ushort is a valid channel count, so any value that converts is
                            // stored; 70000 still fails in the conversion with OverflowException.
                            ChannelCount = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 65869:
                            SecondaryIPAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 65870:
                            SecondaryMacAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 65872:
                            SecondaryLinkStatus = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        default:
                            // Unknown ids go to the base class here, whereas GetValue returns null
                            // for them.
                            returnValue = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    returnValue = obj.SetValue(locationid, propertyid, value);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// This method will set the value by location id and property ID.
        /// </summary>
        /// <param name="roomlocationid">Location ID of the object being searched for the rmlocationid.</param>
        /// <param name="propertyid">Property ID that identifies a particular property.</param>
        /// <param name="value">Value that will be assigned to the property.</param>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            var returnValue = false;
            // Same lookup as GetRoomValue; the conversion and clamping rules are those of
            // SetValue.
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CDanteProps)
                {
                    switch (propertyid)
                    {
                        case 0:
                            Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 36:
                            IPAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 118:
                            MacAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 186:
                            LinkStatus = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 189:
                            ChannelCount = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 65869:
                            SecondaryIPAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 65870:
                            SecondaryMacAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 65872:
                            SecondaryLinkStatus = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        default:
                            returnValue = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    returnValue = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// This method will set the value of a specific property by location.
        /// </summary>
        /// <param name="stacklocationid">Location of the property being assigned to a new value.</param>
        /// <param name="propertyid">Property ID that identifies a particular property.</param>
        /// <param name="value">Value that will be assigned to the property.</param>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            var returnValue = false;
            // Same lookup as GetStackValue; the conversion and clamping rules are those of
            // SetValue.
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CDanteProps)
                {
                    switch (propertyid)
                    {
                        case 0:
                            Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 36:
                            IPAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 118:
                            MacAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 186:
                            LinkStatus = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 189:
                            ChannelCount = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 65869:
                            SecondaryIPAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 65870:
                            SecondaryMacAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 65872:
                            SecondaryLinkStatus = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        default:
                            returnValue = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    returnValue = obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return returnValue;
        }




        #endregion

        #region GetClone

        /// <summary>
        /// This method will return this object cast to the CBaseObject type.
        /// </summary>
        /// <returns>The Clone of this object cast as a CBaseObject.</returns>
        public override CBaseObject Clone()
        {
            // Built through the copy constructor, so the clone has its own child instances
            // carrying the copied values.
            return new CDanteProps(this);
        }
        #endregion

        #region Handle Sub Filter

        /// <summary>
        /// This method will get an object of the location type id location type passed in until it finds one then it will return the location id.
        /// It is a recursive method that searches through the devices then the rooms and then the stacks to find a room object.
        /// </summary>
        /// <param name="locationid">Location ID of the object to be searched for. Proc IDs will be overridden by this method.</param>
        /// <returns>Object found in the collection.</returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject returnValue = null;

            if (returnValue == null)
            {
                // Inputs are searched before outputs, and the first non-null result wins; every
                // slot must be non-null.
                foreach (CDanteInput obj in _DanteInputs)
                {
                    returnValue = obj.GetRoomObject(locationid);
                    if (returnValue != null)
                    {
                        break;
                    }
                }
            }
            if (returnValue == null)
            {
                foreach (CDanteOutput obj in _DanteOutputs)
                {
                    returnValue = obj.GetRoomObject(locationid);
                    if (returnValue != null)
                    {
                        break;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// This method will find set the object of the location type id location type passed in until it finds one then it will return true.
        /// It is a recursive method that searches through the devices then the rooms and then the stacks to find a room object.
        /// </summary>
        /// <param name="parentlocationid">Location ID of the object to be searched to see which object's room properties to set.</param>
        /// <param name="obj">Obj that will be assigned to the room object.</param>
        /// <returns>if the new room object was placed.</returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            var returnValue = false;
            // A null obj returns false without searching.
            if (obj == null) return returnValue;

            if (!returnValue)
            {
                // Stops at the first child that accepts obj, so at most one input receives it; the
                // outputs are tried only if no input accepted it.
                foreach (CDanteInput src in _DanteInputs)
                {
                    returnValue = src.SetRoomObjectByParent(parentlocationid, obj);
                    if (returnValue)
                    {
                        break;
                    }
                }
            }
            if (!returnValue)
            {
                foreach (CDanteOutput src in _DanteOutputs)
                {
                    returnValue = src.SetRoomObjectByParent(parentlocationid, obj);
                    if (returnValue)
                    {
                        break;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Removes a specific room object from a room object collection.
        /// </summary>
        /// <param name="parentlocationid">Location ID of the device to be searched.</param>
        /// <param name="rmlocationid">Location ID of the object to be removed.</param>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            var returnValue = false;

            returnValue = LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            // The search stops at the first removal reported, by the location or a child, and a
            // later child cannot clear it.
            foreach (CDanteInput src in _DanteInputs)
            {
                returnValue = returnValue || src.RemoveRoomObject(parentlocationid, rmlocationid);
                if (returnValue)
                {
                    break;
                }
            }
            foreach (CDanteOutput src in _DanteOutputs)
            {
                returnValue = returnValue || src.RemoveRoomObject(parentlocationid, rmlocationid);
                if (returnValue)
                {
                    break;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// This method will set pass in an array of CIDNode objects that will be using for the Room Location ID.
        /// The new variable will optionally be added to the end of the list before assigning the array to the objects location ID.
        /// After the nodes are added a new parent location node will be constructed.
        /// </summary>
        /// <param name="nodes">Location IDs that will be assigned to the ID node of this object.</param>
        /// <param name="addNode">Value that will let the method know weather it is supposed to add the new node to the end of the list.</param>
        /// <param name="addParentNode">Value To determine weather or not a parent node should be added if the child node needs one..</param>

        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }

            // Create new Node Array.
            var newArray = nodes;
            // Only the last node of this object's own path is added. Example: nodes [R] with this
            // path [A,B,S] give [R,S]. IDNode must not be empty. Without addNode, the caller's
            // array itself is passed down.
            if (addNode)
            {
                // The current object node should be added to the list...this will happen when dealing with room properties.
                newArray = nodes.Append(LocationID.IDNode[^1]).ToArray();
            }

            // Children are always called with both flags true, whatever this call received; null
            // slots are skipped.
            foreach (CDanteInput inp in _DanteInputs)
            {
                if (inp != null)
                    inp.SetRoomLocationNodes(newArray, true, true);
            }

            foreach (CDanteOutput acc in _DanteOutputs)
            {
                if (acc != null)
                    acc.SetRoomLocationNodes(newArray, true, true);
            }
        }



        #endregion

        #region Stack Location Id Methods

        /// <summary>
        /// This method will set pass in an array of CIDNode objects that will be using for the Stack Location ID.
        /// The new variable will optionally be added to the end of the list before assigning the array to the objects location ID.
        /// After the nodes are added a new parent location node will be constructed.
        /// </summary>
        /// <param name="nodes">Location IDs that will be assigned to the ID node of this object.</param>
        /// <param name="addNode">Value that will let the method know weather it is supposed to add the new node to the end of the list.</param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }


            // The path and flag are passed down unchanged; this level adds no node of its own to
            // the stack path.
            foreach (CDanteInput obj in _DanteInputs)
            {
                if (obj != null)
                    obj.SetStackLocationNodes(nodes, addNode);
            }
            foreach (CDanteOutput obj in _DanteOutputs)
            {
                if (obj != null)
                    obj.SetStackLocationNodes(nodes, addNode);
            }
        }



        /// <summary>
        /// This method will find its contained object/property and return it.  The purpose of this method is to be able to retrieve objects contained by the device regardless of .
        /// the channel class, user preset, etc...It is a recursive method that will retrieve the object..
        /// </summary>
        /// <param name="locationid">Location id of the object to be searched for.</param>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject returnValue = null;

            if (returnValue == null)
            {
                // Inputs first, then outputs; the first child that finds the location wins.
                foreach (CDanteInput src in _DanteInputs)
                {
                    returnValue = src.GetStackObject(locationid);
                    if (returnValue != null)
                    {
                        break;
                    }
                }
            }
            if (returnValue == null)
            {
                foreach (CDanteOutput src in _DanteOutputs)
                {
                    returnValue = src.GetStackObject(locationid);
                    if (returnValue != null)
                    {
                        break;
                    }
                }
            }
            return returnValue;
        }


        /// <summary>
        /// This method will set the object and it's contained children object/property.
        /// The purpose of this method is to be able to assign objects anywhere within a device.
        ///  It is a recursive method that will find the appropriate object/property and assign it the new value.
        /// </summary>
        /// <param name="stacklocationid">Location id of the object to be assigned.</param>
        /// <param name="obj">Value to be assigned to the property requested..</param>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            var returnValue = false;
            if (stacklocationid == null) return returnValue;
            return returnValue;
        }
        #endregion
        #region Remove Object By Location ID

        /// <summary>
        ///This method will remove objects that have their location ID's match with the location ID passed in.
        /// </summary>
        /// <param name="locationid">Location ID of object to be removed from the device.</param>
        /// <param name="exactMatch">Used so that if all objects beneath a branch need to be removed the exact match can be done with an exact match.</param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }

            // Base removal runs before this object's own location or children are examined.
            base.RemoveObjectAndChildren(locationid, exactMatch);
            // This object cannot take itself out of its parent's collection; a match on its own
            // location only replaces its LocationID with a new instance.
            if (LocationID.Equals(locationid))
            {
                LocationID = new CLocationID();
            }

            // Records whether any input slot was nulled, so the array is compacted once after the
            // loop instead of during it.
            var updateCollection = false;

            //Recursively go through all possibilities.
            for (var cnt = 0; cnt < DanteInputs.Length; cnt++)
            {
                // An exact location match drops the whole child, including everything beneath it.
                if (DanteInputs[cnt].LocationID.Equals(locationid))
                {
                    // If these match then this object should be removed.
                    DanteInputs[cnt] = null;
                    updateCollection = true;

                }
                else
                {
                    // Have to check and see if there is a match all the way through the location id.  This way if it requests objects on a lesser hierarchical tier all of the objects that match will be deleted.
                    var doChildSearch = true;
                    // Compares positions 0 through min(lengths) - 1 of the two paths. Example: a
                    // child at [A,B,C,D] and a request for [A,B,C] give a limit of 3, so A, B and
                    // C are compared; all match, and the child counts as lying under the
                    // requested branch.
                    for (int findex = 0, flength = ((DanteInputs[cnt].LocationID.IDNode.Length < locationid.IDNode.Length ? DanteInputs[cnt].LocationID.IDNode.Length : locationid.IDNode.Length)); findex < flength; findex++)
                    {
                        if (!(DanteInputs[cnt].LocationID.IDNode[findex].Equals(locationid.IDNode[findex])))
                        {
                            // If these differ the object is not beneath the requested branch.
                            doChildSearch = false;
                            break;
                        }
                    }
                    // With exactMatch set, a branch match never removes the child; the request is
                    // handed down so only an exact location is removed further in.
                    if (doChildSearch && (!exactMatch))
                    {
                        DanteInputs[cnt] = null;
                        updateCollection = true;
                    }
                    else
                    {
                        // No removal at this level, so the request is passed down and deeper
                        // objects can still be removed.
                        DanteInputs[cnt].RemoveObjectAndChildren(locationid, exactMatch);
                    }

                }
            }
            if (updateCollection)
            {
                // A removed slot gets a fresh default input with the slot's index, so the array
                // keeps its sixteen slots, the other inputs stay where they are and none is null.
                for (var i = 0; i < _DanteInputs.Length; i++)
                {
                    if (_DanteInputs[i] == null)
                    {
                        _DanteInputs[i] = new CDanteInput { ObjectIndex = (uint)i };
                    }
                }
                OnPropertyChanged(nameof(DanteInputs));
            }

            updateCollection = false;
            //Recursively go through all possibilities.
            for (var cnt = 0; cnt < DanteOutputs.Length; cnt++)
            {
                if (DanteOutputs[cnt].LocationID.Equals(locationid))
                {
                    // If these match then this object should be removed.
                    DanteOutputs[cnt] = null;
                    updateCollection = true;

                }
                else
                {
                    // Have to check and see if there is a match all the way through the location id.  This way if it requests objects on a lesser hierarchical tier all of the objects that match will be deleted.
                    var doChildSearch = true;
                    for (int findex = 0, flength = ((DanteOutputs[cnt].LocationID.IDNode.Length < locationid.IDNode.Length ? DanteOutputs[cnt].LocationID.IDNode.Length : locationid.IDNode.Length)); findex < flength; findex++)
                    {
                        if (!(DanteOutputs[cnt].LocationID.IDNode[findex].Equals(locationid.IDNode[findex])))
                        {
                            // If these differ the object is not beneath the requested branch.
                            doChildSearch = false;
                            break;
                        }
                    }
                    if (doChildSearch && (!exactMatch))
                    {
                        DanteOutputs[cnt] = null;
                        updateCollection = true;
                    }
                    else
                    {
                        DanteOutputs[cnt].RemoveObjectAndChildren(locationid, exactMatch);
                    }

                }
            }
            if (updateCollection)
            {
                // The outputs are refilled in place the same way.
                for (var i = 0; i < _DanteOutputs.Length; i++)
                {
                    if (_DanteOutputs[i] == null)
                    {
                        _DanteOutputs[i] = new CDanteOutput { ObjectIndex = (uint)i };
                    }
                }
                OnPropertyChanged(nameof(DanteOutputs));
            }
        }




        #endregion

        #region Set/Get Property/Child Object Methods

        /// <summary>
        /// This method will take a property name and object and calls out that property from the object passed in.  
        /// This avoids reflection for speed reasons; it will probably not be used for most things, only when dynamic memory is required.
        /// </summary>
        /// <param name="name">Name of the property being requested to be set, this MUST match the variable name with the _.</param>
        /// <param name="obj">An object that will be assigned to the property being requested..</param>
        /// <reeturns>True or false based on if the property exists collection.</reeturns>
        public override bool SetObjectProperty(string name, object obj)
        {
            var setObjectProperty = true;
            switch (name)
            {
                case "Name":
                    // A non-string throws InvalidCastException. A null string is rejected by the
                    // setter and the old name kept, yet the method still reports true.
                    Name = (string)obj;
                    break;
                case "IPAddress":
                    IPAddress = (string)obj;
                    break;
                case "MacAddress":
                    MacAddress = (string)obj;
                    break;
                case "LinkStatus":
                    // These casts unbox, so the boxed type must be exactly ushort; a boxed int
                    // such as 2 throws InvalidCastException rather than converting.
                    LinkStatus = (ushort)obj;
                    break;
                case "ChannelCount":
                    ChannelCount = (ushort)obj;
                    break;
                case "SecondaryIPAddress":
                    SecondaryIPAddress = (string)obj;
                    break;
                case "SecondaryMacAddress":
                    SecondaryMacAddress = (string)obj;
                    break;
                case "SecondaryLinkStatus":
                    SecondaryLinkStatus = (ushort)obj;
                    break;
                case "LocationID":
                    // Assigned as given, with no null check or copy, so the caller and this object
                    // share that CLocationID instance.
                    LocationID = (CLocationID)obj;
                    break;
                case "DanteInputs":
                    // Goes through the DanteInputs setter, so the length stays sixteen and a null
                    // array is ignored while true is still returned.
                    DanteInputs = (CDanteInput[])obj;
                    break;
                case "DanteOutputs":
                    DanteOutputs = (CDanteOutput[])obj;
                    break;
                default:
                    setObjectProperty = base.SetObjectProperty(name, obj);
                    break;
            }
            return setObjectProperty;
        }

        /// <summary>
        /// This method finds the name property of an object under this object and returns it.
        /// This avoids reflection for speed reasons; it will probably not be used for most things, only when dynamic memory is required.
        /// </summary>
        /// <param name="name">Name of the parent property that the sub object resides in.</param>
        /// <returns>The object found in the object collection.</returns>

        public override dynamic GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Name":
                    return Name;
                case "IPAddress":
                    return IPAddress;
                case "MacAddress":
                    return MacAddress;
                case "LinkStatus":
                    return LinkStatus;
                case "ChannelCount":
                    return ChannelCount;
                case "SecondaryIPAddress":
                    return SecondaryIPAddress;
                case "SecondaryMacAddress":
                    return SecondaryMacAddress;
                case "SecondaryLinkStatus":
                    return SecondaryLinkStatus;
                case "LocationID":
                    return LocationID;
                case "DanteInputs":
                    return DanteInputs;
                case "DanteOutputs":
                    return DanteOutputs;
                default:
                    return base.GetObjectProperty(name);
            }
        }



        #endregion

        #region ToXml

        /// <summary>
        /// This method will rewrite  the contents of this object to the incoming eisc file passed into this object.
        /// </summary>
        /// <param name="rootNode">XmlElement that this object will be written to.</param>
        /// <param name="name">Name of this object that will be written to a file</param>
        /// <param name="index">Index of the array element.</param>
        public override bool ToXml(ref XElement rootNode, string name="", uint index = 0)
        {
            // A null root returns false and nothing is written.
            if (rootNode == null)
            {
                return false;
            }
            bool returnValue;
            // Only ArgumentException is turned into a false result; any other exception reaches
            // the caller.
            try
            {
                // The element is named DanteProps, or the given name with _DanteProps appended;
                // for example, Dev gives Dev_DanteProps.
                var node = new XElement((String.IsNullOrEmpty(name) ? "DanteProps" : name + "_DanteProps"));
                node.SetAttributeValue("XmlArrayIndex", index);
                // Base content goes into the new node before this class adds its attributes; a
                // base failure returns before anything is attached.
                returnValue = base.ToXml(ref node);
                if (!returnValue)
                {
                    return returnValue;
                }

                node.SetAttributeValue("Name", Name);
                node.SetAttributeValue("IPAddress", IPAddress);
                node.SetAttributeValue("MacAddress", MacAddress);
                node.SetAttributeValue("LinkStatus", LinkStatus);
                node.SetAttributeValue("ChannelCount", ChannelCount);
                node.SetAttributeValue("SecondaryIPAddress", SecondaryIPAddress);
                node.SetAttributeValue("SecondaryMacAddress", SecondaryMacAddress);
                node.SetAttributeValue("SecondaryLinkStatus", SecondaryLinkStatus);

                // Attributes that FromXml did not recognise are written back, so a load followed
                // by a save keeps them.
                foreach (var attr in _UnknownAttributes)
                {
                    node.SetAttributeValue(attr.Name, attr.Value);
                }

                if (LocationID != null)
                {
                    returnValue = LocationID.ToXml(ref node, "LocationID");
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                // Null slots are skipped, so a saved element may hold fewer than sixteen inputs.
                // Each written child carries its slot index, which FromXml uses to place it; slot
                // 0 relies on the default index of 0.
                if (DanteInputs[0] != null)
                {
                    returnValue = DanteInputs[0].ToXml(ref node, "DanteInputs");
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteInputs[1] != null)
                {
                    returnValue = DanteInputs[1].ToXml(ref node, "DanteInputs", 1);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteInputs[2] != null)
                {
                    returnValue = DanteInputs[2].ToXml(ref node, "DanteInputs", 2);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteInputs[3] != null)
                {
                    returnValue = DanteInputs[3].ToXml(ref node, "DanteInputs", 3);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteInputs[4] != null)
                {
                    returnValue = DanteInputs[4].ToXml(ref node, "DanteInputs", 4);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteInputs[5] != null)
                {
                    returnValue = DanteInputs[5].ToXml(ref node, "DanteInputs", 5);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteInputs[6] != null)
                {
                    returnValue = DanteInputs[6].ToXml(ref node, "DanteInputs", 6);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteInputs[7] != null)
                {
                    returnValue = DanteInputs[7].ToXml(ref node, "DanteInputs", 7);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteInputs[8] != null)
                {
                    returnValue = DanteInputs[8].ToXml(ref node, "DanteInputs", 8);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteInputs[9] != null)
                {
                    returnValue = DanteInputs[9].ToXml(ref node, "DanteInputs", 9);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteInputs[10] != null)
                {
                    returnValue = DanteInputs[10].ToXml(ref node, "DanteInputs", 10);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteInputs[11] != null)
                {
                    returnValue = DanteInputs[11].ToXml(ref node, "DanteInputs", 11);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteInputs[12] != null)
                {
                    returnValue = DanteInputs[12].ToXml(ref node, "DanteInputs", 12);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteInputs[13] != null)
                {
                    returnValue = DanteInputs[13].ToXml(ref node, "DanteInputs", 13);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteInputs[14] != null)
                {
                    returnValue = DanteInputs[14].ToXml(ref node, "DanteInputs", 14);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteInputs[15] != null)
                {
                    returnValue = DanteInputs[15].ToXml(ref node, "DanteInputs", 15);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                // Outputs are written after all inputs, with the same null and index rules.
                if (DanteOutputs[0] != null)
                {
                    returnValue = DanteOutputs[0].ToXml(ref node, "DanteOutputs");
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteOutputs[1] != null)
                {
                    returnValue = DanteOutputs[1].ToXml(ref node, "DanteOutputs", 1);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteOutputs[2] != null)
                {
                    returnValue = DanteOutputs[2].ToXml(ref node, "DanteOutputs", 2);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteOutputs[3] != null)
                {
                    returnValue = DanteOutputs[3].ToXml(ref node, "DanteOutputs", 3);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteOutputs[4] != null)
                {
                    returnValue = DanteOutputs[4].ToXml(ref node, "DanteOutputs", 4);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteOutputs[5] != null)
                {
                    returnValue = DanteOutputs[5].ToXml(ref node, "DanteOutputs", 5);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteOutputs[6] != null)
                {
                    returnValue = DanteOutputs[6].ToXml(ref node, "DanteOutputs", 6);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteOutputs[7] != null)
                {
                    returnValue = DanteOutputs[7].ToXml(ref node, "DanteOutputs", 7);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteOutputs[8] != null)
                {
                    returnValue = DanteOutputs[8].ToXml(ref node, "DanteOutputs", 8);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteOutputs[9] != null)
                {
                    returnValue = DanteOutputs[9].ToXml(ref node, "DanteOutputs", 9);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteOutputs[10] != null)
                {
                    returnValue = DanteOutputs[10].ToXml(ref node, "DanteOutputs", 10);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteOutputs[11] != null)
                {
                    returnValue = DanteOutputs[11].ToXml(ref node, "DanteOutputs", 11);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteOutputs[12] != null)
                {
                    returnValue = DanteOutputs[12].ToXml(ref node, "DanteOutputs", 12);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteOutputs[13] != null)
                {
                    returnValue = DanteOutputs[13].ToXml(ref node, "DanteOutputs", 13);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteOutputs[14] != null)
                {
                    returnValue = DanteOutputs[14].ToXml(ref node, "DanteOutputs", 14);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (DanteOutputs[15] != null)
                {
                    returnValue = DanteOutputs[15].ToXml(ref node, "DanteOutputs", 15);
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }


                // Unrecognised child elements from the last FromXml are appended after the known
                // children.
                foreach (var attr in _UnknownNodes)
                {
                    node.Add(attr);
                }
                // The node is attached only here, so any failed step above returns with rootNode
                // unchanged.
                rootNode.Add(node);
            }
            catch (ArgumentException)
            {
                // Some type of exception occured so return false...it will let the caller know something went wrong.
                returnValue = false;
            }
            return returnValue;
        }

        #endregion

        #region FromXml

        /// <summary>
        /// This method will set the objects values by reading the XML document passed in.
        /// </summary>
        /// <param name="rootNode">The node data is being read from.</param>
        /// <param name="name">Vin related name of this object.</param>
        /// <param name="isCopy">Dtermines if the caller wants to copy the items coming in or if they want references.</param>
        /// <param name="sendNotifications">If property changed events will be sent to the objects.</param>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
            {
                return false;
            }
            var returnValue = true;
            uint tempValue = 0;

            // Leftovers from an earlier load are dropped, so ToXml writes back only what this
            // element held.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // _SendNotification stays false while the attributes and children are read; it is set
            // back, and one CDanteProps change is raised, only at the end.
            if (!sendNotifications)
            {
                _SendNotification = false;

            }
            foreach (var attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case "Name":
                        if (!isCopy) // The name is not taken over when copying.
                        {
                            // Empty or whitespace values leave the current value in place; for
                            // example, Name="" in the file does not clear an existing name.
                            if (!String.IsNullOrEmpty(attribute.Value) && (!String.IsNullOrWhiteSpace(attribute.Value)))
                            {
                                Name = Convert.ToString(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                            }
                        }
                        break;

                    case "IPAddress":
                        // As with Name, a blank attribute keeps the current address instead of
                        // clearing it.
                        if (!String.IsNullOrEmpty(attribute.Value) && (!String.IsNullOrWhiteSpace(attribute.Value)))
                        {
                            IPAddress = Convert.ToString(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;

                    case "MacAddress":
                        if (!String.IsNullOrEmpty(attribute.Value) && (!String.IsNullOrWhiteSpace(attribute.Value)))
                        {
                            MacAddress = Convert.ToString(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;

                    case "LinkStatus":
                        if (!String.IsNullOrEmpty(attribute.Value) && (!String.IsNullOrWhiteSpace(attribute.Value)))
                        {
                            // Non-numeric text throws FormatException and values above 65535 throw
                            // OverflowException; neither is caught here. In-range values above 3
                            // are clamped to 3 by the setter.
                            LinkStatus = Convert.ToUInt16(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;

                    case "ChannelCount":
                        if (!String.IsNullOrEmpty(attribute.Value) && (!String.IsNullOrWhiteSpace(attribute.Value)))
                        {
                            // Same conversion rules as LinkStatus, but every ushort is kept.
                            ChannelCount = Convert.ToUInt16(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;

                    case "SecondaryIPAddress":
                        if (!String.IsNullOrEmpty(attribute.Value) && (!String.IsNullOrWhiteSpace(attribute.Value)))
                        {
                            SecondaryIPAddress = Convert.ToString(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;

                    case "SecondaryMacAddress":
                        if (!String.IsNullOrEmpty(attribute.Value) && (!String.IsNullOrWhiteSpace(attribute.Value)))
                        {
                            SecondaryMacAddress = Convert.ToString(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;

                    case "SecondaryLinkStatus":
                        if (!String.IsNullOrEmpty(attribute.Value) && (!String.IsNullOrWhiteSpace(attribute.Value)))
                        {
                            SecondaryLinkStatus = Convert.ToUInt16(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    case "XmlArrayIndex":
                        if (!String.IsNullOrEmpty(attribute.Value) && (!String.IsNullOrWhiteSpace(attribute.Value)))
                        {
                            tempValue = Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    default:
                        // Unknown attributes are kept for ToXml to write back.
                        _UnknownAttributes.Add(attribute);
                        break;
                }
            }
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        // The base part is read from its own nested element. A failure returns at
                        // once, with the remaining children unread.
                        returnValue = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!returnValue)
                        {
                            return returnValue;
                        }
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // Like Name, LocationID is not taken over when copying, so a copy keeps
                        // its own location.
                        if (!isCopy)
                        {
                            returnValue = LocationID.FromXml(node, "", isCopy, sendNotifications);
                            if (!returnValue)
                            {
                                return returnValue;
                            }
                        }
                        break;
                    case "DanteInputs":
                    case "DanteInputs_DanteInput":
                        // The slot comes from the child element's own XmlArrayIndex, not from its
                        // position in the file. Example: XmlArrayIndex="3" loads into
                        // DanteInputs[3]. A missing attribute throws NullReferenceException, an
                        // index of 16 or more throws IndexOutOfRangeException, and the target slot
                        // must already hold an instance.
                        tempValue = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                        returnValue = DanteInputs[tempValue].FromXml(node, "", isCopy, sendNotifications);
                        if (!returnValue)
                        {
                            return returnValue;
                        }
                        break;
                    case "DanteOutputs":
                    case "DanteOutputs_DanteOutput":
                        // Outputs follow the same rule as inputs: the XmlArrayIndex attribute
                        // picks the slot, which must exist and be non-null.
                        tempValue = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                        returnValue = DanteOutputs[tempValue].FromXml(node, "", isCopy, sendNotifications);
                        if (!returnValue)
                        {
                            return returnValue;
                        }
                        break;

                    default:
                        // Unknown elements are kept for ToXml to write back.
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CDanteProps");

            }
            // True unless a nested read failed, in which case the method has already returned.
            return returnValue;
        }



        #endregion

        #region Clearing Unknown Nodes

        /// <summary>
        /// This method will clear out any unknown nodes and attributes that were assigned when reading an xml file.
        /// This method will recursively go through and clear all unknown elements.
        /// </summary>
        public override void ClearExtraNodes()
        {
            // Clears this level first, then LocationID, then every child; all sixteen slots of
            // both arrays must be non-null.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            LocationID.ClearExtraNodes();
            
            
            DanteInputs[0].ClearExtraNodes();
            DanteInputs[1].ClearExtraNodes();
            DanteInputs[2].ClearExtraNodes();
            DanteInputs[3].ClearExtraNodes();
            DanteInputs[4].ClearExtraNodes();
            DanteInputs[5].ClearExtraNodes();
            DanteInputs[6].ClearExtraNodes();
            DanteInputs[7].ClearExtraNodes();
            DanteInputs[8].ClearExtraNodes();
            DanteInputs[9].ClearExtraNodes();
            DanteInputs[10].ClearExtraNodes();
            DanteInputs[11].ClearExtraNodes();
            DanteInputs[12].ClearExtraNodes();
            DanteInputs[13].ClearExtraNodes();
            DanteInputs[14].ClearExtraNodes();
            DanteInputs[15].ClearExtraNodes();
            DanteOutputs[0].ClearExtraNodes();
            DanteOutputs[1].ClearExtraNodes();
            DanteOutputs[2].ClearExtraNodes();
            DanteOutputs[3].ClearExtraNodes();
            DanteOutputs[4].ClearExtraNodes();
            DanteOutputs[5].ClearExtraNodes();
            DanteOutputs[6].ClearExtraNodes();
            DanteOutputs[7].ClearExtraNodes();
            DanteOutputs[8].ClearExtraNodes();
            DanteOutputs[9].ClearExtraNodes();
            DanteOutputs[10].ClearExtraNodes();
            DanteOutputs[11].ClearExtraNodes();
            DanteOutputs[12].ClearExtraNodes();
            DanteOutputs[13].ClearExtraNodes();
            DanteOutputs[14].ClearExtraNodes();
            DanteOutputs[15].ClearExtraNodes();

        }
        #endregion

         #region Is Valid Methods

        /// <summary>
        /// This method is used to validate Name will not exceed the maximum allowable value.
        /// </summary>
        /// <param name="name">Name value to be validated.</param>
        /// <returns>A true or false based on the validity of the Name.</returns>
        protected static bool IsValidName(string name)
        {
            var returnValue = true;
            // Null or longer than 64 characters, the NameMax value, is invalid; the empty string
            // is valid. For example, 65 characters fail.
            if ((name == null) || (name.Length < 0) || (name.Length > 64))
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// This method is used to validate IPAddress will not exceed the maximum allowable value.
        /// </summary>
        /// <param name="ipaddress">IPAddress value to be validated.</param>
        /// <returns>A true or false based on the validity of the IPAddress.</returns>
        protected static bool IsValidIPAddress(string ipaddress)
        {
            var returnValue = true;
            // Only length is checked: null or over 20 characters fails, and any other text passes,
            // including text that is not an address.
            if ((ipaddress == null) || (ipaddress.Length < 0) || (ipaddress.Length > 20))
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// This method is used to validate MacAddress will not exceed the maximum allowable value.
        /// </summary>
        /// <param name="macaddress">MacAddress value to be validated.</param>
        /// <returns>A true or false based on the validity of the MacAddress.</returns>
        protected static bool IsValidMacAddress(string macaddress)
        {
            var returnValue = true;
            if ((macaddress == null) || (macaddress.Length < 0) || (macaddress.Length > 20))
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// This method is used to validate LinkStatus will not exceed the maximum allowable value.
        /// </summary>
        /// <param name="linkstatus">LinkStatus value to be validated.</param>
        /// <returns>A true or false based on the validity of the LinkStatus.</returns>
        protected static bool IsValidLinkStatus(ushort linkstatus)
        {
            var returnValue = true;
            // Accepts 0 to 3, the LinkStatusMin to LinkStatusMax range.
            if ((linkstatus < 0) || (linkstatus > 3))
            {
                returnValue = false;
            }
            else if (((linkstatus % 1) != 0) && (linkstatus != 3))
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// This method is used to validate ChannelCount will not exceed the maximum allowable value.
        /// </summary>
        /// <param name="channelcount">ChannelCount value to be validated.</param>
        /// <returns>A true or false based on the validity of the ChannelCount.</returns>
        protected static bool IsValidChannelCount(ushort channelcount)
        {
            var returnValue = true;
            // Every ushort lies within 0 to 65535, so this always returns true.
            if ((channelcount < 0) || (channelcount > 65535))
            {
                returnValue = false;
            }
            else if (((channelcount % 1) != 0) && (channelcount != 65535))
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// This method is used to validate SecondaryIPAddress will not exceed the maximum allowable value.
        /// </summary>
        /// <param name="secondaryipaddress">SecondaryIPAddress value to be validated.</param>
        /// <returns>A true or false based on the validity of the SecondaryIPAddress.</returns>
        protected static bool IsValidSecondaryIPAddress(string secondaryipaddress)
        {
            var returnValue = true;
            if ((secondaryipaddress == null) || (secondaryipaddress.Length < 0) || (secondaryipaddress.Length > 20))
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// This method is used to validate SecondaryMacAddress will not exceed the maximum allowable value.
        /// </summary>
        /// <param name="secondarymacaddress">SecondaryMacAddress value to be validated.</param>
        /// <returns>A true or false based on the validity of the SecondaryMacAddress.</returns>
        protected static bool IsValidSecondaryMacAddress(string secondarymacaddress)
        {
            var returnValue = true;
            if ((secondarymacaddress == null) || (secondarymacaddress.Length < 0) || (secondarymacaddress.Length > 20))
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// This method is used to validate SecondaryLinkStatus will not exceed the maximum allowable value.
        /// </summary>
        /// <param name="secondarylinkstatus">SecondaryLinkStatus value to be validated.</param>
        /// <returns>A true or false based on the validity of the SecondaryLinkStatus.</returns>
        protected static bool IsValidSecondaryLinkStatus(ushort secondarylinkstatus)
        {
            var returnValue = true;
            if ((secondarylinkstatus < 0) || (secondarylinkstatus > 3))
            {
                returnValue = false;
            }
            else if (((secondarylinkstatus % 1) != 0) && (secondarylinkstatus != 3))
            {
                returnValue = false;
            }
            return returnValue;
        }


        #endregion

         #region Specialized Methods

        /// <summary>
        /// This method will check if the object passed in is the same as the Location ID member variable.
        /// </summary>
        /// <param name="other">Object being compared against the member variable.</param>
        /// <returns>If the objects are the same or not.</returns>
        public bool LocationIDEquals(CLocationID other)
        {
            return (LocationID.Equals(other));
        }

        /// <summary>
        /// This method will check if the object passed in is the same as the DanteInputs member variable.
        /// </summary>
        /// <param name="other">Object being compared against the member variable.</param>
        /// <returns>If the objects are the same or not.</returns>
        public bool DanteInputsEquals(CDanteInput[] other)
        {
            var returnValue = true;
            // Null or a different length counts as unequal, and two zero-length arrays are equal.
            // Elements are compared in order, and the first difference ends the loop.
            if (other == null)
            {
                return false;
            }
            if (DanteInputs.Length != other.Length)
            {
                return false;
            }
            for (var cnt = 0; cnt < other.Length; cnt++)
            {
                returnValue = DanteInputs[cnt].Equals(other[cnt]);
                if (!returnValue)
                {
                    break;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// This method will check if the object passed in is the same as the DanteOutputs member variable.
        /// </summary>
        /// <param name="other">Object being compared against the member variable.</param>
        /// <returns>If the objects are the same or not.</returns>
        public bool DanteOutputsEquals(CDanteOutput[] other)
        {
            var returnValue = true;
            // Same rules as DanteInputsEquals: null or a different length is unequal, and the
            // first differing element ends the loop.
            if (other == null)
            {
                return false;
            }
            if (DanteOutputs.Length != other.Length)
            {
                return false;
            }
            for (var cnt = 0; cnt < other.Length; cnt++)
            {
                returnValue = DanteOutputs[cnt].Equals(other[cnt]);
                if (!returnValue)
                {
                    break;
                }
            }
            return returnValue;
        }
        #endregion

         #region Location ID Methods
		
		/// <summary>
        /// This method will find its contained object/property and return it.  The purpose of this method is to be able to retrieve objects contained by the device regardless of .
        /// the channel class, user preset, etc...It is a recursive method that will retrieve the object based on location id..
        /// </summary>
        /// <param name="locationid">Location id of the object to be searched for.</param>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject returnValue = null;

            if (returnValue == null)
            {
                // GetObject calls this when the request is longer than this object's path. Inputs
                // are searched before outputs, and the first hit wins.
                for (var cnt = 0; cnt < _DanteInputs.Length; cnt++)
                {
                    returnValue = DanteInputs[cnt].GetObject(locationid);
                    if (returnValue != null)
                    {
                        break;
                    }
                }
            }

            if (returnValue == null)
            {
                for (var cnt = 0; cnt < _DanteOutputs.Length; cnt++)
                {
                    returnValue = DanteOutputs[cnt].GetObject(locationid);
                    if (returnValue != null)
                    {
                        break;
                    }
                }
            }

            return returnValue;
        }




        #endregion


        #region Room Location ID Methods
		
		/// <summary>
        /// This method will return a value for the object contained by the room object method.  
        /// The purpose of this method is to retrieve objects contained by the various room objects.
        /// This method is called by GetRoomObject that was searching for properties in the room by location ID.
        /// </summary>
        /// <param name="roomlocationid">Room location id of the object to be searched for.</param>
        protected override dynamic GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            dynamic returnValue = null;
            if (returnValue == null)
            {
                // This object's LocationID is searched before any child.
                returnValue = LocationID.GetRoomObject(roomlocationid);
            }

            if (returnValue == null)
            {
                for (var cnt = 0; cnt < _DanteInputs.Length; cnt++)
                {
                    returnValue = DanteInputs[cnt].GetRoomObject(roomlocationid);
                    if (returnValue != null)
                    {
                        break;
                    }
                }
            }

            if (returnValue == null)
            {
                for (var cnt = 0; cnt < _DanteOutputs.Length; cnt++)
                {
                    returnValue = DanteOutputs[cnt].GetRoomObject(roomlocationid);
                    if (returnValue != null)
                    {
                        break;
                    }
                }
            }

            return returnValue;
        }



        #endregion
        #region Extra Initializer

        /// <summary>
        /// This method allows for any extra initialization needed upon the methods called in the constructors, the other methods are overridden so that you can have
        /// initialization at various points in the whole class initialization.
        /// </summary>
        public void ExtInitializer()
        {
            
        }
        #endregion
    }
}
