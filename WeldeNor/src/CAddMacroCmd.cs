/*
 * Holds a command payload made of a success flag, a message, a boomerang flag, a CMacro and a room
 * location ID, and converts it to and from XML. Setters validate and notify, while
 * SetDefaultValues and SetValues reset or copy into the existing Macro and RoomLocationID objects
 * rather than replacing them. ToXml writes the scalars as attributes and the two objects as child
 * elements. FromXml reads them back and keeps any attribute or element it does not recognise, so
 * that ToXml can write it out again. A copy-mode read leaves RoomLocationID untouched.
 */
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;
using System;

namespace WeldeNor
{
    public class CAddMacroCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        #region Member Fields
        private bool _SuccessStatus = false;
        private string _Message;
        private bool _Boomeranged = false;
        private CMacro _Macro = new CMacro();
        private CLocationID _RoomLocationID = new CLocationID();
        #endregion Member Fields

        #region Initialization
        public CAddMacroCmd()
        {
            // Set before SetDefaultValues so the field holds an empty string rather than null,
            // which IsValidMessage would reject.
            Message = string.Empty;
            SetDefaultValues();
        } // end of CAddMacroCmd

        public CAddMacroCmd(CAddMacroCmd addmacrocmd)
            : this()
        {
            SetValues(addmacrocmd);
        } // end of CAddMacroCmd

        public CAddMacroCmd(ref XElement rootNode, string name = "")
            : this()
        {
            // Writes the freshly defaulted object into rootNode as a new child element. rootNode
            // is not read.
            ToXml(ref rootNode, name);
        } // end of CAddMacroCmd
        #endregion Initialization

        #region Properties
        public virtual bool SuccessStatus
        {
            get => _SuccessStatus;
            set
            {
                // Assigning the current value returns here without raising an event.
                if (value == _SuccessStatus) return;

                var objectAsType = value;
                if (IsValidSuccessStatus(objectAsType))
                {
                    _SuccessStatus = objectAsType;
                }

                // Raised even when validation refused the value, so an event can arrive while the
                // stored value is unchanged.
                OnPropertyChanged(nameof(SuccessStatus));
            }
        } // end of SuccessStatus

        public virtual string Message
        {
            get => _Message;
            set
            {
                if (value == _Message) return;

                var objectAsType = value;
                if (IsValidMessage(objectAsType))
                {
                    _Message = objectAsType;
                }

                // For example, a 300-character message fails validation, so the old text is kept,
                // and this event still fires.
                OnPropertyChanged(nameof(Message));
            }
        } // end of Message

        public virtual bool Boomeranged
        {
            get => _Boomeranged;
            set
            {
                if (value == _Boomeranged) return;

                var objectAsType = value;
                if (IsValidBoomeranged(objectAsType))
                {
                    _Boomeranged = objectAsType;
                }

                // Raised whether or not the value passed IsValidBoomeranged.
                OnPropertyChanged(nameof(Boomeranged));
            }
        } // end of Boomeranged

        public CMacro Macro
        {
            get => _Macro;
            set
            {
                // There is no null check or validation here. ToXml skips a null Macro and writes
                // no Macro child.
                _Macro = value; OnPropertyChanged(nameof(Macro));
            }
        } // end of Macro

        public CLocationID RoomLocationID
        {
            get => _RoomLocationID;
            set
            {
                // Also unchecked. A null value is left out of the XML by ToXml.
                _RoomLocationID = value; OnPropertyChanged(nameof(RoomLocationID));
            }
        } // end of RoomLocationID
        #endregion Properties

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            // Reset through the setters, which raise events only for values that actually change.
            SuccessStatus = false;
            Message = "";
            Boomeranged = false;
            // Macro and RoomLocationID are reset in place, so other references to these objects
            // see the defaults.
            Macro.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
        } // end of SetDefaultValues

        public override void SetValues(CBaseObject obj)
        {
            // Input that is not a CAddMacroCmd, including null, leaves this object unchanged.
            if (obj is null or not CAddMacroCmd) return;

            var copyObj = (CAddMacroCmd)obj;
            base.SetValues(copyObj);
            SuccessStatus = copyObj.SuccessStatus;
            Message = copyObj.Message;
            Boomeranged = copyObj.Boomeranged;
            // Values are copied into this object's own Macro and RoomLocationID instances, so the
            // source's objects are not shared.
            Macro.SetValues(copyObj.Macro);
            RoomLocationID.SetValues(copyObj.RoomLocationID);
        } // end of SetValues

        public override bool Equals(object other)
        {
            var otherObj = other as CAddMacroCmd;
            if (otherObj == null) return false;

            // Compares the base part, the three scalars, then Macro and RoomLocationID through
            // their own Equals.
            return base.Equals(other)
                && SuccessStatus == otherObj.SuccessStatus
                && Message == otherObj.Message
                && Boomeranged == otherObj.Boomeranged
                && this.Macro.Equals(otherObj.Macro)
                && this.RoomLocationID.Equals(otherObj.RoomLocationID);
        } // end of Equals

        public override int GetHashCode()
        {
            // Hashes only the base part, so objects that differ only in these fields share a hash
            // code.
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            // The checks are joined with AND. The bool checks always pass, so the result rests on
            // the base part and the message.
            return base.IsValid()
                && IsValidSuccessStatus(SuccessStatus)
                && IsValidMessage(Message)
                && IsValidBoomeranged(Boomeranged)
;
        } // end of IsValid

        #region ICmd
        public ICmd Clone()
        {
            // Builds the copy through the copy constructor, which fills it with SetValues.
            return new CAddMacroCmd(this);
        }

        public Constants.EPayloadType PayloadType => Constants.EPayloadType.AddMacroCmd;
        #endregion IBaseObject

        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (null == rootNode) return false;

            var returnResult = false;
            try
            {
                // With no name the element is AddMacroCmd. A name such as "X" gives X_AddMacroCmd.
                var childNode = new XElement((string.IsNullOrEmpty(name) ? "AddMacroCmd" : name + "_AddMacroCmd"));
                childNode.SetAttributeValue("XmlArrayIndex", index);
                // The base part is written first. A failure here or below returns before childNode
                // is attached, so rootNode stays unchanged.
                returnResult = base.ToXml(ref childNode);
                if (!returnResult) return returnResult;

                childNode.SetAttributeValue("SuccessStatus", SuccessStatus);
                childNode.SetAttributeValue("Message", Message);
                childNode.SetAttributeValue("Boomeranged", Boomeranged);
                // Attributes that the last FromXml did not recognise are written back, so a round
                // trip keeps them.
                foreach (var unknownAttribute in _UnknownAttributes)
                {
                    childNode.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value);
                }

                if (Macro != null)
                {
                    // Written under the name Macro. FromXml accepts either Macro or Macro_Macro
                    // for this element.
                    returnResult = Macro.ToXml(ref childNode, "Macro");
                    if (!returnResult) return returnResult;
                }

                if (RoomLocationID != null)
                {
                    returnResult = RoomLocationID.ToXml(ref childNode, "RoomLocationID");
                    if (!returnResult) return returnResult;
                }

                foreach (var unknownNode in _UnknownNodes)
                {
                    childNode.Add(unknownNode);
                }
                // Attached only after every part was written successfully.
                rootNode.Add(childNode);
            }
            catch (ArgumentException)
            {
                // An ArgumentException raised while building the XML turns into a false result.
                returnResult = false;
            }

            return returnResult;
        } // end of ToXml

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (null == rootNode) return false;

            var returnResult = true;
            // Cleared so that a repeated read does not keep unknown parts left over from an
            // earlier one.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            if (!sendNotifications)
            {
                // When the caller asks for no notifications, the flag is cleared for the duration
                // of the parse.
                _SendNotification = false;
            }
            foreach (var attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case "SuccessStatus":
                        // Blank or whitespace-only values are skipped and the current value is
                        // kept.
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                        {
                            break;
                        }

                        // Convert.ToBoolean accepts "True" or "False" in any letter case. Other
                        // text throws FormatException, which is not caught here.
                        SuccessStatus = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "Message":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                        {
                            break;
                        }

                        Message = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "Boomeranged":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                        {
                            break;
                        }

                        Boomeranged = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                        {
                            break;
                        }

                        var tmpArrayIndex = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        _UnknownAttributes.Add(attribute);
                        break;
                }
            }
            foreach (var node in rootNode.Elements())
            {
                // Elements() yields element nodes only, so text and comment nodes are skipped.
                var element = node;
                switch (element.Name.LocalName)
                {
                    case "Macro":
                    case "Macro_Macro":
                        // Parsed into the existing Macro object, so any reference to it sees the
                        // new values.
                        returnResult = Macro.FromXml(element, "", isCopy, sendNotifications);
                        if (!returnResult) return returnResult;

                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        // In copy mode the room location element is skipped, so the object keeps
                        // its current RoomLocationID.
                        if (isCopy) break;
                        returnResult = RoomLocationID.FromXml(element, "", isCopy, sendNotifications);
                        if (!returnResult) return returnResult;

                        break;
                    case "":
                    case "_":
                    case "BaseObject_BaseObject":
                    case "BaseObject":
                        // The base part can arrive under any of these four names, and base.FromXml
                        // parses it.
                        returnResult = base.FromXml(element, "", isCopy, sendNotifications);
                        if (!returnResult) return returnResult;

                        break;
                    default:
                        // Unrecognised elements are kept and appended again by ToXml.
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                // Notifications are switched back on and one event for the whole object replaces
                // the per-property ones.
                OnPropertyChanged("CAddMacroCmd");
            }

            return returnResult;
        } // end of FromXml

        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            // Every bool passes, so this check always returns true.
            var returnResult = true;

            if ((successstatus == false) || (successstatus == true))
            {
            }
            else
            {
                returnResult = false;
            }

            return returnResult;
        } // end of IsValidSuccessStatus

        protected static bool IsValidMessage(string message)
        {
            var returnResult = true;

            // Null, or more than 256 characters, is invalid. For example, 256 characters pass, 257
            // fail, and the empty string passes.
            if (((message == null)
                || (message.Length < 0)
                || (message.Length > 256)))
            {
                returnResult = false;
            }

            return returnResult;
        } // end of IsValidMessage

        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            var returnResult = true;

            // As with SuccessStatus, every bool passes.
            if ((boomeranged == false) || (boomeranged == true))
            {
            }
            else
            {
                returnResult = false;
            }

            return returnResult;
        } // end of IsValidBoomeranged

        #region Array Helper Methods

        #endregion Array Helper Methods

        #region Macro Equals
        public bool MacroEquals(CMacro other)
        {
            return this.Macro.Equals(other);
        } // end of MacroEquals
        #endregion Macro Equals

        #region RoomLocationID Equals
        public bool RoomLocationIDEquals(CLocationID other)
        {
            return this.RoomLocationID.Equals(other);
        } // end of RoomLocationIDEquals
        #endregion RoomLocationID Equals
    } // end of CAddMacroCmd
}
