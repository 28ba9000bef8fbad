/*
 * Holds an update-macro command: a success flag, a message of at most 256 characters, a boomerang
 * flag, an ordered array of CCommand entries and a room location, and converts it to and from XML.
 * The property setters check values through the static validators and raise change notifications.
 * SetDefaultValues, SetValues and the constructors reset or copy every field through those
 * setters. ToXml writes one element holding scalar attributes, a _CommandsCount attribute, a
 * Commands wrapper of entries and a nested location, and writes back any attributes and nodes it
 * did not recognise. FromXml reads all attributes before any child element, so the count is known
 * when the Commands element is parsed. It can also hold back notifications during the load and
 * turns them back on when it fails.
 */
using WeldeNor;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace WeldeNor
{
    /// <summary>
    /// Command payload sent under the UpdateMacroCmd payload type; base fields, equality and XML
    /// handling are extended from CBaseObject, and copies are made through the copy constructor.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification = "Reviewed. Suppression is OK here.")]
    public class CUpdateMacroCmd : CBaseObject, ICmd
    {
        private bool _SuccessStatus;
        private string _Message;
        private bool _Boomeranged;
        private CCommand[] _Commands;
        /// <summary>
        /// Tracks the length of _Commands; the Commands setter keeps the two in step, and FromXml
        /// sets it from the _CommandsCount attribute before resizing the array to match.
        /// </summary>
        private uint _CommandsCount;
        /// <summary>
        /// Created with the object so SetDefaultValues, SetValues and FromXml can work on it in
        /// place; only the property setter can replace it.
        /// </summary>
        private CLocationID _MacroRoomLocationID = new CLocationID();

       

        #region Constructors
        public CUpdateMacroCmd()
            : base()
        {
            Message = string.Empty;

            _CommandsCount = 0;
            Commands = new CCommand[_CommandsCount];

            // Every constructor ends up here, and the copy and XML constructors chain through this
            // one, so both start from defaults before copying or parsing.
            SetDefaultValues();
        }

        public CUpdateMacroCmd(CUpdateMacroCmd updatemacrocmd) : this()
        {
            SetValues(updatemacrocmd);
        }

        public CUpdateMacroCmd(ref XElement rootNode, string name = "") : this()
        {
            // Parsing runs on top of the defaults, so attributes or elements missing from the XML
            // keep their default values.
            FromXml(rootNode, name);
        }

        #endregion

       

        #region Property Implementations
        public virtual bool SuccessStatus
        {
            get
            {
                return _SuccessStatus;
            }
            set
            {
                // Assigning the current value returns early with no notification; a value the
                // validator rejects is not stored, yet the notification below still fires.
                if (value == _SuccessStatus)
                    return;
                bool tmp = value;
                if (IsValidSuccessStatus(tmp) == true)
                    _SuccessStatus = tmp;
                OnPropertyChanged("SuccessStatus");
            }
        }

        public virtual string Message
        {
            get
            {
                return _Message;
            }
            set
            {
                if (value == _Message)
                    return;
                string tmp = value;
                // A null message or one longer than 256 characters is refused, so the old text
                // stays while a change is still announced.
                if (IsValidMessage(tmp) == true)
                    _Message = tmp;
                OnPropertyChanged("Message");
            }
        }

        public virtual bool Boomeranged
        {
            get
            {
                return _Boomeranged;
            }
            set
            {
                if (value == _Boomeranged)
                    return;
                bool tmp = value;
                if (IsValidBoomeranged(tmp) == true)
                    _Boomeranged = tmp;
                OnPropertyChanged("Boomeranged");
            }
        }

        public CCommand[] Commands
        {
            get { return _Commands; }
            set
            {
                // A null array is ignored, so Commands stays non-null after construction;
                // assigning a 4-element array also sets _CommandsCount to 4.
                if (value == null) return;
                _Commands = value;
                _CommandsCount = (uint)value.Length;
                OnPropertyChanged("Commands");
            }
        }

        public CLocationID MacroRoomLocationID
        {
            get
            {
                return _MacroRoomLocationID;
            }
            set
            {
               // Unlike the scalar setters there is no validation here; ToXml skips a null
               // location.
               _MacroRoomLocationID = value;
                OnPropertyChanged("MacroRoomLocationID");
            }
        }
        #endregion

        #region ICollection Implementations
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            SuccessStatus = false;
            Message = "";
            Boomeranged = false;
            // With the count at zero the array is empty and the loop body never runs.
            _CommandsCount = 0;
            Commands = new CCommand[_CommandsCount];
            for (int i = 0; i < _Commands.Length; i++)
            {
                Commands[i] = new CCommand();
                Commands[i].SetDefaultValues();
                Commands[i].ObjectIndex = (uint)i;
            }
            // Resets the existing location object in place instead of replacing it.
            MacroRoomLocationID.SetDefaultValues();
        }

        public override void SetValues(CBaseObject obj)
        {
            if (obj == null) return;
            // An object of any other type is ignored, and this instance is left fully unchanged,
            // base fields included.
            if ((obj as CUpdateMacroCmd) == null) return;
            CUpdateMacroCmd src = (obj as CUpdateMacroCmd);
            base.SetValues(src);
            SuccessStatus = src.SuccessStatus;
            Message = src.Message;
            Boomeranged = src.Boomeranged;
            // A new array of new CCommand objects is built, one per source entry, so the two
            // objects never share an array.
            Commands = new CCommand[src.Commands.Length];
            for (int i = 0; i < Commands.Length; i++)
            {
                Commands[i] = new CCommand(src.Commands[i]);
            }
            // Values go into this object's own location instance instead of sharing the source's.
            MacroRoomLocationID.SetValues(src.MacroRoomLocationID);
        }

        public override bool Equals(object other)
        {
            if (other == null) return false;
            CUpdateMacroCmd o = other as CUpdateMacroCmd;
            if (o == null) return false;
            // CommandsEquals compares entries position by position, so the same commands in a
            // different order are not equal.
            return (base.Equals(other)
                && (SuccessStatus == o.SuccessStatus)
                && (Message == o.Message)
                && (Boomeranged == o.Boomeranged)
                && CommandsEquals(o._Commands)
                && MacroRoomLocationID.Equals(o.MacroRoomLocationID)
                );
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            // Only base state and the three scalar properties are checked; Commands and
            // MacroRoomLocationID do not affect validity.
            return (base.IsValid()
                && IsValidSuccessStatus(SuccessStatus)
                && IsValidMessage(Message)
                && IsValidBoomeranged(Boomeranged)
                );
        }

        public ICmd Clone()
        {
            // Goes through the copy constructor, so the clone gets its own Commands array and
            // location values.
            return new CUpdateMacroCmd(this);
        }
        #endregion

        #region ICmd Members
        /// <summary>
        /// Fixed tag that marks this class as the UpdateMacroCmd payload.
        /// </summary>
        public Constants.EPayloadType PayloadType { get { return Constants.EPayloadType.UpdateMacroCmd; } }
        #endregion

        #region IXmlSerializable Implementations
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) return false;
            bool retVal;
            try
            {
                // The element is named UpdateMacroCmd, or gets a prefix and underscore when a name
                // is given: name "Reply" gives Reply_UpdateMacroCmd.
                XElement thisNode = new XElement((string.IsNullOrEmpty(name)) ? ("UpdateMacroCmd") : (name + "_" + "UpdateMacroCmd"));
                thisNode.SetAttributeValue("XmlArrayIndex", index);

                // Base fields go onto this same element; if this write or any nested write below
                // fails, the method returns false before thisNode is added to rootNode.
                retVal = base.ToXml(ref thisNode);
                if (retVal == false) return false;

                thisNode.SetAttributeValue("SuccessStatus", SuccessStatus);
                thisNode.SetAttributeValue("Message", Message);
                thisNode.SetAttributeValue("Boomeranged", Boomeranged);
                // Attributes that FromXml did not recognise are written back, so a read followed
                // by a write keeps them.
                foreach (var attribute in _UnknownAttributes)
                    thisNode.SetAttributeValue(attribute.Name, attribute.Value);
                // Written even when zero; the Commands wrapper is only added when the count is
                // above zero.
                thisNode.SetAttributeValue("_CommandsCount", _CommandsCount);
                if (_CommandsCount > 0)
                {
                    XElement thisElement = new XElement("Commands");
                    for (uint i = 0; i < _CommandsCount; i++)
                    {
                        if (Commands[i] != null)
                        {
                            // Each entry gets the name Commands and its position i as its index;
                            // FromXml puts entries back into slots using their XmlArrayIndex
                            // attribute.
                            retVal = Commands[i].ToXml(ref thisElement, "Commands", i);
                            if (retVal == false) return false;
                        }
                    }
                    thisNode.Add(thisElement);
                }
                if (MacroRoomLocationID != null)
                {
                    retVal = MacroRoomLocationID.ToXml(ref thisNode, "MacroRoomLocationID");
                    if (retVal == false) return false;
                }

                // Unrecognised child elements kept by FromXml are appended after the known
                // content.
                foreach (var node in _UnknownNodes)
                    thisNode.Add(node);
                rootNode.Add(thisNode);
            }
            catch (ArgumentException)
            {
                // An ArgumentException raised while the element is being built gives false;
                // thisNode has not been attached at that point.
                retVal = false;
            }
            return retVal;
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Runs before the null check, so the mapping is prepared even when the call then
            // returns false.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) return false;
            bool retVal = true;
            uint arrayIndex = 0;
            // Leftovers from an earlier read are cleared so only this element's unknown content is
            // carried forward.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // Clears _SendNotification for the length of the load; it is turned back on at the end
            // or by RestoreNotificationAndFail.
            if (!sendNotifications)
                _SendNotification = false;
            foreach (var attribute in rootNode.Attributes())
            {
                var localName = attribute.Name.LocalName;
                switch (localName)
                {
                    case "SuccessStatus":
                    {
                        // A blank value skips to the next attribute and leaves the property as it
                        // is; text that is not a boolean makes Convert.ToBoolean throw.
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        SuccessStatus = Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    }
                    case "Message":
                    {
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        Message = Convert.ToString(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    }
                    case "Boomeranged":
                    {
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        Boomeranged = Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    }
                    case "_CommandsCount":
                    {
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        // All attributes are handled before any child element, so this count is in
                        // place when the Commands element is checked below.
                        _CommandsCount = Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    }
                    case "XmlArrayIndex":
                    {
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        arrayIndex = Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    }
                    default:
                    {
                        _UnknownAttributes.Add(attribute);
                        break;
                    }
                }
            }
            foreach (var node in rootNode.Elements())
            {
                // Only child elements are read; text and comment nodes are skipped.
                var subNode = node;
                switch (subNode.Name.LocalName)
                {
                    case "":
                    case "_":
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                    {
                        // Base-class content can appear under any of these four names; each goes
                        // to base.FromXml.
                        retVal = base.FromXml(subNode, "", isCopy, sendNotifications);
                        if (retVal == false) return RestoreNotificationAndFail(sendNotifications);
                        break;
                    }
                    case "Commands":
                    case "Commands_Command":
                    {
                            // Fails when the XML declares more entries than the wrapper holds, as
                            // with _CommandsCount 3 and two children; extra children pass this
                            // check.
                            if ((long)_CommandsCount > subNode.Elements().LongCount())
                                return RestoreNotificationAndFail(sendNotifications);
                            // The array is replaced only when its length differs; with a matching
                            // length, existing entries are parsed in place.
                            if (Commands.Length != (long)_CommandsCount)
                                Commands = new CCommand[_CommandsCount];
                            foreach (var element in subNode.Elements())
                            {
                                var node1 = element;
                                switch (node1.Name.LocalName)
                                {
                                    case "Commands":
                                    case "Commands_Command":
                                    {
                                        // Each entry's XmlArrayIndex picks its slot, so entries
                                        // may come in any order; an index at or beyond the length
                                        // fails the load, as with index 2 and a count of 2.
                                        arrayIndex = Convert.ToUInt32(node1.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                                        if (arrayIndex >= (uint)Commands.Length)
                                            return RestoreNotificationAndFail(sendNotifications);
                                        // Slots left empty by a new array get a fresh CCommand
                                        // before parsing.
                                        if (Commands[arrayIndex] == null)
                                            Commands[arrayIndex] = new CCommand();
                                        retVal = Commands[arrayIndex].FromXml(node1, "", isCopy, sendNotifications);
                                        if (retVal == false) return RestoreNotificationAndFail(sendNotifications);
                                        break;
                                    }
                                    default:
                                    {
                                        _UnknownNodes.Add(node);
                                        break;
                                    }
                                }
                            }
                            break;
                    }
                    case "MacroRoomLocationID":
                    case "MacroRoomLocationID_LocationID":
                    {
                        retVal = MacroRoomLocationID.FromXml(subNode, "", isCopy, sendNotifications);
                        if (retVal == false) return RestoreNotificationAndFail(sendNotifications);
                        break;
                    }
                    default:
                    {
                        _UnknownNodes.Add(node);
                        break;
                    }
                }
            }
            // After a successful quiet load, notifications are turned back on and one
            // CUpdateMacroCmd notification is sent in place of the ones held back.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CUpdateMacroCmd");
            }
            return retVal;
        }
        #endregion

        #region Validation methods
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool isValid = true;
            // Both branches leave isValid true, so either bool passes and the setter never refuses
            // a value.
            if (!successstatus)
            {
                if (successstatus != false)
                    isValid = false;
            }
            return isValid;
        }

        protected static bool IsValidMessage(string message)
        {
            bool isValid = true;

            // Accepts any non-null string up to 256 characters; a 257-character message fails.
            if (message == null || message.Length < 0 || message.Length > 256) return false;
            return isValid;
        }

        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool isValid = true;
            // As with SuccessStatus, both branches leave isValid true.
            if (!boomeranged)
            {
                if (boomeranged != false)
                    isValid = false;
            }
            return isValid;
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Shared exit for failed reads: turns notifications back on if this call turned them off,
        /// then returns false without sending a notification.
        /// </summary>
        private bool RestoreNotificationAndFail(bool sendNotifications)
        {
            if (!sendNotifications)
                _SendNotification = true;
            return false;
        }

        /// <summary>
        /// Creates _CommandsCount fresh CCommand objects and writes the field directly, so no
        /// Commands notification is sent.
        /// </summary>
        private void SetCommandsArray()
        {
            _Commands = new CCommand[_CommandsCount];
            for (long i = 0; i < _CommandsCount; i++)
            {
                _Commands[i] = new CCommand();
            }
        }

        public bool CommandsEquals(CCommand[] other)
        {
            bool retVal = true;
            // A null array or one of a different length is unequal; two empty arrays are equal
            // because the loop never runs and retVal stays true.
            if (other == null || Commands.Length != other.Length) return false;
            for (int i = 0; i < other.Length; i++)
            {
                // Stops at the first mismatch: with three entries differing at index 1, index 2 is
                // never compared.
                retVal = Commands[i].Equals(other[i]);
                if (!retVal) break;
            }
            return retVal;
        }

        public bool MacroRoomLocationIDEquals(CLocationID other)
        {
                // Delegates to CLocationID.Equals on the current location.
                return this.MacroRoomLocationID.Equals(other);
        }
        #endregion
    }
}
