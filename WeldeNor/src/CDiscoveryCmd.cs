/*
 * Represents a discovery command with an enable mode clamped to 0-2, a device-type filter,
 * success, directed-IP and boomeranged flags, a message of up to 256 characters, a status message
 * of up to 32, and a nested CVTable. Each scalar setter returns early on an unchanged value, then
 * clamps or validates, stores only accepted values and raises a property-changed notification.
 * This object owns its VTable instance: defaults, copies, equality and XML all work through that
 * table rather than replacing it. FromXml reads attributes into the scalars and passes VTable and
 * base child elements to their own loaders, keeping unknown content for ToXml to write back.
 */
using System;
using System.Xml.Linq;
using System.ComponentModel;
using System.Globalization;
using System.Collections.Generic;
namespace WeldeNor
{
    /// <summary>
    /// XML XSD Library generated :
    ///       <library name="DmsProtocol"
    ///         version="1.1.1.1"
    ///         default_access="ReadWrite"
    ///         default_type="Value"
    ///         default_value="null"
    ///         default_source="/accessory/out/Device/Common/DMS"
    ///         default_group="DiscoveryCmd">
    ///       <group id="DiscoveryCmd" label="DiscoveryCmd">
    ///           <group id="VTable" label="VTable">
    ///               <group id="Device" label="Device">
    ///                   <append id="Name" label="Name">
    ///                       <label value="Device Name" />
    ///                   </append>
    ///                   <append id="FamilyID" label="FamilyID">
    ///                       <label value="Device FamilyID" />
    ///                   </append>
    ///                   <append id="SerialNumber" label="SerialNumber">
    ///                       <label value="Device Serial Number" />
    ///                   </append>
    ///                   <append id="Date" label="Date">
    ///                       <label value="Date" />
    ///                   </append>
    ///                   <append id="VirtualDID" label="VirtualDID">
    ///                       <label value="Device Virtual DID" />
    ///                   </append>
    ///                   <append id="IPAddress" label="IP Address">
    ///                       <label value="Device IP Address" />
    ///                   </append>
    ///                   <append id="IsAvailable" label="IsAvailable">
    ///                       <label value="Is Device Available" />
    ///                   </append>
    ///                   <append id="LocateLED" label="LocateLED">
    ///                       <label value="Locate LED" />
    ///                   </append>
    ///                   <append id="LongDistancePlink" label="LongDistancePlink">
    ///                       <label value="Long Distance Plink" />
    ///                   </append>
    ///               </group>
    ///               <group id="Port" label="Port">
    ///               </group>
    ///           </group>
    ///           <append id="SuccessStatus" label="SuccessStatus">
    ///               <label value="Command Success Status" />
    ///           </append>
    ///           <append id="Enable" label="Enable">
    ///               <label value="Enable Device Discovery 'ON|OFF|RESET'" />
    ///               <editcontrol type="Combo" />
    ///           </append>
    ///           <append id="DeviceType" label="DeviceType">
    ///               <label value="Filter by Device Type" />
    ///           </append>
    ///           <append id="Message" label="Message">
    ///               <label value="Message" />
    ///           </append>
    ///           <append id="DirectedIP" label="DirectedIP">
    ///               <label value="IP address provided with Discover/Connect means discovery of the device.&#xA;Otherwise means connection to the device" />
    ///               <editcontrol type="Combo" />
    ///           </append>
    ///           <append id="StatusMessage" label="StatusMessage">
    ///               <label value="Message" />
    ///           </append>
    ///           <append id="Boomeranged" label="Boomeranged">
    ///               <label value="Flag set by App to indicate it has Boomeranged the command back to platform. It is reset by gadget-engine if/before the command is sent out of the platform." />
    ///               <editcontrol type="Combo" />
    ///           </append>
    ///       </group>
    /// </library>
    /// </summary>
    public class CDiscoveryCmd : CBaseObject, ICmd
    {
        #region SimpleType

        #region Backing Fields
        private bool _SuccessStatus = default;
        public virtual bool SuccessStatus
        {
            get => this._SuccessStatus;
            set
            {
                // Set with no change.
                if (value == this._SuccessStatus)
                {
                    return;
                }

                var isChanged = value;

                if (IsValidSuccessStatus(isChanged) == true)
                {
                    this._SuccessStatus = isChanged;
                }

                OnPropertyChanged(nameof(this.SuccessStatus));
            }
        }

        private byte _Enable = default;
        [MacroEnabled(EMacroControlType.Combo)]
        [System.ComponentModel.DisplayName("Enable")]
        [DisplayType(typeof(EBoolean))]
        public virtual byte Enable
        {
            get => this._Enable;
            set
            {
                // Set with no change.
                if (value == this._Enable)
                {
                    return;
                }

                // The unchanged check runs before clamping: with Enable at 2, assigning 5 passes
                // that check, is clamped to 2, stores the same 2 and still raises a notification.
                // Any value from 3 to 255 ends up as 2.
                var isChanged = value;
                { if (isChanged > 2) { isChanged = 2; } if (isChanged < 0) { isChanged = 0; } };

                if (IsValidEnable(isChanged) == true)
                {
                    this._Enable = isChanged;
                }

                OnPropertyChanged(nameof(this.Enable));
            }
        }

        private ushort _DeviceType = default;
        public virtual ushort DeviceType
        {
            get => this._DeviceType;
            set
            {
                // Set with no change.
                if (value == this._DeviceType)
                {
                    return;
                }

                var isChanged = value;
                { if (isChanged > 65535) { isChanged = 65535; } if (isChanged < 0) { isChanged = 0; } };

                // Every ushort value from 0 through 65535 passes IsValidDeviceType, so any change
                // is stored and notified.
                if (IsValidDeviceType(isChanged) == true)
                {
                    this._DeviceType = isChanged;
                }

                OnPropertyChanged(nameof(this.DeviceType));
            }
        }

        private string _Message = default;
        public virtual string Message
        {
            get => this._Message;
            set
            {
                // Set with no change.
                if (string.Equals(value, this._Message) == true)
                {
                    return;
                }

                var isChanged = value;

                // A null value or one longer than 256 characters is rejected and the old text
                // kept, but the notification below still fires.
                if (IsValidMessage(isChanged) == true)
                {
                    this._Message = isChanged;
                }

                OnPropertyChanged(nameof(this.Message));
            }
        }

        private bool _DirectedIP = default;
        public virtual bool DirectedIP
        {
            get => this._DirectedIP;
            set
            {
                // Set with no change.
                if (value == this._DirectedIP)
                {
                    return;
                }

                var isChanged = value;

                if (IsValidDirectedIP(isChanged) == true)
                {
                    this._DirectedIP = isChanged;
                }

                OnPropertyChanged(nameof(this.DirectedIP));
            }
        }

        private string _StatusMessage = default;
        public virtual string StatusMessage
        {
            get => this._StatusMessage;
            set
            {
                // Set with no change.
                if (string.Equals(value, this._StatusMessage) == true)
                {
                    return;
                }

                var isChanged = value;

                // StatusMessage has a tighter limit than Message: 32 characters pass, while a
                // 33-character text is rejected and the old value kept; the notification below
                // still fires.
                if (IsValidStatusMessage(isChanged) == true)
                {
                    this._StatusMessage = isChanged;
                }

                OnPropertyChanged(nameof(this.StatusMessage));
            }
        }

        private bool _Boomeranged = default;
        public virtual bool Boomeranged
        {
            get => this._Boomeranged;
            set
            {
                // Set with no change.
                if (value == this._Boomeranged)
                {
                    return;
                }

                var isChanged = value;

                if (IsValidBoomeranged(isChanged) == true)
                {
                    this._Boomeranged = isChanged;
                }

                OnPropertyChanged(nameof(this.Boomeranged));
            }
        }
        #endregion


        #region Validation
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool retVal = true;

            // Fails XSD regex format.
            if (successstatus == false && successstatus == true) { retVal = false; }

            return retVal;
        }
        /// <summary>
        /// Accepts 0, 1 and 2, and 3 or above fails. The setter clamps before calling it, so a
        /// value stored through the setter always passes.
        /// </summary>
        protected static bool IsValidEnable(byte enable)
        {
            bool retVal = true;

            // Range Max=2; Min=0; Fraction=0
            if (enable < 0 || enable > 2)
            {
                retVal = false;
            }
            else if (enable % 1 != 0 && enable != 2)
            {
                retVal = false;
            }

            return retVal;
        }
        protected static bool IsValidDeviceType(ushort devicetype)
        {
            bool retVal = true;

            // Range Max=65535; Min=0; Fraction=0
            if (devicetype < 0 || devicetype > 65535)
            {
                retVal = false;
            }
            else if (devicetype % 1 != 0 && devicetype != 65535)
            {
                retVal = false;
            }

            return retVal;
        }
        /// <summary>
        /// Non-null strings of up to 256 characters pass, so the constructor's string.Empty is a
        /// valid start and null is not.
        /// </summary>
        protected static bool IsValidMessage(string message)
        {
            bool retVal = true;

            // Length Max=256; Min=0
            if (message == null || message.Length < 0 || message.Length > 256)
            {
                retVal = false;
            }

            return retVal;
        }
        protected static bool IsValidDirectedIP(bool directedip)
        {
            bool retVal = true;

            // Fails XSD regex format.
            if (directedip == false && directedip == true) { retVal = false; }

            return retVal;
        }
        /// <summary>
        /// Same rule as IsValidMessage with a limit of 32 characters: null fails, and 0 to 32
        /// characters pass.
        /// </summary>
        protected static bool IsValidStatusMessage(string statusmessage)
        {
            bool retVal = true;

            // Length Max=32; Min=0
            if (statusmessage == null || statusmessage.Length < 0 || statusmessage.Length > 32)
            {
                retVal = false;
            }

            return retVal;
        }
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool retVal = true;

            // Fails XSD regex format.
            if (boomeranged == false && boomeranged == true) { retVal = false; }

            return retVal;
        }
        #endregion
        #endregion


        #region Composite Types
        /// <summary>
        /// Created together with the object, so a new command already has a table for
        /// SetDefaultValues and the other members to work on.
        /// </summary>
        private CVTable _VTable = new CVTable();
        public CVTable VTable
        {
            get => this._VTable;
            // Replaces the table reference without an unchanged check or validation, so every
            // assignment, even of the same instance, raises a notification.
            set
            {
                this._VTable = value;
                OnPropertyChanged(nameof(VTable));
            }
        }
        #endregion


        #region ctor
        /// <summary>
        /// Both string fields start null; assigning string.Empty first puts valid values in place
        /// before SetDefaultValues resets the rest and the nested table.
        /// </summary>
        public CDiscoveryCmd() : base()
        {
            this.Message = string.Empty;
            this.StatusMessage = string.Empty;

            // Invoke the default values method at the end of this ctor.
            SetDefaultValues();
        }
        /// <summary>
        /// Defaults a new object through this() and then copies values. The table's contents go in
        /// through VTable.SetValues, so the copy keeps its own CVTable instance instead of taking
        /// the source's reference.
        /// </summary>
        public CDiscoveryCmd(CDiscoveryCmd discoverycmd) : this()
        {
            SetValues(discoverycmd);
        }
        public CDiscoveryCmd(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }
        #endregion


        #region Methods
        /// <summary>
        /// Resets the base part, then each scalar through its setter so only real changes notify,
        /// and finally the nested table in place.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            this.SuccessStatus = false;
            this.Enable = 0;
            this.DeviceType = 0;
            this.Message = "";
            this.DirectedIP = false;
            this.StatusMessage = "";
            this.Boomeranged = false;

            this.VTable.SetDefaultValues();
        }
        /// <summary>
        /// Returns without change when obj is null or not a CDiscoveryCmd. Scalars pass through the
        /// setters, so they are clamped, validated and notified again, and the table contents are
        /// copied into this object's existing VTable.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null || (obj is CDiscoveryCmd newNode) == false) return;

            base.SetValues(newNode);

            this.SuccessStatus = newNode.SuccessStatus;
            this.Enable = newNode.Enable;
            this.DeviceType = newNode.DeviceType;
            this.Message = newNode.Message;
            this.DirectedIP = newNode.DirectedIP;
            this.StatusMessage = newNode.StatusMessage;
            this.Boomeranged = newNode.Boomeranged;

            this.VTable.SetValues(newNode.VTable);
        }
        #endregion


        #region Comparer
        /// <summary>
        /// Needs the same type, equal base state, equal scalars and an equal VTable. String
        /// comparisons are ordinal and case-sensitive, and &amp;&amp; stops at the first
        /// difference.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other is CDiscoveryCmd otherType == false) return false;

            return base.Equals(other) &&
            this.SuccessStatus == otherType.SuccessStatus &&
            this.Enable == otherType.Enable &&
            this.DeviceType == otherType.DeviceType &&
            this.Message == otherType.Message &&
            this.DirectedIP == otherType.DirectedIP &&
            this.StatusMessage == otherType.StatusMessage &&
            this.Boomeranged == otherType.Boomeranged
            && VTable.Equals(otherType.VTable)
            ;
        }
        /// <summary>
        /// Only the base hash is used, so neither the values declared here nor the table change it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Checks the base and the seven scalar fields; the nested VTable is not validated here.
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid() &&
            IsValidSuccessStatus(this.SuccessStatus) &&
            IsValidEnable(this.Enable) &&
            IsValidDeviceType(this.DeviceType) &&
            IsValidMessage(this.Message) &&
            IsValidDirectedIP(this.DirectedIP) &&
            IsValidStatusMessage(this.StatusMessage) &&
            IsValidBoomeranged(this.Boomeranged)
            ;
        }

        // This method was added because GadgetUnitTestCS will not compare two objects if there
        // is an ITable type in the C# object, which Test_Time produces. ValidateValueTypes
        // will not allow Time to be written if ITable's are in the comparer.
        // This method replaces the ITable comparer so that GadgetUnitTestCS can
        // run automation.
        public bool VTableEquals(CVTable other)
        {
            // Performs the same comparison as the last clause of Equals, but against a lone table
            // rather than a whole command.
            return VTable.Equals(other);
        }
        #endregion


        #region ICmd Implementation
        /// <summary>
        /// Goes through the copy constructor, so the clone has its own CVTable filled with this
        /// command's table values.
        /// </summary>
        public ICmd Clone()
        {
            return new CDiscoveryCmd(this);
        }
        /// <summary>
        /// Fixed tag that lets code holding only an ICmd tell this command apart from the other
        /// EPayloadType kinds.
        /// </summary>
        public Constants.EPayloadType PayloadType
        {
            get { return WeldeNor.Constants.EPayloadType.DiscoveryCmd; }
        }
        #endregion


        #region XML
        /// <summary>
        /// Builds a DiscoveryCmd or name_DiscoveryCmd element holding, in order, the base content,
        /// the seven scalar attributes, preserved attributes, the VTable child and preserved
        /// elements. It is appended to rootNode only after all of that succeeds, so a false return
        /// or a caught ArgumentException leaves rootNode unchanged.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) return false;

            bool retVal = true;
            try
            {
                string typeName = "DiscoveryCmd";
                if (string.IsNullOrEmpty(name) == false) typeName = name + "_" + typeName;
                XElement newNode = new XElement(typeName);
                // Kind of a dumb thing to do, but it allows us to onload an array that we saved, and not corrupt the index values.
                newNode.SetAttributeValue("XmlArrayIndex", index);

                // BaseObject
                retVal = base.ToXml(ref newNode);
                if (retVal == false) return retVal;

                // Type
                newNode.SetAttributeValue("SuccessStatus", SuccessStatus);
                newNode.SetAttributeValue("Enable", Enable);
                newNode.SetAttributeValue("DeviceType", DeviceType);
                newNode.SetAttributeValue("Message", Message);
                newNode.SetAttributeValue("DirectedIP", DirectedIP);
                newNode.SetAttributeValue("StatusMessage", StatusMessage);
                newNode.SetAttributeValue("Boomeranged", Boomeranged);

                foreach (var a in this._UnknownAttributes)
                {
                    newNode.SetAttributeValue(a.Name, a.Value);
                }

                // VTable
                if (VTable != null)
                {
                    retVal = VTable.ToXml(ref newNode, "VTable");
                    if (retVal == false) return retVal;
                }

                // Unknown child elements are written after VTable in their stored order, so a
                // later FromXml puts them back into _UnknownNodes.
                foreach (var e in this._UnknownNodes)
                {
                    newNode.Add(e);
                }

                rootNode.Add(newNode);
            }
            catch (System.ArgumentException) { retVal = false; }

            return retVal;
        }
        /// <summary>
        /// Follows the same flow as CDisconnectCmd.FromXml: it clears the unknown lists, reads
        /// attributes into the scalars, then routes child elements to the base or VTable loaders,
        /// returning false at the first loader that fails.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Force load of the namespace, if it isn't yet loaded.
            Constants.InitPropertyTypeMapping();

            // Precheck.
            if (rootNode == null) return false;
            bool retVal = true;

            // Initialize the unknown attributes/nodes queues.
            this._UnknownAttributes.Clear();
            this._UnknownNodes.Clear();

            if (sendNotifications == false) this._SendNotification = false;

            // Read all the Attributes on this Node.
            foreach (var a in rootNode.Attributes())
            {
                switch (a.Name.LocalName)
                {
                    case "SuccessStatus":
                        if (string.IsNullOrEmpty(a.Value) == true || string.IsNullOrWhiteSpace(a.Value) == true) continue;
                        this.SuccessStatus = System.Convert.ToBoolean(a.Value, new CultureInfo("en-US"));
                        break;
                    case "Enable":
                        if (string.IsNullOrEmpty(a.Value) == true || string.IsNullOrWhiteSpace(a.Value) == true) continue;
                        // Text outside 0-255, such as "300", makes Convert.ToByte throw an
                        // OverflowException, and non-numeric text throws a FormatException;
                        // neither is caught here. A value from 3 to 255 loads and is clamped to 2
                        // by the setter.
                        this.Enable = System.Convert.ToByte(a.Value, new CultureInfo("en-US"));
                        break;
                    case "DeviceType":
                        if (string.IsNullOrEmpty(a.Value) == true || string.IsNullOrWhiteSpace(a.Value) == true) continue;
                        // Convert.ToUInt16 accepts 0 to 65535; "70000" throws an OverflowException
                        // that is not caught here.
                        this.DeviceType = System.Convert.ToUInt16(a.Value, new CultureInfo("en-US"));
                        break;
                    case "Message":
                        if (string.IsNullOrEmpty(a.Value) == true || string.IsNullOrWhiteSpace(a.Value) == true) continue;
                        this.Message = System.Convert.ToString(a.Value, new CultureInfo("en-US"));
                        break;
                    case "DirectedIP":
                        if (string.IsNullOrEmpty(a.Value) == true || string.IsNullOrWhiteSpace(a.Value) == true) continue;
                        this.DirectedIP = System.Convert.ToBoolean(a.Value, new CultureInfo("en-US"));
                        break;
                    case "StatusMessage":
                        if (string.IsNullOrEmpty(a.Value) == true || string.IsNullOrWhiteSpace(a.Value) == true) continue;
                        // A status message over 32 characters is read but rejected by the setter,
                        // so the previous value stays.
                        this.StatusMessage = System.Convert.ToString(a.Value, new CultureInfo("en-US"));
                        break;
                    case "Boomeranged":
                        if (string.IsNullOrEmpty(a.Value) == true || string.IsNullOrWhiteSpace(a.Value) == true) continue;
                        this.Boomeranged = System.Convert.ToBoolean(a.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        {
                            if (string.IsNullOrEmpty(a.Value) == true || string.IsNullOrWhiteSpace(a.Value) == true) continue;
                            System.Convert.ToUInt32(a.Value, new CultureInfo("en-US"));
                        }
                        break;

                    default:
                        this._UnknownAttributes.Add(a);
                        break;
                }
            }

            // Read all the Nodes on this Node.
            foreach (XElement n in rootNode.Elements())
            {
                switch (n.Name.LocalName)
                {
                    // Default namespace Type:XML:Base:BaseObject - current typename.
                    case "":
                        retVal = base.FromXml(n, "", isCopy, sendNotifications);
                        if (retVal == false) { return retVal; }
                        break;
                    // Default namespace simple|base type:XML:Base:Object - base class typename.
                    case "_":
                        retVal = base.FromXml(n, "", isCopy, sendNotifications);
                        if (retVal == false) { return retVal; }
                        break;
                    // Defined namespace Type:XML - VTable.
                    case "VTable":
                        retVal = VTable.FromXml(n, "", isCopy, sendNotifications);
                        if (retVal == false) { return retVal; }
                        break;
                    // Defined namespace Type:XML - VTable.
                    case "VTable_VTable":
                        retVal = VTable.FromXml(n, "", isCopy, sendNotifications);
                        if (retVal == false) { return retVal; }
                        break;
                    // Defined namespace simple|base type:XML:Base:BaseObject.
                    case "BaseObject":
                        retVal = base.FromXml(n, "", isCopy, sendNotifications);
                        if (retVal == false) { return retVal; }
                        break;
                    // Defined namespace simple|base type:XML:Base:Object - base class typename.
                    case "BaseObject_BaseObject":
                        retVal = base.FromXml(n, "", isCopy, sendNotifications);
                        if (retVal == false) { return retVal; }
                        break;

                    // Any element not matched above is kept as is for ToXml to append after the
                    // table.
                    default:
                        this._UnknownNodes.Add(n);
                        break;
                }
            }

            // Send property change notifications for this object if all values were set.
            if (sendNotifications == false)
            {
                // Restores notifications and raises one change named after the class; an earlier
                // false return skips this, leaving notifications muted.
                this._SendNotification = true;
                OnPropertyChanged(nameof(CDiscoveryCmd));
            }

            return retVal;
        }
        #endregion


        #region ToString
        /// <summary>
        /// Builds a multi-line summary of the main scalars, VTable.Port and each field of the first
        /// device entry. It reads VTable.VTableDevice[0] directly, so the table and an entry at
        /// index 0 must exist when it is called.
        /// </summary>
        public override string ToString()
        {
            string newline = Environment.NewLine;

            string retVal =
                $"DeviceType={this.DeviceType} " +
                $"DirectedIP={this.DirectedIP} " +
                $"Enable={this.Enable} " +
                $"Message={this.Message}{newline}" +
                $"SuccessStatus={this.SuccessStatus} " +
                $"VTable.Port={this.VTable.Port}{newline}" +
                $"VTable.VTableDevice[0].Date={this.VTable.VTableDevice[0].Date} " +
                $"VTable.VTableDevice[0].FamilyID={this.VTable.VTableDevice[0].FamilyID}{newline}" +
                $"VTable.VTableDevice[0].IPAddress={this.VTable.VTableDevice[0].IPAddress} " +
                $"VTable.VTableDevice[0].IsAvailable={this.VTable.VTableDevice[0].IsAvailable} " +
                $"{newline}" +
                $"VTable.VTableDevice[0].LocateLED={this.VTable.VTableDevice[0].LocateLED} " +
                $"VTable.VTableDevice[0].LongDistancePlink={this.VTable.VTableDevice[0].LongDistancePlink}{newline}" +
                $" VTable.VTableDevice[0].Name={this.VTable.VTableDevice[0].Name} " +
                $"VTable.VTableDevice[0].SerialNumber={this.VTable.VTableDevice[0].SerialNumber} " +
                $"{newline}" +
                $"VTable.VTableDevice[0].VirtualDID={this.VTable.VTableDevice[0].VirtualDID}" +
                $"{newline}";

            return retVal;
        }
        #endregion
    }
}
