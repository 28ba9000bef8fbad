/*
 * Holds a command payload made of a success flag, a message, a boomerang flag, one group location
 * ID and an array of member location IDs, and converts it to and from XML. Property setters
 * validate and notify, while SetDefaultValues, SetValues and the copy constructor reset or copy
 * every part. ToXml writes the member count as an attribute, and FromXml handles all attributes
 * before any child element, so the count sizes the array before the member nodes are placed by
 * their XmlArrayIndex. Attributes and elements that FromXml does not recognise are kept and
 * written back by ToXml.
 */
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System;

namespace WeldeNor
{
    public class CAddGroupMembersCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        #region Member Fields
        private bool _SuccessStatus = false;
        private string _Message;
        private bool _Boomeranged = false;
        private CLocationID _GroupRoomLocationID = new CLocationID();
        /// <summary>
        /// The MemberRoomLocationIDs setter keeps this array and the count below in step. ToXml
        /// loops up to the count and writes it as an attribute, so writing only one of the two
        /// fields would let them disagree.
        /// </summary>
        private CLocationID[] _MemberRoomLocationIDs;
        private uint _MemberRoomLocationIDsCount = 0;
        #endregion Member Fields

        #region Initialization
        public CAddGroupMembersCmd()
        {
            // Set before SetDefaultValues so the field starts as an empty string rather than null.
            // IsValidMessage rejects null, so the setter would refuse that value.
            Message = string.Empty;
            _MemberRoomLocationIDsCount = 0;
            MemberRoomLocationIDs = new CLocationID[_MemberRoomLocationIDsCount];
            SetDefaultValues();
        } // end of CAddGroupMembersCmd

        public CAddGroupMembersCmd(CAddGroupMembersCmd addgroupmemberscmd)
            : this()
        {
            SetValues(addgroupmemberscmd);
        } // end of CAddGroupMembersCmd

        public CAddGroupMembersCmd(ref XElement rootNode, string name = "")
            : this()
        {
            // Serialises the freshly defaulted object into rootNode as a new child element.
            // Nothing is read from rootNode.
            ToXml(ref rootNode, name);
        } // end of CAddGroupMembersCmd
        #endregion Initialization

        #region Properties
        public virtual bool SuccessStatus
        {
            get => _SuccessStatus;
            set
            {
                // Assigning the current value returns here without raising any event.
                if (value == _SuccessStatus) return;

                var objectAsType = value;
                if (IsValidSuccessStatus(objectAsType))
                {
                    _SuccessStatus = objectAsType;
                }

                // Raised even when validation refused the value, so a listener can get an event
                // while the stored value stays the same.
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

                // For example, a 300-character message fails IsValidMessage, so the old text is
                // kept, and this event still fires.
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

        public CLocationID GroupRoomLocationID
        {
            get => _GroupRoomLocationID;
            set
            {
                // There is no null check or validation here. ToXml skips a null value and writes
                // no GroupRoomLocationID child.
                _GroupRoomLocationID = value; OnPropertyChanged(nameof(GroupRoomLocationID));
            }
        } // end of GroupRoomLocationID

        public CLocationID[] MemberRoomLocationIDs
        {
            get => _MemberRoomLocationIDs;
            set
            {
                // A null array is ignored and the previous array and count are kept. Any other
                // array also sets the count to its length, so a 3-element array makes the count 3.
                if (value == null) return;

                _MemberRoomLocationIDs = value; _MemberRoomLocationIDsCount = (uint)value.Length; OnPropertyChanged(nameof(MemberRoomLocationIDs));
            }
        } // end of MemberRoomLocationIDs
        #endregion Properties

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            // Reset through the setters, which raise events only for values that actually change.
            SuccessStatus = false;
            Message = "";
            Boomeranged = false;
            // Reset in place, so other references to this CLocationID see the defaults.
            GroupRoomLocationID.SetDefaultValues();
            _MemberRoomLocationIDsCount = 0;
            // The count is zeroed first and the array is replaced through the setter, which raises
            // a change event and keeps the count at zero.
            MemberRoomLocationIDs = new CLocationID[_MemberRoomLocationIDsCount];
            for (var i = 0; i < _MemberRoomLocationIDs.Length; i++)
            {
                MemberRoomLocationIDs[i] = new CLocationID();
                MemberRoomLocationIDs[i].SetDefaultValues();
                MemberRoomLocationIDs[i].ObjectIndex = (uint)i;
            }
        } // end of SetDefaultValues

        public override void SetValues(CBaseObject obj)
        {
            // Anything that is not a CAddGroupMembersCmd, including null, leaves this object
            // unchanged.
            if (obj is null or not CAddGroupMembersCmd) return;

            var copyObj = (CAddGroupMembersCmd)obj;
            base.SetValues(copyObj);
            SuccessStatus = copyObj.SuccessStatus;
            Message = copyObj.Message;
            Boomeranged = copyObj.Boomeranged;
            // Copied into this object's own GroupRoomLocationID instance, so the reference is not
            // shared with the source.
            GroupRoomLocationID.SetValues(copyObj.GroupRoomLocationID);
            // A new array of the source's length replaces this one, and the setter updates the
            // count. Each slot gets a new object constructed from the matching source element, so
            // the array itself is not shared.
            MemberRoomLocationIDs = new CLocationID[copyObj.MemberRoomLocationIDs.Length];
            for (var i = 0; i < MemberRoomLocationIDs.Length; i++)
            {
                MemberRoomLocationIDs[i] = new(copyObj.MemberRoomLocationIDs[i]);
            }
        } // end of SetValues

        public override bool Equals(object other)
        {
            var otherObj = other as CAddGroupMembersCmd;
            if (otherObj == null) return false;

            // Compares the base part, the three scalar properties, the group location ID and then
            // the member array element by element. The array comparison fails when the lengths
            // differ.
            return base.Equals(other)
                && SuccessStatus == otherObj.SuccessStatus
                && Message == otherObj.Message
                && Boomeranged == otherObj.Boomeranged
                && this.GroupRoomLocationID.Equals(otherObj.GroupRoomLocationID)
                && this.MemberRoomLocationIDsEquals(otherObj._MemberRoomLocationIDs);
        } // end of Equals

        public override int GetHashCode()
        {
            // Hashes only the base part, so objects that differ only in this class's fields get
            // the same hash code.
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            // These checks are joined with AND, so the result is true only if all of them pass.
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
            return new CAddGroupMembersCmd(this);
        }

        public Constants.EPayloadType PayloadType => Constants.EPayloadType.AddGroupMembersCmd;
        #endregion IBaseObject

        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (null == rootNode) return false;

            var returnResult = false;
            try
            {
                // With no name the element is AddGroupMembersCmd. A name such as "Cmd" gives
                // Cmd_AddGroupMembersCmd.
                var childNode = new XElement((string.IsNullOrEmpty(name) ? "AddGroupMembersCmd" : name + "_AddGroupMembersCmd"));
                // Records this object's slot when it is stored in an array. The default is 0.
                childNode.SetAttributeValue("XmlArrayIndex", index);
                // The base part writes into childNode first. On failure the method returns before
                // childNode is attached, so rootNode is left unchanged.
                returnResult = base.ToXml(ref childNode);
                if (!returnResult) return returnResult;

                childNode.SetAttributeValue("SuccessStatus", SuccessStatus);
                childNode.SetAttributeValue("Message", Message);
                childNode.SetAttributeValue("Boomeranged", Boomeranged);
                // Attributes that the last FromXml did not recognise are written back, so a
                // read-then-write round trip keeps them.
                foreach (var unknownAttribute in _UnknownAttributes)
                {
                    childNode.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value);
                }

                if (GroupRoomLocationID != null)
                {
                    returnResult = GroupRoomLocationID.ToXml(ref childNode, "GroupRoomLocationID");
                    if (!returnResult) return returnResult;
                }

                // Written even when zero, so FromXml can size the array before it parses the
                // member elements.
                childNode.SetAttributeValue("_MemberRoomLocationIDsCount", _MemberRoomLocationIDsCount);
                if (_MemberRoomLocationIDsCount > 0)
                {
                    var indexModifierNode = new XElement($"MemberRoomLocationIDs");
                    // Each member goes under one wrapper element with its own index i, so FromXml
                    // can return it to the same slot whatever the child order.
                    for (var i = 0u; i < _MemberRoomLocationIDsCount; ++i)
                    {
                        if (null != MemberRoomLocationIDs[i])
                        {
                            returnResult = MemberRoomLocationIDs[i].ToXml(ref indexModifierNode, "MemberRoomLocationIDs", i);
                            if (!returnResult)
                            {
                                return returnResult;
                            }
                        }
                        else
                        {
                            // A null slot produces no child node, so its index is absent from the
                            // output.
                            continue;
                        }
                    }
                    // The wrapper is attached only after every member was written successfully.
                    childNode.Add(indexModifierNode);
                }

                foreach (var unknownNode in _UnknownNodes)
                {
                    childNode.Add(unknownNode);
                }
                rootNode.Add(childNode);
            }
            catch (ArgumentException)
            {
                // An ArgumentException raised while building the XML ends the write with false
                // instead of propagating.
                returnResult = false;
            }

            return returnResult;
        } // end of ToXml

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Called before any parsing, on every read.
            Constants.InitPropertyTypeMapping();

            if (null == rootNode) return false;

            var returnResult = true;
            var tmpArrayIndex = 0u;
            // Cleared so that reading into the same object twice does not accumulate unknown parts
            // from an earlier read.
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
                        // text throws FormatException, which this method does not catch.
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
                    case "_MemberRoomLocationIDsCount":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                        {
                            break;
                        }

                        // A differing count replaces the array with a new one whose slots are all
                        // null. For example, a count of 2 gives two null slots that the element
                        // loop fills later. Negative or non-numeric text throws instead.
                        _MemberRoomLocationIDsCount = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        if (MemberRoomLocationIDs.Length != _MemberRoomLocationIDsCount)
                        {
                            MemberRoomLocationIDs = new CLocationID[_MemberRoomLocationIDsCount];
                        }
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                        {
                            break;
                        }

                        tmpArrayIndex = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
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
                    case "GroupRoomLocationID":
                    case "GroupRoomLocationID_LocationID":
                        returnResult = GroupRoomLocationID.FromXml(element, "", isCopy, sendNotifications);
                        if (!returnResult) return returnResult;

                        break;
                    case "MemberRoomLocationIDs":
                    case "MemberRoomLocationIDs_LocationID":
                        // The read fails when the count exceeds the number of child nodes. For
                        // example, a count of 3 with 2 children returns false, while more children
                        // than the count pass this check.
                        if (_MemberRoomLocationIDsCount > (uint)element.Elements().Count())
                        {
                            return false;
                        }
                        // The array is resized again here as well, so its length matches the count
                        // before any slot is indexed.
                        if (MemberRoomLocationIDs.Length != _MemberRoomLocationIDsCount)
                        {
                            MemberRoomLocationIDs = new CLocationID[_MemberRoomLocationIDsCount];
                        }
                        var indexModifierNodes = element.Elements();
                        foreach (var indexNode in indexModifierNodes)
                        {
                            var propertiesNode = indexNode;
                            var indexNodeName = propertiesNode.Name.LocalName;
                            // A child with any other name is not placed in the array.
                            if (indexNodeName is not ("MemberRoomLocationIDs" or "MemberRoomLocationIDs_LocationID"))
                            {
                                _UnknownNodes.Add(node);
                                continue;
                            }
                            // The slot comes from the child's XmlArrayIndex attribute, not from
                            // its position among the children.
                            tmpArrayIndex = Convert.ToUInt32(propertiesNode.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                            // An index past the end fails the read. With a count of 2, an index of
                            // 2 returns false.
                            if (tmpArrayIndex >= (uint)MemberRoomLocationIDs.Length)
                            {
                                return false;
                            }
                            // A slot left null by a resize gets a new object before parsing. An
                            // existing object is parsed into in place.
                            if (MemberRoomLocationIDs[tmpArrayIndex] == null)
                            {
                                MemberRoomLocationIDs[tmpArrayIndex] = new CLocationID();
                            }
                            returnResult = MemberRoomLocationIDs[tmpArrayIndex].FromXml(propertiesNode, "", isCopy, sendNotifications);
                            if (!returnResult) return returnResult;
                        } // end of loop of current index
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
                OnPropertyChanged("CAddGroupMembersCmd");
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

        #region MemberRoomLocationIDs
        private void SetMemberRoomLocationIDsArray()
        {
            // Rebuilds the array with count fresh objects and writes the field directly, so no
            // change event is raised. A count of 0 yields an empty array.
            _MemberRoomLocationIDs = new CLocationID[_MemberRoomLocationIDsCount];
            for (var i = 0; i < _MemberRoomLocationIDsCount; ++i)
            {
                _MemberRoomLocationIDs[i] = new CLocationID();
            }
        }
        #endregion MemberRoomLocationIDs

        #endregion Array Helper Methods

        #region MemberRoomLocationIDs Equals
        public bool GroupRoomLocationIDEquals(CLocationID other)
        {
            return this.GroupRoomLocationID.Equals(other);
        } // end of GroupRoomLocationIDEquals

        public bool MemberRoomLocationIDsEquals(CLocationID[] other)
        {
            var returnResult = true;
            // A null array or a different length compares unequal before any element is looked at.
            if ((null == other) || (MemberRoomLocationIDs.Length != other.Length))
            {
                return false;
            }

            // Elements are compared in order and the loop stops at the first mismatch. Two empty
            // arrays compare equal.
            for (var i = 0; i < other.Length; ++i)
            {
                returnResult = MemberRoomLocationIDs[i].Equals(other[i]);
                if (!returnResult) break;
            }

            return returnResult;
        } // end of MemberRoomLocationIDsEquals
        #endregion MemberRoomLocationIDs Equals
    } // end of CAddGroupMembersCmd
}
