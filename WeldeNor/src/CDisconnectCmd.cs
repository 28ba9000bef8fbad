/*
 * Represents a disconnect command with a success flag, a message of at most 256 characters and a
 * boomeranged flag, and lets it be defaulted, copied, compared, validated and round-tripped
 * through XML. Each property setter returns early on an unchanged value, stores the new value only
 * if its IsValid check passes, and then raises a property-changed notification. FromXml fills the
 * properties from attributes and passes base-class child elements to CBaseObject. Anything it does
 * not recognise goes into the inherited _UnknownAttributes and _UnknownNodes lists, which ToXml
 * writes back, so a load followed by a save keeps content this class does not model.
 */
using System;
using System.Xml.Linq;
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
    ///         default_group="DisconnectCmd">
    /// </summary>
    public class CDisconnectCmd : CBaseObject, ICmd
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

        private string _Message = default;
        public virtual string Message
        {
            get => this._Message;
            // string.Equals here is ordinal and case-sensitive and treats two nulls as equal, so
            // assigning the current text, including null when the field is null, returns before
            // validation or notification.
            set
            {
                // Set with no change.
                if (string.Equals(value, this._Message) == true)
                {
                    return;
                }

                var isChanged = value;

                // A null value or one longer than 256 characters fails IsValidMessage, so _Message
                // keeps its old text; the notification below is raised anyway, so listeners must
                // read the property back rather than assume the new text was taken.
                if (IsValidMessage(isChanged) == true)
                {
                    this._Message = isChanged;
                }

                OnPropertyChanged(nameof(this.Message));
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
        /// Accepts any non-null string of 0 to 256 characters: 256 passes, 257 fails, and null
        /// fails, so the constructor's string.Empty is a valid starting value while the field's
        /// initial null is not.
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
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool retVal = true;

            // Fails XSD regex format.
            if (boomeranged == false && boomeranged == true) { retVal = false; }

            return retVal;
        }
        #endregion
        #endregion

        #region ctor
        /// <summary>
        /// _Message starts as null; assigning string.Empty first gives it a valid value before
        /// SetDefaultValues runs, and that method's "" then matches and changes nothing.
        /// </summary>
        public CDisconnectCmd() : base()
        {
            this.Message = string.Empty;

            // Invoke the default values method at the end of this ctor.
            SetDefaultValues();
        }
        /// <summary>
        /// Builds defaults through this() and then overwrites them with the other command's values;
        /// SetValues ignores a null argument, so passing null yields a plain defaulted command.
        /// </summary>
        public CDisconnectCmd(CDisconnectCmd disconnectcmd) : this()
        {
            SetValues(disconnectcmd);
        }
        /// <summary>
        /// Builds defaults and then loads from rootNode with notifications on; the bool returned by
        /// FromXml is discarded, so a failed load keeps whatever was set before the failure.
        /// </summary>
        public CDisconnectCmd(ref XElement rootNode, string name = "") : this()
        {
            FromXml(rootNode, name);
        }
        #endregion


        #region Methods
        /// <summary>
        /// Resets the base part first, then each property through its setter, so only properties
        /// that actually change raise a notification.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            this.SuccessStatus = false;
            this.Message = "";
            this.Boomeranged = false;
        }
        /// <summary>
        /// Does nothing when obj is null or not a CDisconnectCmd. Values go through the setters, so
        /// they are validated and notified one by one.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null || (obj is CDisconnectCmd newNode) == false) return;

            base.SetValues(newNode);

            this.SuccessStatus = newNode.SuccessStatus;
            this.Message = newNode.Message;
            this.Boomeranged = newNode.Boomeranged;
        }
        #endregion


        #region Comparer
        /// <summary>
        /// Requires the same type, equal base state and equal values; Message uses ==, which is
        /// ordinal and case-sensitive, so "Done" and "done" differ.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other is CDisconnectCmd otherType == false) return false;

            return base.Equals(other) &&
            this.SuccessStatus == otherType.SuccessStatus &&
            this.Message == otherType.Message &&
            this.Boomeranged == otherType.Boomeranged
            ;
        }
        /// <summary>
        /// Uses only the base hash, so changing SuccessStatus, Message or Boomeranged never changes
        /// the result.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Combines the base check with each field check; &amp;&amp; stops at the first failure, so
        /// later checks are skipped.
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid() &&
            IsValidSuccessStatus(this.SuccessStatus) &&
            IsValidMessage(this.Message) &&
            IsValidBoomeranged(this.Boomeranged)
            ;
        }
        #endregion


        #region ICmd Implementation
        /// <summary>
        /// Returns a new CDisconnectCmd built by the copy constructor, which defaults it and then
        /// copies this command's values into it.
        /// </summary>
        public ICmd Clone()
        {
            return new CDisconnectCmd(this);
        }
        /// <summary>
        /// Fixed tag that lets code holding only an ICmd tell this command apart from the other
        /// EPayloadType kinds.
        /// </summary>
        public Constants.EPayloadType PayloadType
        {
            get { return WeldeNor.Constants.EPayloadType.DisconnectCmd; }
        }
        #endregion


        #region XML
        /// <summary>
        /// Builds an element named DisconnectCmd, or name_DisconnectCmd when a name is given (name
        /// "Last" gives "Last_DisconnectCmd"), and appends it to rootNode only as the last step, so
        /// an early false return leaves rootNode unchanged. Returns false for a null rootNode, a
        /// failing base write or an ArgumentException; other exceptions propagate.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) return false;

            bool retVal = true;
            try
            {
                string typeName = "DisconnectCmd";
                if (string.IsNullOrEmpty(name) == false) typeName = name + "_" + typeName;
                XElement newNode = new XElement(typeName);
                // Kind of a dumb thing to do, but it allows us to onload an array that we saved, and not corrupt the index values.
                newNode.SetAttributeValue("XmlArrayIndex", index);

                // BaseObject
                retVal = base.ToXml(ref newNode);
                if (retVal == false) return retVal;

                // Type
                newNode.SetAttributeValue("SuccessStatus", SuccessStatus);
                newNode.SetAttributeValue("Message", Message);
                // Booleans are written by LINQ to XML as lowercase true or false, which
                // Convert.ToBoolean in FromXml reads back.
                newNode.SetAttributeValue("Boomeranged", Boomeranged);

                // Attributes and elements kept by the last FromXml are written after the known
                // ones, so a load and save keeps them.
                foreach (var a in this._UnknownAttributes)
                {
                    newNode.SetAttributeValue(a.Name, a.Value);
                }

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
        /// Clears the unknown-content lists, reads this node's attributes into the properties and
        /// then routes child elements, returning false on a null node or as soon as a base load
        /// fails. With sendNotifications false, per-property notifications are muted during the
        /// load and replaced by one notification at the end.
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
                        // Empty or whitespace-only values are skipped with continue, keeping the
                        // current value; any other text that is not true or false in some letter
                        // case makes Convert.ToBoolean throw a FormatException, which this method
                        // does not catch.
                        if (string.IsNullOrEmpty(a.Value) == true || string.IsNullOrWhiteSpace(a.Value) == true) continue;
                        this.SuccessStatus = System.Convert.ToBoolean(a.Value, new CultureInfo("en-US"));
                        break;
                    case "Message":
                        if (string.IsNullOrEmpty(a.Value) == true || string.IsNullOrWhiteSpace(a.Value) == true) continue;
                        // The text is taken as is; one longer than 256 characters is rejected by
                        // the setter and the previous message stays. An empty attribute is
                        // skipped, so it cannot clear a non-empty message.
                        this.Message = System.Convert.ToString(a.Value, new CultureInfo("en-US"));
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
                // Each of the four base-object spellings goes to CBaseObject.FromXml; any other
                // child element is kept in _UnknownNodes for ToXml.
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

                    default:
                        this._UnknownNodes.Add(n);
                        break;
                }
            }

            // Send property change notifications for this object if all values were set.
            if (sendNotifications == false)
            {
                // Restores notifications and raises one change named after the class so listeners
                // refresh once; an earlier false return skips this, leaving notifications muted.
                this._SendNotification = true;
                OnPropertyChanged(nameof(CDisconnectCmd));
            }

            return retVal;
        }
        #endregion
    }
}
